using System;
using Microsoft.Xna.Framework;

namespace Crisis
{
    /***
     * Calculate Perspective without building matrix
     * ***/
    public static class FOVcalculator
    {
        //For this we know inScreenwidth, inObjectWidth (within arrow)
        //To find inObjectDistance, we can find FOV
        //Formula works when bottom is unknown
        static float getObjectWidthInScreen(float inScreenWidth, float inObjectWidth, float inObjectDistance, float FOV)
        {
            // Projected width is screen width times object width over distance times 2·tan(FOV/2);
            // with FOV = π/2 the tangent term is 2, so a 100-wide object at 500 on a 1000-wide
            // screen spans 100.
            return inScreenWidth * inObjectWidth / (inObjectDistance * (2.0f * (float)Math.Tan(FOV / 2.0f)));
        }

        //For this, you know inScreenWidth, inObjectWidth (Within screen)
        //We have FOV, and that's all. We however want to find objectDistance
        static float getObjectDistanceFromScreen(float inScreenWidth, float inObjectWidth, float inObjectDistance, float FOV)
        {
            // Uses the same formula as getObjectWidthInScreen, so it returns a projected width,
            // not a distance.
            return inScreenWidth * inObjectWidth / (inObjectDistance * (2.0f * (float)Math.Tan(FOV / 2.0f)));
        }
    }
}
