/*
 * Base class for projectiles. Each constructor adds the new bullet to the list it is given and
 * stores an out-of-bounds rectangle and a damage value. Subclasses supply a hit sphere or box and
 * test it against that rectangle with the isWithinRect helpers.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    public abstract class Bullet : GameObject
    {
        protected Rectangle BulletBounds;
        protected float Dmg;
        public abstract BoundingSphere? getHitSphere();

        public abstract BoundingBox? getHitBox();  

        protected Bullet(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
            : base(inPosition, inHpr, inScale, inModel)
        {
            // The bullet registers itself inside the base constructor, so constructing a subclass
            // is enough to put it in the list.
            inBulletList.Add(this);
            BulletBounds = bounds;
            Dmg = indmg;
        }

        protected Bullet(Vector3 inPosition, Vector3 inDirection, Vector3 inUp, Vector3 inScale, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
            : base(inPosition, inDirection, inUp, inScale, inModel)
        {
            inBulletList.Add(this);
            BulletBounds = bounds;
            Dmg = indmg;
        }

        /// <summary>
        /// Set a rectangle that acts as a out of bounds detector
        /// </summary>
        /// <param name="inBound"></param>
        public void SetBulletBounds(Rectangle inBound)
        {
            BulletBounds = inBound;
        }

        /// <summary>
        /// The rectangle lies on the X/Z plane: X is checked against Left/Right and Z against
        /// Top/Bottom, and Y is ignored. Overlap is strict, so a box whose Min.X equals rect.Right
        /// (100 for a rect at X 0, width 100) counts as outside.
        /// </summary>
        protected bool isWithinRect(BoundingBox hitbox, Rectangle rect)
        {
            if (hitbox.Max.Z <= rect.Top)
                return false;
            if (hitbox.Min.Z >= rect.Bottom)
                return false;
            if (hitbox.Max.X <= rect.Left)
                return false;
            if (hitbox.Min.X >= rect.Right)
                return false;
            return true;
        }

        /// <summary>
        /// Treats the sphere as the square of side 2·Radius around position, not around
        /// hitsphere.Center, with the same strict X/Z overlap.
        /// </summary>
        protected bool isWithinRect(Vector3 position, BoundingSphere hitsphere, Rectangle rect)
        {
            if ((position.Z + hitsphere.Radius) <= rect.Top)
                return false;
            if ((position.Z - hitsphere.Radius) >= rect.Bottom)
                return false;
            if ((position.X + hitsphere.Radius) <= rect.Left)
                return false;
            if ((position.X - hitsphere.Radius) >= rect.Right)
                return false;
            return true;
        }

        public float getDmg()
        {
            return Dmg;
        }
    }
}
