/*
 * Fires a fan of one to four fast bullets that travel straight along their local -Z axis. Create
 * lays the bullets out by level with fixed sideways offsets, and at levels 3 and 4 it tilts the
 * outer pair with opposite rotation offsets. Update then moves each bullet forward, runs
 * base.Update, moves the hit sphere and disables the bullet once it leaves its bounds. Nothing
 * steers a bullet after it spawns.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Crisis
{
    public class ShockwavePattern : Bullet
    {
        BoundingSphere HitSphere;
        float HitSphereSize = 100;
        /// <summary>
        /// Moves 6000 units a second, e.g. 100 units in a 1/60 second frame.
        /// </summary>
        float MoveSpeed = 6000;
        private ShockwavePattern
            (Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel,
             Rectangle bounds, List<Bullet> inBulletList, float indmg)
            : base(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg)
        {
            HitSphere = new BoundingSphere(translationmatrix.Translation, HitSphereSize * scale.Y);
        }

        /// <summary>
        /// Takes a direction and an up vector in place of inHpr; Create only uses the other
        /// constructor.
        /// </summary>
        private ShockwavePattern(Vector3 inPosition, Vector3 inDirection, Vector3 inUp, 
            Vector3 inScale, Model inModel, Rectangle bounds ,List<Bullet> inBulletList, float indmg)
            : base(inPosition, inDirection, inUp, inScale, inModel, bounds, inBulletList, indmg)
        {
            HitSphere = new BoundingSphere(translationmatrix.Translation, HitSphereSize * scale.Y);
        }

        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, 
            Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg, int bulletLevel)
        {
            // current holds each new bullet only long enough to set its offsets; Create keeps no
            // reference afterwards.
            ShockwavePattern current = null;

            // Levels 1 to 4 give 1, 2, 3 and 4 bullets, and any other value spawns nothing.
            switch (bulletLevel)
            {
                default:
                    break;

                case 1:
                    current = new ShockwavePattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                    break;

                case 2:
                    current = new ShockwavePattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                    // Level 2 places two bullets 200 units apart, 100 to either side of the
                    // centre.
                    current.LocalPosOffSet = new Vector3(-100, 0, 0);

                    current = new ShockwavePattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                    current.LocalPosOffSet = new Vector3(100, 0, 0);
                    break;

                case 3:
                    current = new ShockwavePattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                    current.LocalPosOffSet = new Vector3(-125, 0, 0);
                    // The left bullet gets +10 degrees on the X of its rotation offset and the
                    // right bullet gets -10, so the pair mirror each other. The middle bullet has
                    // no offset at all.
                    current.LocalRotOffset = new Vector3(MathHelper.ToRadians(10), 0, 0);

                    current = new ShockwavePattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);

                    current = new ShockwavePattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                    current.LocalPosOffSet = new Vector3(125, 0, 0);
                    current.LocalRotOffset = new Vector3(MathHelper.ToRadians(-10), 0, 0);
                    break;

                case 4:
                    current = new ShockwavePattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                    // Four lanes at X = -175, -75, 75 and 175. The inner pair are 150 apart and
                    // each outer bullet is 100 beyond its neighbour; only the outer pair are
                    // rotated, by ±15 degrees.
                    current.LocalPosOffSet = new Vector3(-175, 0, 0);
                    current.LocalRotOffset = new Vector3(MathHelper.ToRadians(15), 0, 0);

                    current = new ShockwavePattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                    current.LocalPosOffSet = new Vector3(-75, 0, 0);

                    current = new ShockwavePattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                    current.LocalPosOffSet = new Vector3(75, 0, 0);


                    current = new ShockwavePattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                    current.LocalPosOffSet = new Vector3(175, 0, 0);
                    current.LocalRotOffset = new Vector3(MathHelper.ToRadians(-15), 0, 0);
                    break;
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (isActive)
            {
                SimpleForwardMovement(gameTime);
                base.Update(gameTime);
                HitSphere.Center = translationmatrix.Translation;
                // The radius follows scale.Y every frame, e.g. a scale.Y of 1.5 gives 150.
                HitSphere.Radius = HitSphereSize * scale.Y;

                if (!isWithinRect(translationmatrix.Translation, HitSphere,BulletBounds))
                {
                    DISABLE();
                }
            }
        }

        private void SimpleForwardMovement(GameTime gameTime)
        {
            LocalTranslate(new Vector3(0, 0, -MoveSpeed) * (float)(gameTime.ElapsedGameTime.TotalSeconds));
        }

        //Because we forgot to balance our shit
        public override BoundingSphere? getHitSphere()
        {
            return HitSphere;
        }
        public override BoundingBox? getHitBox()
        {
            // Collision uses the sphere; this box is a default, zero-sized one.
            return new BoundingBox();
        }
    }
}
