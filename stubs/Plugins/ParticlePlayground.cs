// Stands in for Particle Playground (Polyfied, Asset Store): a particle emitter that keeps what is set on it and draws nothing.
using UnityEngine;

namespace ParticlePlayground
{
    public class PlaygroundParticlesC : MonoBehaviour
    {
        public bool emit = true;
        public int particleCount;
        public Gradient lifetimeColor;
        public Vector3 sourceScatterMin;
        public Vector3 sourceScatterMax;

        public void Emit(bool setEmission)
        {
            emit = setEmission;
        }
    }
}
