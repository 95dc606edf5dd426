/*
 * A piece of equipment that rides on one player's ship and periodically fires homing bullets aimed
 * at the other player. Its position is copied from the owning ship's translation on every Update,
 * even once it is no longer alive, and while alive a timer triggers Shoot. Each bullet goes into
 * the shared bullet list, carrying otherplayerref and homingpos as its targeting data.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
#endregion

namespace Crisis
{
    class HomingEquipment:Ship
    {
        PlayerShip playerref;
        PlayerShip otherplayerref;
        Vector2 homingpos;

        public HomingEquipment(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize,
                                              Model inBulletModel, List<Bullet> inBulletsList, PlayerShip player, PlayerShip otherplayer, Vector2 inhomingpos)
            : base(inPosition, inHpr, inScale, inModel, inSize)
        {
            canshoot = true;
            BulletModel = inBulletModel;
            BulletListRef = inBulletsList;
            shoottimer = new Timer();
            // Sets the interval that HasCounterHit reports in Update.
            shoottimer.Setup(null, 2);
            playerref = player;
            otherplayerref = otherplayer;
            homingpos = inhomingpos;
            health = 1;
            position = playerref.TranslationMatrix.Translation;
        }

        public override void Update(GameTime gameTime)
        {
            position = playerref.TranslationMatrix.Translation;
            if (IsAlive())
            {
                shoottimer.Update(gameTime);
                if (shoottimer.HasCounterHit())
                {
                    // A zero offset spawns each bullet at the equipment's own translation.
                    Shoot(Vector3.Zero);
                }
            }

            base.Update(gameTime);
        }

        protected override void Shoot(Vector3 PosOffSet)
        {
            if (canshoot)
            {
                if (BulletModel == null)
                {
                    // A missing model or bullet list throws instead of skipping the shot; while
                    // canshoot is false nothing fires at all.
                    throw new System.Exception(this + "has no bullet model");
                }

                if (BulletListRef != null)
                {
                    HomingBullet.Create(TranslationMatrix.Translation + Vector3.Transform(PosOffSet, rotationmatrix), hpr, Vector3.One,
                      BulletModel, Crisis.Game1.GameBounds, BulletListRef, 1, otherplayerref, homingpos);
                }
                else
                {
                    throw new System.Exception(this + "tried to shoot() but  BulletList Ref is null");
                }
            }
        }
    }
}
