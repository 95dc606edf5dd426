/*
 * A ship that fires by itself: each Update while IsAlive advances a timer and shoots a ball from
 * its own position when the counter hits. It adds itself to the passed ship list, starts at zero
 * health, and gets health back only through Restore.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    class Tower : Ship
    {
        float Respawnhealth;

        Timer shoottimer;

        public Tower(Vector3 inPosition,
            Vector3 inHpr,
            Vector3 inScale,
            Model inModel,
             float inSize,
             List<Ship> inShipList,
             Model inBulletModel,
             List<Bullet> inBulletsList,
             float inRespawnhealth)
            : base(inPosition, inHpr, inScale, inModel, inSize)
        {
            inShipList.Add(this);
            canshoot = true;

            BulletModel = inBulletModel;
            BulletListRef = inBulletsList;

            shoottimer = new Timer();
            // The 0.4f value here paces how often HasCounterHit reports a hit in Update.
            shoottimer.Setup(null, 0.4f);

            Respawnhealth = inRespawnhealth;
            // Health starts at zero rather than Respawnhealth, so Restore must run to set it.
            health = 0;

        }

        public override void Update(GameTime gameTime)
        {
            if (IsAlive())
            {
                shoottimer.Update(gameTime);
                if (shoottimer.HasCounterHit())
                {
                    Shoot(Vector3.Zero);
                }
                
            }
            // base.Update runs whether or not the tower is alive.
            base.Update(gameTime);
        }

        protected override void Shoot(Vector3 PosOffSet)
        {
            if (canshoot)
            {
                if (BulletModel == null)
                {
                    throw new Exception(this + "has no bullet model");
                }
                if (BulletListRef != null)
                {
                    // The offset is rotated by rotationmatrix before being added, so the
                    // Vector3.Zero from Update spawns the ball exactly at position.
                    SingleBall.Create(position + Vector3.Transform(PosOffSet, rotationmatrix), hpr, Vector3.One, BulletModel, Game1.GameBounds, BulletListRef, 0.8f);
                }
                else
                {
                    throw new Exception(this + "tried to shoot() but  BulletList Ref is null");
                }
            }
        }

        public void Restore()
        {
            health = Respawnhealth;
        }
    }
}
