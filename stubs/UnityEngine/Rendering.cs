// Stand-in for UnityEngine's rendering, audio, animation and physics types (Renderer, Material,
// Texture/Texture2D, Sprite, Mesh, Camera, Light, LineRenderer, ParticleSystem, AudioSource,
// Animator, Collider, Rigidbody, Physics...): they keep what is set on them and draw, play and
// hit nothing. Texture2D keeps its pixels; Camera projects with real math.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// No collider is ever hit: each Raycast and Linecast overload here, on Physics and on
    /// Collider, returns false with a default RaycastHit, while Unity tests the colliders in the
    /// scene.
    /// </summary>
    public class Texture : Object
    {
        public virtual int width { get { return 0; } }
        public virtual int height { get { return 0; } }
    }

    public class Texture2D : Texture
    {
        Color[] pixels = new Color[0];
        int w, h;

        public Texture2D(int width, int height)
        {
            w = Math.Max(0, width);
            h = Math.Max(0, height);
            pixels = new Color[w * h];
        }

        internal Texture2D() : this(0, 0) { }

        public override int width { get { return w; } }
        public override int height { get { return h; } }

        internal override Object CloneAsset()
        {
            Texture2D copy = (Texture2D)base.CloneAsset();
            copy.pixels = (Color[])pixels.Clone();
            return copy;
        }

        Color GetPixel(int x, int y)
        {
            return x >= 0 && y >= 0 && x < w && y < h ? pixels[y * w + x] : Color.clear;
        }

        void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color;
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] block = new Color[Math.Max(0, blockWidth * blockHeight)];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    block[j * blockWidth + i] = GetPixel(x + i, y + j);
            return block;
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    if (j * blockWidth + i < colors.Length) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }

        /// <summary>
        /// Apply does nothing here because GetPixels reads the stored array directly; in Unity it
        /// uploads the pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
    }

    public sealed class MovieTexture : Texture
    {
        internal bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        internal Material() { }

        internal override Object CloneAsset()
        {
            Material copy = new Material { name = name };
            foreach (var p in properties) copy.properties[p.Key] = p.Value;
            return copy;
        }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetColor(string propertyName, Color value) { properties[propertyName] = value; }

        Color GetColor(string propertyName) { return properties.TryGetValue(propertyName, out object v) ? (Color)v : Color.white; }

        public void SetTexture(string propertyName, Texture value) { properties[propertyName] = value; }

        Texture GetTexture(string propertyName) { return properties.TryGetValue(propertyName, out object v) ? (Texture)v : null; }

        public void SetTextureScale(string propertyName, Vector2 scale) { properties[propertyName + "_ST"] = scale; }
    }

    public class Mesh : Object
    {
        public Mesh() { }
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
    }

    public class Gradient { }

    public class GUISkin : Object { }

    public class GUIUtility
    {
        public static int hotControl { get; set; }
    }

    public class Renderer : Component
    {
        Material[] mats = new Material[0];

        public bool enabled { get; set; } = true;

        /// <summary>
        /// The getter returns the first shared material itself and creates a blank Material only
        /// when there is none, while Unity gives each renderer its own copy of the shared material
        /// on first access.
        /// </summary>
        public Material material
        {
            get
            {
                if (mats.Length == 0 || mats[0] == null) mats = new[] { new Material { name = name } };
                return mats[0];
            }
            set
            {
                if (mats.Length == 0) mats = new Material[1];
                mats[0] = value;
            }
        }

        public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = value == null ? new Material[0] : (Material[])value.Clone(); } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        internal Vector3[] positions = { Vector3.zero, new Vector3(0, 0, 1) }; // a new LineRenderer has two positions
        internal float startWidth = 1f, endWidth = 1f;
        internal Color startColor = Color.white, endColor = Color.white;

        public void SetVertexCount(int count) { Array.Resize(ref positions, Math.Max(0, count)); }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }

        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        public struct ShapeModule
        {
            internal ParticleSystem system;
            public Vector3 box { get { return system.shapeBox; } set { system.shapeBox = value; } }
        }

        internal Vector3 shapeBox = new Vector3(1f, 1f, 1f);

        internal bool isPlaying;

        public bool enableEmission { get; set; } = true;
        public ShapeModule shape { get { return new ShapeModule { system = this }; } }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }

    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

    public sealed class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
        public LightShadows shadows { get; set; }
        public LightType type { get; set; } = LightType.Point;
    }

    public sealed class ReflectionProbe : Behaviour
    {
        int renders;
        public int RenderProbe() { return ++renders; }
    }

    public static class RenderSettings
    {
        public static float ambientIntensity { get; set; } = 1f;
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static Material skybox { get; set; }
    }

    public sealed class Canvas : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float orthographicSize { get; set; } = 5f;
        /// <summary>
        /// The near plane is fixed at 0.3, Unity's default, and cannot be changed here as Unity's
        /// nearClipPlane can.
        /// </summary>
        const float nearClipPlane = 0.3f;

        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.SceneObjects())
                {
                    if (g.tag != "MainCamera" || !g.activeInHierarchy) continue;
                    Camera c = g.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        float aspect { get { return Screen.width / (float)Screen.height; } }

        float halfHeight(float depth)
        {
            return depth * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
        }

        /// <summary>
        /// Projection is always perspective through fieldOfView; orthographicSize is only stored,
        /// so an orthographic Unity camera would map points differently.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float hh = halfHeight(d.z);
            if (hh == 0f) return new Vector3(0.5f, 0.5f, d.z);
            return new Vector3(d.x / (hh * aspect) * 0.5f + 0.5f, d.y / hh * 0.5f + 0.5f, d.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float hh = halfHeight(position.z);
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * hh * aspect, (position.y - 0.5f) * 2f * hh, position.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(near, near - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Nothing ever clears isPlaying except Stop, while in Unity it turns false once a clip
        /// that does not loop has finished.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Both PlayOneShot overloads do nothing, not even change isPlaying, while Unity plays the
        /// clip alongside the current one.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }

    public sealed class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        internal string currentState;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        /// <summary>
        /// A trigger is stored as true and never reset here, while Unity's Animator consumes it
        /// when a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }

        public void Play(string stateName) { currentState = stateName; }
        public void Play(string stateName, int layer) { currentState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { currentState = stateName; }
        public void CrossFade(string stateName, float transitionDuration, int layer) { currentState = stateName; }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { currentState = stateName; }

        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { }
        public void SetLookAtWeight(float weight) { }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return false;
        }
    }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider { }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
    }

    public class CharacterController : Collider { }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        /// <summary>
        /// The force is added straight to velocity, ignoring mass and time step, while Unity
        /// applies it through the physics simulation.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Transform transform { get; internal set; }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return false; }

        public static bool Linecast(Vector3 start, Vector3 end) { return false; }

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { return false; }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = default;
            return false;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            hitInfo = default;
            return false;
        }
    }
}
