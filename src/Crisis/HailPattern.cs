/*
 * Builds spreads of straight-flying bullets whose width grows with a level number, and moves each
 * one along its local -Z axis at 7500 units per second. Create adds 2, 4, 6 or 8 bullets for
 * levels 1 through 4, placed symmetrically along local X at 80-unit spacing. The outermost pairs
 * get opposite rotation offsets so they fan out, and any other level creates nothing. Each active
 * Update moves the bullet, runs the base update, refreshes the hit sphere and disables the bullet
 * once the sphere leaves BulletBounds.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    /// <summary>
    /// This is vertical blaster
    /// </summary>
    public class HailPattern : Bullet
    {
        private BoundingSphere HitSphere;
        /// <summary>
        /// Base sphere radius, scaled by scale.Y at creation and again on every update.
        /// </summary>
        private float HitSphereSize = 100;
        private float MoveSpeed = 7500;

        private HailPattern(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
            : base(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg)
        {
            HitSphere = new BoundingSphere( translationmatrix.Translation, HitSphereSize * scale.Y);

        }

       

        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg, int bulletLevel)
        {

            HailPattern bullet;

            // The same local variable is reused for each bullet. Create returns nothing, so each
            // reference is held only long enough to set that bullet's offsets.
            switch (bulletLevel)
            {
                case 1:
                    bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                    // Offsets of ±40 around the firing point leave an 80-unit gap between the
                    // pair.
                    bullet.LocalPosOffSet = new Vector3(-40, 0, 0);

                    bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                    bullet.LocalPosOffSet = new Vector3(40, 0, 0);

                    break;
                case 2:
                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     // Level 2 adds an outer pair at ±120, keeping the 80-unit spacing.
                     bullet.LocalPosOffSet = new Vector3(-120, 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(-40, 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(40, 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(120, 0, 0);
                    break;
                case 3:
                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(-200, 0, 0);
                     // The outer pair at ±200 gets 5 degrees (about 0.087 radians) on the X
                     // rotation offset, positive on the left and negative on the right, mirroring
                     // the layout.
                     bullet.LocalRotOffset = new Vector3(MathHelper.ToRadians(5), 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(-120, 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(-40, 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(40, 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(120, 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(200, 0, 0);
                     bullet.LocalRotOffset = new Vector3(MathHelper.ToRadians(-5), 0, 0);

                    break;
                case 4:
                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(-280, 0, 0);
                     // Level 4 adds a pair at ±280 with ±10 degrees, so the tilt grows by 5
                     // degrees per step outward while the inner four bullets stay straight.
                     bullet.LocalRotOffset = new Vector3(MathHelper.ToRadians(10), 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(-200, 0, 0);
                     bullet.LocalRotOffset = new Vector3(MathHelper.ToRadians(5), 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(-120, 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(-40, 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(40, 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(120, 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(200, 0, 0);
                     bullet.LocalRotOffset = new Vector3(MathHelper.ToRadians(-5), 0, 0);

                     bullet = new HailPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
                     bullet.LocalPosOffSet = new Vector3(280, 0, 0);
                     bullet.LocalRotOffset = new Vector3(MathHelper.ToRadians(-10), 0, 0);

                    break;
                // Levels outside 1 to 4, including zero or negatives, create no bullets.
                default:
                    break;
            }

        }




        public override void Update(GameTime gameTime)
        {
            
            if (isActive)
            {
                SimpleForwardMovement(gameTime);
                base.Update(gameTime);

                // The sphere follows the bullet after movement, so the bounds check uses the
                // current position.
                HitSphere.Center = translationmatrix.Translation;
                HitSphere.Radius = HitSphereSize * scale.Y;
                if (!isWithinRect(translationmatrix.Translation, HitSphere, BulletBounds))
                {
                    DISABLE();
                }
            }
            
        }


        /// <summary>
        /// Forward movement straight ahead without considering user input or collision detection
        /// </summary>
        private void SimpleForwardMovement(GameTime gameTime)
        {
           
            LocalTranslate((new Vector3(0, 0, -MoveSpeed) )* (float)gameTime.ElapsedGameTime.TotalSeconds);

        }
        public override BoundingSphere? getHitSphere()
        {

            return HitSphere;


        }



        public override BoundingBox? getHitBox()
        {

            // Returns a default box with both corners at the origin rather than null, unlike
            // CancelBullet.
            return new BoundingBox();
        }



    }
}
