/*
 * An attachment ship that rides on a player ship. Every Update copies the player's translation
 * into its position. While it is alive, its timer is ticked and a PiercingBullet is fired each
 * time the counter hits. Shots use the attachment's heading, scale 1, the game bounds and damage
 * 1.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    class PiercingEquipment : Ship
    {
        PlayerShip playerref;
        public PiercingEquipment(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, Model inBulletModel, List<Bullet> inBulletsList, PlayerShip player)
            : base(inPosition, inHpr, inScale, inModel, inSize)
        {
            canshoot = true;
            BulletModel = inBulletModel;
            BulletListRef = inBulletsList;
            shoottimer = new Timer();
            shoottimer.Setup(null, 2f);
            playerref = player;
            health = 1;
            position = playerref.TranslationMatrix.Translation;
        }

        public override void Update(GameTime gameTime)
        {
            // The copy is done before the alive check, so the equipment keeps following the player
            // even when not alive.
            position = playerref.TranslationMatrix.Translation; //sets position same as player
            if (IsAlive())
            {
                shoottimer.Update(gameTime);
                if (shoottimer.HasCounterHit())
                    Shoot(Vector3.Zero);
            }
            base.Update(gameTime);
        }


        protected override void Shoot(Vector3 PosOffSet)
        {
            if (canshoot)
            {
                // A missing model or bullet list throws instead of skipping the shot. When
                // canshoot is false nothing happens at all.
                if (BulletModel == null)
                    throw new System.Exception(this + "has no bullet model");
                if (BulletListRef != null)
                {
                    PiercingBullet.Create(TranslationMatrix.Translation + Vector3.Transform(PosOffSet, rotationmatrix), hpr, new Vector3(1f), BulletModel, Game1.GameBounds, BulletListRef, 1); //Bullet creates itself with these variables
                }
                else
                    throw new System.Exception(this + "tried to shoot() but  BulletList Ref is null");
            }
        }
    }
}
