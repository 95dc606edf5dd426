using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    /// <summary>
    /// Ship attached to a player that fires cancel bullets, which remove the opponent's bullets
    /// they meet, each time shoottimer reports a hit.
    /// </summary>
    class CancelingEquipment : Ship
    {
        PlayerShip playerref;
        public CancelingEquipment(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, Model inBulletModel, List<Bullet> inBulletsList, PlayerShip player)
            : base(inPosition, inHpr, inScale, inModel, inSize)
        {
            canshoot = true;
            BulletModel = inBulletModel;
            BulletListRef = inBulletsList;
            shoottimer = new Timer();
            shoottimer.Setup(null, new float?(2f));
            playerref = player;
            health = 1;
            position = playerref.TranslationMatrix.Translation;
        }

        public override void Update(GameTime gameTime)
        {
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
                if (BulletModel == null)
                    throw new System.Exception(this + "has no bullet model");
                if (BulletListRef != null)
                {
                    CancelBullet.Create(TranslationMatrix.Translation + Vector3.Transform(PosOffSet, rotationmatrix), hpr, new Vector3(1f), BulletModel, Game1.GameBounds, BulletListRef, 1); //Bullet creates itself with these variables
                }
                else
                    throw new System.Exception(this + "tried to shoot() but  BulletList Ref is null");
            }
        }
    }
}
