// Stand-in for UnityEngine's MonoBehaviour, Coroutine and yield instructions (WaitForSeconds,
// WaitForEndOfFrame): coroutines and Invoke are driven by Engine's frame loop.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// WaitForSeconds and the other yield types only carry data, and Coroutine records an owner, a
    /// wait kind and timing for Engine to read; StopCoroutine(string) stops any coroutine whose
    /// iterator method name matches, while Unity stops only coroutines started through the string
    /// overload.
    /// </summary>
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal Coroutine waitingFor;
        internal Coroutine parent;
        internal int kind;          // 0 next frame, 1 seconds, 2 end of frame, 3 child coroutine
        internal int yieldFrame;
        internal float resumeTime;
        internal int stamp;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
            return StartCoroutine((IEnumerator)m.Invoke(this, args));
        }

        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }

        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.routine == routine); }

        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => Engine.IteratorMethodName(c.routine) == methodName); }

        public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }

    }
}
