/*
 * Enemy projectile that moves along its local -Z axis each frame and keeps a bounding sphere
 * centred on its translation for collision tests. It disables itself once that sphere leaves the
 * bounds rectangle. Instances are built through the static Create overloads, which pass the bullet
 * list and damage on to the Bullet base.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Crisis
{
    public class MobBullets : Bullet
    {
        BoundingSphere HitSphere;
        float HitSphereSize = 100;
        /// <summary>
        /// Speed in units per second; the direction-based constructor lowers it to 1000 after this
        /// initializer has run.
        /// </summary>
        float MoveSpeed = 2000;

        protected MobBullets(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, Rectangle bounds
            , List<Bullet> inBulletList, float indmg)
            : base(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg)
        {
            // The radius is 100 times the Y scale, so a scale of 0.5 gives a 50-unit sphere.
            HitSphere = new BoundingSphere(translationmatrix.Translation, HitSphereSize * scale.Y);
        }

        protected MobBullets(Vector3 inPosition, Vector3 inDirection, Vector3 inUp, Vector3 inScale, Model inModel, Rectangle bounds
            , List<Bullet> inBulletList, float indmg)
            : base(inPosition, inDirection, inUp, inScale, inModel, bounds, inBulletList, indmg)
        {
            MoveSpeed = 1000;
            HitSphere = new BoundingSphere(translationmatrix.Translation, HitSphereSize * scale.Y);
        }

        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, Rectangle bounds
            , List<Bullet> inBulletList, float indmg)
        {
            // The new instance is not kept here; inBulletList goes to the base constructor along
            // with the other arguments.
            new MobBullets(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
        }

        public static void Create(Vector3 inPosition, Vector3 inDirection, Vector3 inUp, Vector3 inScale,
           float inSize, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
        {
            new MobBullets(inPosition, inDirection, inUp, inScale, inModel, bounds, inBulletList, indmg);
        }

        public override void Update(GameTime gameTime)
        {
            // An inactive bullet neither moves nor runs the base update.
            if (isActive == true)
            {
                SimpleForwardMovement(gameTime);
                base.Update(gameTime);

                // The sphere is re-centred after the move and the base update, so the bounds test
                // sees this frame's final position; the radius is re-read in case the scale
                // changed.
                HitSphere.Center = translationmatrix.Translation;
                HitSphere.Radius = HitSphereSize * scale.Y;
                if (isWithinRect(translationmatrix.Translation, HitSphere, BulletBounds) == false)
                {
                    DISABLE();
                }
            }
           
        }


        void SimpleForwardMovement(GameTime gameTime)
        {
            // At 2000 units per second and a 1/60 s frame, this moves the bullet about 33.3 units
            // along local -Z.
            LocalTranslate(new Vector3(0, 0, -MoveSpeed)
                            * (float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        public override BoundingSphere? getHitSphere()
        {
            return HitSphere;
        }
        public override BoundingBox? getHitBox()
        {
            // Only the sphere carries a real shape; this returns a default box.
            return new BoundingBox();
        }

    }
}
