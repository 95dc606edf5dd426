// Stand-in replacement for the DPSF (Dynamic Particle System Framework) library, written for
// the MonoGame port of Crisis. It has only the members the game uses.
using System;

namespace DPSF
{
    /// <summary>
    /// System.Random with a float range. Next(min, max) comes from Random and excludes max.
    /// </summary>
    public class RandomNumbers : Random
    {
        public float Between(float fMin, float fMax)
        {
            return fMin + (float)NextDouble() * (fMax - fMin);
        }
    }
}
