/*
 * A ball bullet that flies straight along its local forward axis, keeps a bounding sphere on its
 * position and disables itself after leaving its bounds rectangle. The two private constructors
 * mirror the base Bullet forms, one taking an orientation and one a direction with an up vector.
 * The static Create methods are the way to build one.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Crisis
{
    public class SingleBall:Bullet

    {
        BoundingSphere HitSphere;
        /// <summary>
        /// Sphere radius is this times scale.Y; for example, scale.Y 0.5 gives 50 units.
        /// </summary>
        float HitSphereSize = 100f;
        float MoveSpeed = 3000;
        //Used by the Multiple Bullets class to create a SingleBall
        SingleBall(Vector3 inPosition, Vector3 inHpr, Vector3 inScale,
           Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
            :base(inPosition, inHpr, inScale,
            inModel, bounds, inBulletList, indmg)
        {
            HitSphere = new BoundingSphere(translationmatrix.Translation, HitSphereSize * scale.Y);
        }
        //Used by all Leader classes to create a SingleBall
        SingleBall(Vector3 inPosition, Vector3 inDirection,
            Vector3 inUp, Vector3 inScale,
            Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
            :base(inPosition, inDirection, inUp, inScale,
            inModel, bounds, inBulletList, indmg)
        {
            HitSphere = new BoundingSphere(translationmatrix.Translation, HitSphereSize * scale.Y);
        }
        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale,
           Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
        { //Used by the Multiple Bullets class to create a SingleBall
            // Keeps no reference to the new ball; the bullet list is handed on through the base
            // constructor.
            new SingleBall(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg);            
        }
        public static void Create(Vector3 inPosition, Vector3 inDirection,
            Vector3 inUp, Vector3 inScale,
            Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg)
        {  //Used by all Leader classes to create a SingleBall
            new SingleBall(inPosition, inDirection, inUp, inScale, inModel, bounds, inBulletList,indmg);
        }
        //OVERRIDES GO BELOW
        public override void Update(GameTime gameTime)
        {
            if (isActive)
            {
                // Moves before base.Update. The sphere is refreshed afterward, so the bounds test
                // sees this frame's position and scale.
                SimpleForwardMovement(gameTime);
                base.Update(gameTime);
                HitSphere.Center = translationmatrix.Translation;
                HitSphere.Radius = HitSphereSize * scale.Y;
                if (isWithinRect(translationmatrix.Translation, HitSphere, this.BulletBounds) == false)
                {
                    DISABLE();
                }
            }
        }
        void SimpleForwardMovement(GameTime gameTime)
        {
            // 3000 units per second along local negative Z, scaled by frame time.
            this.LocalTranslate(new Vector3(0f, 0f, (-MoveSpeed)) * (float)gameTime.ElapsedGameTime.TotalSeconds);
        }
        public override BoundingSphere? getHitSphere()
        {
            return HitSphere;
        }
        public override BoundingBox? getHitBox()
        {
            // Returns a default-constructed box rather than null; the sphere is the shape this
            // bullet keeps current.
            return new BoundingBox();
        }
    }
}
