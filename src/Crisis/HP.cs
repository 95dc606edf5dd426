/*
 * Draws a health bar on a 2D map for a world position, scaling its X and Z into screen
 * coordinates. Each instance adds itself to Game1.ALLHPBAR when built; callers update it through
 * Set and enable it with isactive.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Crisis
{
    class HP
    {
        public bool isactive;
        Vector3 pos;
        Vector2 drawpos;
        Vector2 offset = new Vector2(-10, 0);
        Texture2D basetex;
        Texture2D hptex;
        float hppercent;

        public HP(Vector3 inpos)
        {
            pos = inpos;
            basetex = Game1.basehptex;
            hptex = Game1.hptex;
            Game1.ALLHPBAR.Add(this);

        }

        public void Set(Vector3 inpos, float percentage)
        {
            pos = inpos;
            hppercent = percentage;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (isactive)
            {
                // World X and Z map to screen at 0.1152 per unit from a 64-pixel margin; e.g. X
                // 1000 gives 64 + 115.2 - 10 = 169.2.
                drawpos.X = 64 + (pos.X * 0.1152f) + offset.X;
                drawpos.Y = 64 + (pos.Z * 0.1152f) + offset.Y;

                spriteBatch.Draw(basetex, drawpos, null, Color.White, 0, new Vector2(basetex.Width / 2, basetex.Height / 2), 1f, SpriteEffects.None, 0);
                // The fill is the texture width times hppercent; with width 40 and 0.5 the fill is
                // 20 wide and X moves by 1 - 10 = -9.
                drawpos.X += 1 - (hptex.Width - hptex.Width * hppercent) * 0.5f;
                drawpos.Y += 1;
                spriteBatch.Draw(hptex, new Rectangle((int)drawpos.X, (int)drawpos.Y, (int)(hptex.Width * hppercent), hptex.Height), null, Color.White, 0, new Vector2(hptex.Width / 2, basetex.Height / 2), SpriteEffects.None, 0);
            }
        }
    }
}
