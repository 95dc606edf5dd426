/*
 * Draws 2D shapes with a SpriteBatch by stretching, rotating and tinting one shared 1×1 white
 * texture. Initialize must run before any drawing, and the caller must have begun the batch. Every
 * shape ends in either DrawLine or the filled DrawRectangle, and both throw
 * InvalidOperationException if the texture is missing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace XnaUtils
{
    public class LineDraw2D
    {
        private static Texture2D blankTex;

        public static void Initialize(GraphicsDevice graphics)
        {
            // Repeat calls keep the first texture, so a different device passed in later is
            // ignored.
            if (blankTex != null)
                return;

            //Make our dot texture, one pixel and one color
            blankTex = new Texture2D(graphics, 1, 1, false, SurfaceFormat.Color);
            // White, so the color passed to Draw tints it to exactly that color.
            blankTex.SetData(new Color[] { Color.White });
        }
        public static void DrawLine(SpriteBatch batch, Vector2 point1, Vector2 point2, Color color)
        {
            DrawLine(batch, point1, point2, color, 1);
        }
        /// <summary>
        /// Draws a 2D line using SpriteBatch
        /// </summary>
        /// <param name="batch">The SpriteBatch object to use
        /// (Needs to be called beforehand, and End called after)</param>
        /// <param name="point1">The starting point</param>
        /// <param name="point2">The end point</param>
        /// <param name="color">The color to draw with</param>
        /// <param name="width">The width of the line in pixels</param>
        public static void DrawLine(SpriteBatch batch, Vector2 point1, Vector2 point2, Color color, float width)
        {
            // The texel is scaled to (length, width) and rotated by the Atan2 angle about its
            // top-left corner, so the thickness lies on one side of the line rather than centered;
            // e.g. (0,0)→(3,4) gives length 5.
            if (blankTex == null)
                throw new System.InvalidOperationException("You must call LineDraw2D.Initialize() first");

            //Get the angle of our line
            float angle = (float)Math.Atan2(point2.Y - point1.Y, point2.X - point1.X);
            //Get the distance of the line
            float length = Vector2.Distance(point1, point2);

            //Draw the line as a stretched pixel
            batch.Draw(blankTex, point1, null, color, angle,
                Vector2.Zero, new Vector2(length, width), SpriteEffects.None, 0f);
        }
        public static void DrawLines(SpriteBatch batch, Color color, float width, params Vector2[] points)
        {
            // Consecutive points are joined, and the path is not closed; fewer than two points
            // draw nothing.
            for (int i = 0; i < points.Length - 1; i++)
                DrawLine(batch, points[i], points[i + 1], color, width);
        }
        public static void DrawLines(SpriteBatch batch, Color color, float width, List<Vector2> points)
        {
            for (int i = 0; i < points.Count - 1; i++)
                DrawLine(batch, points[i], points[i + 1], color, width);
        }
        public static void DrawPoint(SpriteBatch batch, Vector2 pos, Color color)
        {
            // A filled 2×2 square whose top-left sits one pixel up and left of pos, with
            // coordinates truncated to int.
            Rectangle rect = new Rectangle((int)pos.X - 1, (int)pos.Y - 1, 2, 2);
            DrawRectangle(batch, rect, color);
        }
        public static void DrawSquare(SpriteBatch batch, Vector2 pos, float width, Color color)
        {
            // Centered on pos; e.g. pos (10,10) and width 5 give x = (int)7.5 = 7 and a 5×5
            // square.
            Rectangle rect = new Rectangle((int)(pos.X - width / 2), (int)(pos.Y - width / 2), (int)width, (int)width);
            DrawRectangle(batch, rect, color);
        }

        public static void DrawRectangle(SpriteBatch batch, Rectangle rect, Color color)
        {
            if (blankTex == null)
                throw new System.InvalidOperationException("You must call LineDraw2D.Initialize() first");
            batch.Draw(blankTex, rect, color);
        }
        public static void DrawRectangle(SpriteBatch batch, Rectangle rect, Color color, float width)
        {
            // A zero or negative width falls back to a filled rectangle instead of an outline.
            if (width <= 0)
            {
                DrawRectangle(batch, rect, color);
                return;
            }
            Vector2 topLeft = new Vector2(rect.Left, rect.Top);
            Vector2 topRight = new Vector2(rect.Right, rect.Top);
            Vector2 bottomLeft = new Vector2(rect.Left, rect.Bottom);
            Vector2 bottomRight = new Vector2(rect.Right, rect.Bottom);

            // The sides go clockwise on screen, which turns each line's one-sided thickness toward
            // the inside of rect.
            DrawLine(batch, topLeft, topRight, color, width);
            DrawLine(batch, topRight, bottomRight, color, width);
            DrawLine(batch, bottomRight, bottomLeft, color, width);
            DrawLine(batch, bottomLeft, topLeft, color, width);
        }
        public static void DrawCircle(SpriteBatch batch, float x, float y, float r, Color color, float width)
        {
            Vector2 curr;
            Vector2 previous;
            previous.X = x;
            previous.Y = y + r;
            // Thirty segments; side runs to 30 inclusive so the last point returns to the start,
            // and the first pass draws a zero-length line because previous already equals the
            // angle-0 point.
            int num_sides = 30;
            for (int side = 0; side <= num_sides; side++)
            {
                double angle = 2 * System.Math.PI * side / num_sides;
                curr.X = (float)Math.Sin(angle) * r + x;
                curr.Y = (float)Math.Cos(angle) * r + y;

                DrawLine(batch, curr, previous, color, width);
                previous = curr;
            }
        }
        public static void DrawHealthBar(SpriteBatch sb, Rectangle rect, float value, Color minCol, Color midCol, Color maxCol)
        {
            // Clamping keeps the bar within rect's width. Below half, the color blends min to mid,
            // and from half up it blends mid to max; e.g. 0.75 gives Lerp(mid, max, 0.5).
            value = MathHelper.Clamp(value, 0, 1);
            rect.Width = (int)(rect.Width * value);
            Color col;
            if (value < 0.5f)
                col = Color.Lerp(minCol, midCol, value * 2);
            else
                col = Color.Lerp(midCol, maxCol, value * 2 - 1);

            DrawRectangle(sb, rect, col);
        }
        public static void DrawHealthBar(SpriteBatch sb, Rectangle rect, float value, Color minCol, Color maxCol)
        {
            value = MathHelper.Clamp(value, 0, 1);
            rect.Width = (int)(rect.Width * value);
            Color col = Color.Lerp(minCol, maxCol,value);
            DrawRectangle(sb, rect, col);
        }
    }
}
