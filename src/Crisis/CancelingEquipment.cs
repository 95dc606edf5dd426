using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    /// <summary>
    /// Equipment that follows the player and fires like PiercingEquipment, but its bullets are
    /// cancel bullets, which remove the opponent's bullets they meet.
    /// </summary>
    class CancelingEquipment : PiercingEquipment
    {
        public CancelingEquipment(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, Model inBulletModel, List<Bullet> inBulletsList, PlayerShip player)
            : base(inPosition, inHpr, inScale, inModel, inSize, inBulletModel, inBulletsList, player)
        {
        }

        protected override void Shoot(Vector3 PosOffSet)
        {
            if (canshoot)
            {
                // A missing bullet model or bullet list throws instead of skipping the shot, and
                // both are checked only while canshoot is set.
                if (BulletModel == null)
                    throw new System.Exception(this + "has no bullet model");
                if (BulletListRef != null)
                {
                    // PosOffSet is rotated by rotationmatrix before it is added to the
                    // translation, so the offset turns with the equipment.
                    CancelBullet.Create(TranslationMatrix.Translation + Vector3.Transform(PosOffSet, rotationmatrix), hpr, new Vector3(1f), BulletModel, Game1.GameBounds, BulletListRef, 1); //Bullet creates itself with these variables
                }
                else
                    throw new System.Exception(this + "tried to shoot() but  BulletList Ref is null");
            }
        }
    }
}
