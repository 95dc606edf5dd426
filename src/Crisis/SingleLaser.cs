/*
 * Defines a bullet that travels along its local -Z axis at 1000 units per second and collides
 * through an axis-aligned box. It can be oriented either from heading, pitch and roll or from a
 * direction and up vector, through matching private constructors and static Create overloads that
 * do not return the instance. Each active Update moves it, runs the base update, rebuilds the box
 * around the new position and disables the bullet once the box leaves BulletBounds.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    /// <summary>
    /// This is bullet
    /// </summary>
    public class SingleLaser : Bullet
    {
        private BoundingBox HitBox;
        private float MoveSpeed;

        /// <summary>
        /// Unscaled box edge lengths; each axis is multiplied by the matching scale component, so
        /// the box stays centred on the bullet with a half-extent of 50 times scale.
        /// </summary>
        private Vector3 HitBoxSize = new Vector3(100,100,100);

        private SingleLaser(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
            : base(inPosition, inHpr, inScale, inModel,bounds, inBulletList, indmg)
        {
             MoveSpeed = 1000;

             HitBox = new BoundingBox();

             // The box is centred on the spawn position; with scale (1,1,2) it reaches ±50 on X
             // and Y and ±100 on Z.
             HitBox.Min = new Vector3(translationmatrix.Translation.X - HitBoxSize.X / 2f * inScale.X, translationmatrix.Translation.Y - HitBoxSize.Y / 2f * inScale.Y, translationmatrix.Translation.Z - HitBoxSize.Z / 2f * inScale.Z);
             HitBox.Max = new Vector3(translationmatrix.Translation.X + HitBoxSize.X / 2f * inScale.X, translationmatrix.Translation.Y + HitBoxSize.Y / 2f * inScale.Y, translationmatrix.Translation.Z + HitBoxSize.Z / 2f * inScale.Z);

        }

        /// <summary>
        /// Same setup as the other constructor, but the base receives a direction and up vector
        /// instead of hpr.
        /// </summary>
        private SingleLaser(Vector3 inPosition, Vector3 inDirection, Vector3 inUp, Vector3 inScale, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
            : base(inPosition, inDirection, inUp, inScale, inModel,bounds, inBulletList, indmg)
        {
            MoveSpeed = 1000;

            HitBox = new BoundingBox();

            HitBox.Min = new Vector3(translationmatrix.Translation.X - HitBoxSize.X / 2f * inScale.X, translationmatrix.Translation.Y - HitBoxSize.Y / 2f * inScale.Y, translationmatrix.Translation.Z - HitBoxSize.Z / 2f * inScale.Z);
            HitBox.Max = new Vector3(translationmatrix.Translation.X + HitBoxSize.X / 2f * inScale.X, translationmatrix.Translation.Y + HitBoxSize.Y / 2f * inScale.Y, translationmatrix.Translation.Z + HitBoxSize.Z / 2f * inScale.Z);
        }

        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, float inSize, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
        {
           
            new SingleLaser(inPosition, inHpr, inScale, inModel,bounds, inBulletList, indmg);

        }

        public static void Create(Vector3 inPosition, Vector3 inDirection, Vector3 inUp, Vector3 inScale, float inSize, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
        {
          
            new SingleLaser(inPosition, inDirection, inUp, inScale, inModel,bounds, inBulletList, indmg);
        }

        public override void Update(GameTime gameTime)
        {
            
            if (isActive)
            {
                SimpleForwardMovement(gameTime);
                base.Update(gameTime);

                // Rebuilt from the current Scale after moving, so the box tracks this frame's
                // position and any scale change.
                HitBox.Min = new Vector3(translationmatrix.Translation.X - HitBoxSize.X / 2f * Scale.X, translationmatrix.Translation.Y - HitBoxSize.Y / 2f * Scale.Y, translationmatrix.Translation.Z - HitBoxSize.Z / 2f * Scale.Z);
                HitBox.Max = new Vector3(translationmatrix.Translation.X + HitBoxSize.X / 2f * Scale.X, translationmatrix.Translation.Y + HitBoxSize.Y / 2f * Scale.Y, translationmatrix.Translation.Z + HitBoxSize.Z / 2f * Scale.Z);

                //need to disable manually because hitboxes are bigger and need to not check within rect on everything but dont want to overlap
                if (!isWithinRect( HitBox, BulletBounds))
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

            // A zero-radius sphere at the origin is returned, so only getHitBox describes this
            // bullet's actual extent.
            return new BoundingSphere(new Vector3(0, 0, 0), 0);


        }



        public override BoundingBox? getHitBox()
        {
            
            return HitBox;
        }



    }
}
