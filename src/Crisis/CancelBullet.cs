/*
 * Defines a bullet that flies straight along its local -Z axis at 4500 units per second and
 * collides through a bounding sphere only. Create builds it without returning it. Each active
 * Update moves it, runs the base update, re-centres and rescales the sphere, then disables the
 * bullet once the sphere leaves BulletBounds.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    /// <summary>
    /// This cancels bullets
    /// </summary>
    class CancelBullet : Bullet
    {
        private BoundingSphere HitSphere;
        /// <summary>
        /// Base radius before scaling; the effective radius is this value times scale.Y, e.g. 100
        /// at scale 1 or 50 at 0.5.
        /// </summary>
        private float HitSphereSize = 100;
        private float MoveSpeed = 4500f;


        private CancelBullet(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
            : base(inPosition, inHpr, inScale, inModel,bounds, inBulletList, indmg)
        {
            HitSphere = new BoundingSphere(translationmatrix.Translation , HitSphereSize * scale.Y);


        }

        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
        {

            new CancelBullet(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);

        }



        public override void Update(GameTime gameTime)
        {

            if (isActive)
            {
                
                SimpleForwardMovement(gameTime);
                base.Update(gameTime);

                // The sphere is refreshed after the move and the base update, so the bounds test
                // uses this frame's position.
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

            LocalTranslate((new Vector3(0, 0, -MoveSpeed)) * (float)gameTime.ElapsedGameTime.TotalSeconds);

        }
        public override BoundingSphere? getHitSphere()
        {

            return HitSphere;


        }

        public override BoundingBox? getHitBox()
        {


            // Returning null reports that this bullet has no box, leaving the sphere as its only
            // collision shape.
            return null;
        }


    }
}
