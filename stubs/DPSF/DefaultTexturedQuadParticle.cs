// Stand-in replacement for the DPSF (Dynamic Particle System Framework) library, written for
// the MonoGame port of Crisis. It has only the members the game uses.
using System;

using Microsoft.Xna.Framework;

namespace DPSF
{
    /// <summary>
    /// One quad particle. The system's ParticleInitializationFunction fills it in when it is
    /// emitted; Update then ages, moves and spins it until ElapsedTime reaches Lifetime.
    /// </summary>
    public class DefaultTexturedQuadParticle
    {
        public float Lifetime;
        public float ElapsedTime;
        public Vector3 Position;
        public Vector3 Velocity;
        public Vector3 Rotation;
        public Vector3 RotationalVelocity;
        public float Size;
        public Color Color;
    }
}
