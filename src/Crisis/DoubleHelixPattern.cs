/*
 * Fires a spread of one to five bullets that fly straight along their local -Z axis while weaving
 * side to side on a shared sine wave. Create picks how many bullets to spawn from the level and
 * gives each one a lane index. Each Update then advances that bullet's phase, turns the index into
 * a sideways offset, moves the bullet forward, moves the hit sphere to the new position and
 * disables the bullet once it leaves its bounds. Bullets with mirrored indices swing in opposite
 * directions, so each pair crosses over.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Crisis
{
    class DoubleHelixPattern : Bullet
    {
        BoundingSphere HitSphere;
        float HitSphereSize = 100;
        float MoveSpeed = 4500;
        /// <summary>
        /// Lane of this bullet, from -2 to 2. The sign picks the swing direction and the size picks
        /// the amplitude; 0 keeps the bullet on the centre line.
        /// </summary>
        int BulletIndex;
        /// <summary>
        /// Starts at zero for every bullet, so the bullets from one Create call stay in step with
        /// each other.
        /// </summary>
        double ArcTheta;//Sync with the sin function
        private DoubleHelixPattern
            (Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel,
             Rectangle bounds, List<Bullet> inBulletList, float indmg, 
             int bulletLevel, int inbulletindex)
            : base(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg)
        {
            // The radius scales with the model's Y scale, e.g. a scale.Y of 2 gives 100 * 2 = 200.
            HitSphere = new BoundingSphere(translationmatrix.Translation, HitSphereSize * scale.Y);
            BulletIndex = inbulletindex;
        }

        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, 
            Model inModel, Rectangle bounds, List<Bullet> inBulletList, float indmg, int bulletLevel)
        {
            // Levels 1 to 4 spawn 1, 2, 3 and 5 bullets, and any other level spawns nothing.
            // Create keeps no reference to the new objects; each one receives inBulletList through
            // the base constructor.
            switch (bulletLevel)
            {
                default:
                    break;

                case 1:
                    new DoubleHelixPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, bulletLevel, 0);//Create Center
                    break;

                case 2:
                    new DoubleHelixPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, bulletLevel, -1);
                    new DoubleHelixPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, bulletLevel, 1);
                    break;

                case 3:
                    new DoubleHelixPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, bulletLevel, -1);
                    new DoubleHelixPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, bulletLevel, 0);//Create Center
                    new DoubleHelixPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, bulletLevel, 1);                    
                    break;

                case 4:
                    new DoubleHelixPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, bulletLevel, -2);
                    new DoubleHelixPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, bulletLevel, -1);
                    new DoubleHelixPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, bulletLevel, 0);
                    new DoubleHelixPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, bulletLevel, 1);
                    new DoubleHelixPattern(inPosition, inHpr, inScale, inModel, bounds, inBulletList, indmg, bulletLevel, 2);
                    break;
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (isActive)
            {
                UpdateHelix(gameTime);
                SimpleForwardMovement(gameTime);
                base.Update(gameTime);
                // The sphere is moved after base.Update, so it follows the matrix that call leaves
                // behind rather than last frame's matrix.
                HitSphere.Center = translationmatrix.Translation;
                HitSphere.Radius = HitSphereSize * scale.Y;

                if (!isWithinRect(translationmatrix.Translation, HitSphere, BulletBounds))
                {
                    DISABLE();
                }
            }
        }

        private void UpdateHelix(GameTime gametime)
        {
            // The phase grows by 100 degrees a second. At 60 frames a second that is about 0.029
            // rad a frame, and one full swing takes 3.6 seconds.
            ArcTheta += MathHelper.ToRadians(100) * (gametime.ElapsedGameTime.TotalSeconds);
            // Index 0 falls to the default branch and never sets an offset.
            switch (BulletIndex)
            {
                default:
                    break;

                case -2:
                    // When sin is 0.5, index -2 sits at X = -200 and index 2 at +200; the ±1 lanes
                    // use half that amplitude.
                    LocalPosOffSet = new Vector3(-(float)Math.Sin(ArcTheta) * 400.0f, 0, 0);
                    break;

                case -1:
                    LocalPosOffSet = new Vector3(-(float)Math.Sin(ArcTheta) * 200.0f, 0, 0);
                    break;

                case 1:
                    LocalPosOffSet = new Vector3((float)Math.Sin(ArcTheta) * 200.0f, 0, 0);
                    break;

                case 2:
                    LocalPosOffSet = new Vector3((float)Math.Sin(ArcTheta) * 400.0f, 0, 0);
                    break;
            }
        }

        private void SimpleForwardMovement(GameTime gameTime)
        {
            // Moves 4500 units a second along local -Z, e.g. 75 units in a 1/60 second frame.
            LocalTranslate(new Vector3(0, 0, -MoveSpeed) * (float)(gameTime.ElapsedGameTime.TotalSeconds));
        }

        //Because we forgot to balance our shit
        public override BoundingSphere? getHitSphere()
        {
            return HitSphere;
        }
        public override BoundingBox? getHitBox()
        {
            // Only the sphere gives this bullet a collision shape; the box returned here is a
            // default, zero-sized one.
            return new BoundingBox();
        }
    }
}
