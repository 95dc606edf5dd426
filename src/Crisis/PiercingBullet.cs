/*
 * A bullet that flies straight ahead and can pass through targets. Each Update moves it, forgets
 * collided objects it has moved away from, runs the base update, and resyncs its hit sphere to the
 * resulting translation. It is disabled once the sphere leaves the bounds rectangle. isLastObject
 * records each object it is asked about, so only the first query for an object returns false until
 * that object is pruned.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    class PiercingBullet : Bullet
    {
        private BoundingSphere HitSphere;
        private float HitSphereSize = 100;
        /// <summary>
        /// Objects already hit. Update drops an entry once the bullet is more than 200 (twice the
        /// unscaled sphere size) away from it in X.
        /// </summary>
        private List<GameObject> lastcollidedobject = new List<GameObject>();
        private float MoveSpeed = 4500;

        private PiercingBullet(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
            : base(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg)
        {
            HitSphere = new BoundingSphere(translationmatrix.Translation, HitSphereSize * scale.Y);
        }

        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
        {
            new PiercingBullet(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);
        }

        public override void Update(GameTime gameTime)
        {
            if (isActive)
            {
                SimpleForwardMovement(gameTime);

                // RemoveAt(i--) steps the index back so the element shifted into slot i is not
                // skipped.
                for (int i = 0; i < lastcollidedobject.Count; i++)
                {
                    if (Math.Abs(translationmatrix.Translation.X - lastcollidedobject[i].TranslationMatrix.Translation.X) > HitSphereSize * 2)
                    {
                        lastcollidedobject.RemoveAt(i--);
                    }
                }

                base.Update(gameTime);
                HitSphere.Center = translationmatrix.Translation;
                HitSphere.Radius = HitSphereSize * scale.Y;
                if (!isWithinRect(translationmatrix.Translation, HitSphere, BulletBounds))
                {
                    DISABLE();
                }
            }
        }

        public bool isLastObject(GameObject gameobject)
        {
            foreach(GameObject b in lastcollidedobject)
            {
                if (b == gameobject)
                    return true;
            }
            lastcollidedobject.Add(gameobject);
            return false;
        }

        private void SimpleForwardMovement(GameTime gameTime)
        {
            // Moves along local -Z at 4500 units per second, about 75 units per frame at 60 frames
            // per second.
            LocalTranslate(new Vector3(0, 0, -MoveSpeed)* (float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        public override BoundingSphere? getHitSphere()
        {
            return HitSphere;
        }

        public override BoundingBox? getHitBox()
        {
            return default(BoundingBox);
        }
    }
}
