/*
 * Enemy mob that spawns in two groups of six, turns every frame to face one of the two player
 * ships, flies forward at a fixed speed and fires on its own timer. Create builds the twelve
 * instances. The constructor registers each one in the shared mob list and fills a 25-point
 * waypoint path chosen by its step value. Update advances the shoot timer and picks the current
 * waypoint or the ending point as the target. It then points the mob at its player, moves it, and
 * steps to the next waypoint when the mob is within 250 units of the target. When the mob is no
 * longer alive, it marks itself inactive.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace Crisis
{
    class MobType3 : Mob
    {
        Vector3 startLerpPos;
        Vector3 endLerpPos;
        int currentLerpStep = 0;
        float currentLerptime = 0;
        float endLerptime;

        Vector3 MobDirection;

        /// <summary>
        /// This path of 25 points is filled only for step 1 or step 2; any other step leaves every
        /// entry, and endingPoint, at the zero vector.
        /// </summary>
        Vector3[] wayPoints;
        Vector3 endingPoint;
        /// <summary>
        /// Index into wayPoints; values 0 to 24 select a waypoint, and 25 or more select
        /// endingPoint.
        /// </summary>
        int currentWayPoints = 0;

        /// <summary>
        /// The step value is kept from construction and decides which player the mob faces in
        /// Update.
        /// </summary>
        int? inStepStore;

        Vector3 target;

        /// <summary>
        /// Roll angle in degrees, clamped to ±70 before it is applied as LocalRotOffset.
        /// </summary>
        float tilt = 0;

        private MobType3(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize
                        ,float inhealth, List<Mob> inMobList, List<Bullet> inMobBullets
                        , Model inBulletModel, int? inStep, PlayerShip inplayer1ref, PlayerShip inplayer2ref, float inShootInterval)
            : base(inPosition, inHpr, inScale, inModel, inSize, inplayer1ref, inplayer2ref)
        {
            // Because the mob adds itself to the list, callers such as Create need not keep the
            // new object.
            inMobList.Add(this);

            health = inhealth;

            canshoot = true;
            BulletListRef = inMobBullets;
            BulletModel = inBulletModel;
            shoottimer = new Timer();
            // The interval is in seconds. Create passes 0.75 to 1.49, so each mob fires on its
            // own rhythm.
            shoottimer.Setup(null, inShootInterval);
            shoottimer.CurrentTimer = 0;

            inStepStore = inStep;
            wayPoints = new Vector3[25];
            // The step 1 path lies on the +X side of MiddleSector's centre, using Center.Y as the
            // world Z. It runs from Z +2400 to Z -2400, bulges out to X +3675 on the centre line,
            // rises to height 150 at four points, and ends at (+900, -2800).
            if (inStep == 1)
            {
                endingPoint = new Vector3(Game1.MiddleSector.Center.X + 900, 100, Game1.MiddleSector.Center.Y - 2800);

                wayPoints[0] = new Vector3(Game1.MiddleSector.Center.X + 1500, 100, Game1.MiddleSector.Center.Y + 2400);
                wayPoints[1] = new Vector3(Game1.MiddleSector.Center.X + 1800, 100, Game1.MiddleSector.Center.Y + 2200);
                wayPoints[2] = new Vector3(Game1.MiddleSector.Center.X + 2075, 100, Game1.MiddleSector.Center.Y + 2000);
                wayPoints[3] = new Vector3(Game1.MiddleSector.Center.X + 2325, 100, Game1.MiddleSector.Center.Y + 1800);
                wayPoints[4] = new Vector3(Game1.MiddleSector.Center.X + 2575, 100, Game1.MiddleSector.Center.Y + 1600);
                wayPoints[5] = new Vector3(Game1.MiddleSector.Center.X + 2800, 100, Game1.MiddleSector.Center.Y + 1400);
                wayPoints[6] = new Vector3(Game1.MiddleSector.Center.X + 3000, 100, Game1.MiddleSector.Center.Y + 1200);
                wayPoints[7] = new Vector3(Game1.MiddleSector.Center.X + 3175, 100, Game1.MiddleSector.Center.Y + 1000);
                wayPoints[8] = new Vector3(Game1.MiddleSector.Center.X + 3325, 100, Game1.MiddleSector.Center.Y + 800);
                wayPoints[9] = new Vector3(Game1.MiddleSector.Center.X + 3475, 150, Game1.MiddleSector.Center.Y + 600);
                wayPoints[10] = new Vector3(Game1.MiddleSector.Center.X + 3575, 150, Game1.MiddleSector.Center.Y + 400);
                wayPoints[11] = new Vector3(Game1.MiddleSector.Center.X + 3625, 100, Game1.MiddleSector.Center.Y + 200);
                wayPoints[12] = new Vector3(Game1.MiddleSector.Center.X + 3675, 100, Game1.MiddleSector.Center.Y);
                wayPoints[13] = new Vector3(Game1.MiddleSector.Center.X + 3625, 100, Game1.MiddleSector.Center.Y - 200);
                wayPoints[14] = new Vector3(Game1.MiddleSector.Center.X + 3575, 150, Game1.MiddleSector.Center.Y - 400);
                wayPoints[15] = new Vector3(Game1.MiddleSector.Center.X + 3475, 150, Game1.MiddleSector.Center.Y - 600);
                wayPoints[16] = new Vector3(Game1.MiddleSector.Center.X + 3325, 100, Game1.MiddleSector.Center.Y - 800);
                wayPoints[17] = new Vector3(Game1.MiddleSector.Center.X + 3175, 100, Game1.MiddleSector.Center.Y - 1000);
                wayPoints[18] = new Vector3(Game1.MiddleSector.Center.X + 3000, 100, Game1.MiddleSector.Center.Y - 1200);
                wayPoints[19] = new Vector3(Game1.MiddleSector.Center.X + 2800, 100, Game1.MiddleSector.Center.Y - 1400);
                wayPoints[20] = new Vector3(Game1.MiddleSector.Center.X + 2575, 100, Game1.MiddleSector.Center.Y - 1600);
                wayPoints[21] = new Vector3(Game1.MiddleSector.Center.X + 2325, 100, Game1.MiddleSector.Center.Y - 1800);
                wayPoints[22] = new Vector3(Game1.MiddleSector.Center.X + 2075, 100, Game1.MiddleSector.Center.Y - 2000);
                wayPoints[23] = new Vector3(Game1.MiddleSector.Center.X + 1800, 100, Game1.MiddleSector.Center.Y - 2200);
                wayPoints[24] = new Vector3(Game1.MiddleSector.Center.X + 1500, 100, Game1.MiddleSector.Center.Y - 2400);
            }
            else if (inStep == 2)
            {
                // Step 2 mirrors step 1 through the sector centre, with the X and Z offsets
                // flipped in sign. Its path runs on the -X side from Z -2400 to Z +2400 and ends
                // at (-900, +2800).
                endingPoint = new Vector3(Game1.MiddleSector.Center.X - 900, 100, Game1.MiddleSector.Center.Y + 2800);

                wayPoints[0] = new Vector3(Game1.MiddleSector.Center.X - 1500, 100, Game1.MiddleSector.Center.Y - 2400);
                wayPoints[1] = new Vector3(Game1.MiddleSector.Center.X - 1800, 100, Game1.MiddleSector.Center.Y - 2200);
                wayPoints[2] = new Vector3(Game1.MiddleSector.Center.X - 2075, 100, Game1.MiddleSector.Center.Y - 2000);
                wayPoints[3] = new Vector3(Game1.MiddleSector.Center.X - 2325, 100, Game1.MiddleSector.Center.Y - 1800);
                wayPoints[4] = new Vector3(Game1.MiddleSector.Center.X - 2575, 100, Game1.MiddleSector.Center.Y - 1600);
                wayPoints[5] = new Vector3(Game1.MiddleSector.Center.X - 2800, 100, Game1.MiddleSector.Center.Y - 1400);
                wayPoints[6] = new Vector3(Game1.MiddleSector.Center.X - 3000, 100, Game1.MiddleSector.Center.Y - 1200);
                wayPoints[7] = new Vector3(Game1.MiddleSector.Center.X - 3175, 100, Game1.MiddleSector.Center.Y - 1000);
                wayPoints[8] = new Vector3(Game1.MiddleSector.Center.X - 3325, 100, Game1.MiddleSector.Center.Y - 800);
                wayPoints[9] = new Vector3(Game1.MiddleSector.Center.X - 3475, 150, Game1.MiddleSector.Center.Y - 600);
                wayPoints[10] = new Vector3(Game1.MiddleSector.Center.X - 3575, 150, Game1.MiddleSector.Center.Y - 400);
                wayPoints[11] = new Vector3(Game1.MiddleSector.Center.X - 3625, 100, Game1.MiddleSector.Center.Y - 200);
                wayPoints[12] = new Vector3(Game1.MiddleSector.Center.X - 3675, 100, Game1.MiddleSector.Center.Y);
                wayPoints[13] = new Vector3(Game1.MiddleSector.Center.X - 3625, 100, Game1.MiddleSector.Center.Y + 200);
                wayPoints[14] = new Vector3(Game1.MiddleSector.Center.X - 3575, 150, Game1.MiddleSector.Center.Y + 400);
                wayPoints[15] = new Vector3(Game1.MiddleSector.Center.X - 3475, 150, Game1.MiddleSector.Center.Y + 600);
                wayPoints[16] = new Vector3(Game1.MiddleSector.Center.X - 3325, 100, Game1.MiddleSector.Center.Y + 800);
                wayPoints[17] = new Vector3(Game1.MiddleSector.Center.X - 3175, 100, Game1.MiddleSector.Center.Y + 1000);
                wayPoints[18] = new Vector3(Game1.MiddleSector.Center.X - 3000, 100, Game1.MiddleSector.Center.Y + 1200);
                wayPoints[19] = new Vector3(Game1.MiddleSector.Center.X - 2800, 100, Game1.MiddleSector.Center.Y + 1400);
                wayPoints[20] = new Vector3(Game1.MiddleSector.Center.X - 2575, 100, Game1.MiddleSector.Center.Y + 1600);
                wayPoints[21] = new Vector3(Game1.MiddleSector.Center.X - 2325, 100, Game1.MiddleSector.Center.Y + 1800);
                wayPoints[22] = new Vector3(Game1.MiddleSector.Center.X - 2075, 100, Game1.MiddleSector.Center.Y + 2000);
                wayPoints[23] = new Vector3(Game1.MiddleSector.Center.X - 1800, 100, Game1.MiddleSector.Center.Y + 2200);
                wayPoints[24] = new Vector3(Game1.MiddleSector.Center.X - 1500, 100, Game1.MiddleSector.Center.Y + 2400);
            }
            

        }



        public override void Update(GameTime gameTime)
        {
            // Only a living mob shoots, steers and moves; base.Update runs in both the living and
            // the dead case.
            if (IsAlive() == true)
            {
                shoottimer.Update(gameTime);
                if (shoottimer.HasCounterHit())
                    Shoot(Vector3.Zero);

                currentLerptime += (float)gameTime.ElapsedGameTime.TotalSeconds;



                // 24 is the last index of the 25-element array, so once every waypoint has been
                // passed, the target stays at endingPoint.
                if (currentWayPoints <= 24)
                {
                    target = wayPoints[currentWayPoints];
                }
                else
                {
                    target = endingPoint;
                }

                // Step 2 mobs face player one and step 1 mobs face player two, so each group
                // pursues a different ship.
                if (inStepStore == 2)
                {
                    MobDirection = player1ref.Position - position;
                }

                if (inStepStore == 1)
                {
                    MobDirection = player2ref.Position - position;
                }
                // Normalizing gives SetDirection a unit vector whatever the distance to the
                // player.
                MobDirection.Normalize();


                SetDirection(MobDirection);
                
   
                // The target is used only in this proximity test, because the heading comes from
                // the player vector. A waypoint therefore counts as reached whenever the mob
                // passes within 250 units of it. Example: a mob at (0,100,0) and a target at
                // (200,100,100) are about 224 apart, so the index advances.
                if (Vector3.Distance(position, target) < 250)
                {
                    currentWayPoints++;
                }

                // The move follows the facing set above, so setting the direction before moving
                // makes this frame's step go toward the current player.
                MoveMob(gameTime);
                tilt = MathHelper.Clamp(tilt, -70, 70);
                
                // The tilt is converted from degrees and placed in the third component of
                // LocalRotOffset.
                LocalRotOffset = new Vector3(0,0,MathHelper.ToRadians(tilt));
            }
            else
            {
                // A dead mob stops shooting and moving, and isActive is cleared before the base
                // update.
                isActive = false;
            }

            base.Update(gameTime);
        }

        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize
                          , float inHealth, List<Mob> inMobList, List<Bullet> inMobBullets, Model inBulletModel
                          ,PlayerShip inplayer1ref, PlayerShip inplayer2ref)
        {
            // Spawn points are absolute world coordinates, not offsets from MiddleSector. The
            // first six sit at X 6000 and the rest at X 4000, and each group is split between Z
            // 5500 to 6500 and Z -400 to -1400.
            Vector3[] position = new Vector3[12];
            position[0] = new Vector3(6000, 100, 5500);
            position[1] = new Vector3(6000, 100, 6000);
            position[2] = new Vector3(6000, 100, 6500);
            position[3] = new Vector3(6000, 100, -400);
            position[4] = new Vector3(6000, 100, -900);
            position[5] = new Vector3(6000, 100, -1400);

            position[6] = new Vector3(4000, 100, -400);
            position[7] = new Vector3(4000, 100, -900);
            position[8] = new Vector3(4000, 100, -1400);
            position[9] = new Vector3(4000, 100, 5500);
            position[10] = new Vector3(4000, 100, 6000);
            position[11] = new Vector3(4000, 100, 6500);
            // A single Random serves all twelve mobs. Next(75, 150) returns 75 to 149, so dividing
            // by 100 gives each mob its own shoot interval.
            Random rand = new Random();

            // Indices 0 to 5 take step 1 and face player two; indices 6 to 11 take step 2 and face
            // player one.
            new MobType3(position[0], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));
            new MobType3(position[1], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));
            new MobType3(position[2], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));
            new MobType3(position[3], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));
            new MobType3(position[4], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));
            new MobType3(position[5], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));

            new MobType3(position[6], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));
            new MobType3(position[7], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));
            new MobType3(position[8], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));
            new MobType3(position[9], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));
            new MobType3(position[10], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel,2, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));
            new MobType3(position[11], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, (rand.Next(75, 150) / 100f));

        }

        void MoveMob(GameTime gameTime)
        {
            // A fixed 800 units per second along local -Z, which is about 13.3 units in a 1/60 s
            // frame.
            LocalTranslate(new Vector3(0, 0, -800)
                            * (float)gameTime.ElapsedGameTime.TotalSeconds);

        }

       
        protected void Shoot(Vector3 PosOffSet)
        {
            if (BulletModel == null)
                return;
        }
        

    }
}
