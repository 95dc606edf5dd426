/*
 * Fires a bullet that flies straight until it nears a given X coordinate, then turns once toward
 * another player's ship and speeds up. Each Update checks for the turn, moves the bullet forward,
 * runs base.Update, moves the hit sphere and disables the bullet outside its bounds. After the
 * turn the direction stays fixed, so the bullet does not follow the ship's later movement.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Crisis
{
    class HomingBullet : Bullet
    {
        BoundingSphere HitSphere;
        PlayerShip otherPlayer;
        /// <summary>
        /// Set once the turn is made and never cleared, so the turn happens only once.
        /// </summary>
        bool HasStartHome = false;
        /// <summary>
        /// Only X is compared below; Y is not read in this class.
        /// </summary>
        Vector2 homingpos;
        float HitSphereSize = 100;
        float MoveSpeed = 4500;
        private HomingBullet
            (Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel,
             Rectangle bounds, List<Bullet> inBulletList, float indmg, PlayerShip inotherPlayer, Vector2 inhomingpos)
            : base(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg)
        {
            HitSphere = new BoundingSphere(translationmatrix.Translation, HitSphereSize * scale.Y);
            otherPlayer = inotherPlayer;
            homingpos = inhomingpos;
        }

        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, 
            Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg, 
            PlayerShip inotherPlayer, Vector2 inhomingpos)
        {
            new HomingBullet(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, inotherPlayer, inhomingpos);
        }

        public override void Update(GameTime gameTime)
        {
            if (isActive)
            {
                UpdateHoming(gameTime);
                SimpleForwardMovement(gameTime);
                base.Update(gameTime);
                HitSphere.Center = translationmatrix.Translation;
                HitSphere.Radius = HitSphereSize * scale.Y;

                if (!isWithinRect(translationmatrix.Translation, HitSphere, BulletBounds))
                {
                    DISABLE();
                }
            }
        }

        private void UpdateHoming(GameTime gameTime)
        {
            if (!HasStartHome)
            {
                // The threshold is one frame of travel. At a speed of 4500 and a 1/60 second
                // frame, the bullet turns once it is within 75 units of homingpos.X.
                if (Math.Abs(translationmatrix.Translation.X - homingpos.X) < MoveSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds)
                {
                    HasStartHome = true;
                    // Aims at where the other ship is at this moment; the vector is normalized
                    // before SetDirection gets it.
                    Vector3 diff = otherPlayer.TranslationMatrix.Translation - TranslationMatrix.Translation;
                    diff.Normalize();
                    SetDirection(diff);
                    // Speed rises by 20% once, from 4500 to 5400.
                    MoveSpeed *= 1.2f;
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
            // Collision comes from the sphere; this box is a default, zero-sized one.
            return new BoundingBox();
        }
    }
}
