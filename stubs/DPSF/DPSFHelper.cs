// Stand-in replacement for the DPSF (Dynamic Particle System Framework) library, written for
// the MonoGame port of Crisis. It has only the members the game uses.
using System;

using Microsoft.Xna.Framework;

namespace DPSF
{
    public static class DPSFHelper
    {
        private static RandomNumbers mcRandom = new RandomNumbers();

        //Each component is picked on its own between the two vectors' components
        public static Vector3 RandomVectorBetweenTwoVectors(Vector3 sMin, Vector3 sMax)
        {
            return new Vector3(mcRandom.Between(sMin.X, sMax.X), mcRandom.Between(sMin.Y, sMax.Y), mcRandom.Between(sMin.Z, sMax.Z));
        }

        //Opaque color with random red, green and blue
        public static Color RandomColor()
        {
            return new Color(mcRandom.Next(256), mcRandom.Next(256), mcRandom.Next(256));
        }
    }
}
