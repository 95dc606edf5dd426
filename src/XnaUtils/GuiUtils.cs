/*
 * Static helpers for 2D text and icons: offset calculators for centre and right alignment,
 * drop-shadow text drawn as two DrawString calls, and flashing effects driven by the wall clock.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XnaUtils
{
    public class GuiUtils
    {

        /// <summary>
        /// Returns an offset to add to a draw position, centring horizontally only. For text
        /// measuring 80 wide it gives (-40, 0).
        /// </summary>
        public static Vector2 TextAlignCentre(SpriteFont fnt, string text)
        {
            Vector2 offset = new Vector2(-fnt.MeasureString(text).X / 2, 0);
            return offset;
        }

        public static Vector2 TextAlignRight(SpriteFont fnt, string text)
        {
            Vector2 offset = new Vector2(-fnt.MeasureString(text).X, 0);
            return offset;
        }

        public static Vector2 GetTextCentre(SpriteFont fnt, string text, Vector2 pos)
        {
            return pos - fnt.MeasureString(text) / 2;
        }

        public static void DrawShadowTextRight(SpriteBatch sb, SpriteFont fnt, string text, Vector2 pos, Color color)
        {
            pos.X -= fnt.MeasureString(text).X;
            DrawShadowText(sb, fnt, text, pos, color);
        }

        public static void DrawShadowTextCentre(SpriteBatch sb, SpriteFont fnt, string text, Vector2 pos, Color color)
        {
            pos.X -= fnt.MeasureString(text).X/2;
            DrawShadowText(sb, fnt, text, pos, color);
        }

        public static void DrawShadowText(SpriteBatch sb, SpriteFont fnt, string text, Vector2 pos, Color color)
        {
            DrawShadowText(sb, fnt, text, pos, new Vector2(2, 2), color, Color.Black);
        }

        public static void DrawShadowText(SpriteBatch sb, SpriteFont fnt, string text, Vector2 pos, Vector2 shadowOffset, Color color, Color shadowCol)
        {
            // The shadow is drawn first so the main text lands on top of it in the same batch.
            sb.DrawString(fnt, text, pos + shadowOffset, shadowCol);
            sb.DrawString(fnt, text, pos, color);
        }

        public static void DrawShadowText(SpriteBatch sb, SpriteFont fnt, string text, Vector2 pos, Vector2 shadowOffset, float scale, Color color, Color shadowCol)
        {
            // The shadow offset scales with the text, so an offset of (2, 2) at scale 2 becomes
            // (4, 4).
            sb.DrawString(fnt, text, pos + shadowOffset * scale, shadowCol, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            sb.DrawString(fnt, text, pos, color, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }

        public static Color FlashingColor(Color col)
        {
            // The phase comes from the current millisecond of the wall clock, so one full cycle
            // takes a second regardless of game time. At 250 ms the factor is 1, and at 750 ms it
            // is 0.
            Double c = (DateTime.Now.Millisecond / 1000.0f) * (Math.PI * 2);
            float sin = (float)(Math.Sin(c));
            sin = (sin + 1) / 2;
            return col * sin;
        }

        public static void DrawFlashingIcon(SpriteBatch sb, Texture2D tex, Vector2 pos)
        {
            Double c = (DateTime.Now.Millisecond / 1000.0f) * (Math.PI * 2);
            float sin = (float)(Math.Sin(c));
            sin = (sin + 1) / 2;
            sb.Draw(tex, pos, Color.White * sin);
        }

        public static Rectangle MakeRectCentre(Vector2 centre, float width, float height)
        {
            // Corner and size are truncated to int. Centre (100, 50) with size 30×20 gives (85,
            // 40, 30, 20).
            return new Rectangle((int)(centre.X - width/2), (int)(centre.Y - height/2), (int)width, (int)height);
        }
    }
}
