// Stand-in replacement for the DPSF (Dynamic Particle System Framework) library, written for
// the MonoGame port of Crisis. It has only the members the game uses.
using System;

using Microsoft.Xna.Framework;

namespace DPSF
{
    /// <summary>
    /// Where new particles start, which way they face, and how many are emitted per second of
    /// simulation time.
    /// </summary>
    public class ParticleEmitter
    {
        public EmitterPositionData PositionData = new EmitterPositionData();
        public EmitterOrientationData OrientationData = new EmitterOrientationData();
        public float ParticlesPerSecond;
    }

    public class EmitterPositionData
    {
        public Vector3 Position;
    }

    public class EmitterOrientationData
    {
        public Quaternion Orientation = Quaternion.Identity;
    }
}
