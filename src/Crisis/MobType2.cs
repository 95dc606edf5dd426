/*
 * Defines an enemy that flies a fixed, weaving route of 25 waypoints and shoots at one player.
 * Create builds fourteen of them: seven queued beyond one end of the route with step 1 and seven
 * beyond the other end with step 2. The constructor registers each mob in the shared mob list, so
 * Create keeps no references. The step decides the route direction, the ending point and which
 * player is targeted. Each Update fires when the shoot timer hits, steers toward the current
 * waypoint, advances to the next one within 250 units, calls KILL near the ending point and moves
 * forward at a fixed speed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    class MobType2 : Mob
    {
        Vector3 startLerpPos, endLerpPos;
        /// <summary>
        /// Unused. Movement is steered toward waypoints, not interpolated.
        /// </summary>
        Int32 currentLerpStep = 0;
        float currentLerptime = 0.0f, endLerptime = 5.0f;
        Vector3 MobDirection;
        /// <summary>
        /// Filled by the constructor for steps 1 and 2. Update visits indices 0 to 24 in order.
        /// </summary>
        Vector3[] wayPoints;
        /// <summary>
        /// Target after the last waypoint. Coming within 250 units of it ends the mob.
        /// </summary>
        Vector3 endingPoint;
        /// <summary>
        /// Index of the current waypoint, starting at 0. Any value above 24 means the route is
        /// finished and the ending point becomes the target.
        /// </summary>
        int currentWayPoints;
        /// <summary>
        /// The step given at construction. Step 1 or 2 chooses the route and the player Shoot aims
        /// at; any other value leaves both unset.
        /// </summary>
        int? inStepStore;
        Vector3 target;
        float tilt;



        /// <summary>
        /// Private, so mobs are made through Create. The mob adds itself to inMobList before
        /// anything else, so it stays listed even though the caller discards the reference.
        /// </summary>
        private MobType2(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, float inhealth, List<Mob> inMobList, List<Bullet> inMobBullets, Model inBulletModel, int? inStep, PlayerShip inplayer1ref, PlayerShip inplayer2ref, float inShootInterval)
        :base(inPosition, inHpr, inScale, inModel, inSize, inplayer1ref, inplayer2ref)
        {
            inMobList.Add(this);
            health = inhealth;

            canshoot = true;
            BulletListRef = inMobBullets;
            BulletModel = inBulletModel;
            shoottimer = new Timer();
            // The interval comes from Create and lies between 0.75 and 1.49.
            shoottimer.Setup(null, inShootInterval);
            shoottimer.CurrentTimer = 0.0f;
            inStepStore = inStep;

            wayPoints = new Vector3[25];



            // Step 1 runs toward decreasing Z: from z 4900 down to z 100 in 200-unit steps while X
            // weaves between 4500 and 5525, then ends at z -300. For any step other than 1 or 2,
            // every waypoint and the ending point stay at the origin.
            if(inStep == 1)
            {
                endingPoint = new Vector3(4500, 100, -300);
                wayPoints[0] = new Vector3(4500, 100, 4900);
                wayPoints[1] = new Vector3(4525, 100, 4700);
                wayPoints[2] = new Vector3(4575, 100, 4500);
                wayPoints[3] = new Vector3(4675, 150, 4300);
                wayPoints[4] = new Vector3(4775, 150, 4100);
                wayPoints[5] = new Vector3(4875, 100, 3900);
                wayPoints[6] = new Vector3(5025, 100, 3700);
                wayPoints[7] = new Vector3(5175, 150, 3500);
                wayPoints[8] = new Vector3(5275, 100, 3300);
                wayPoints[9] = new Vector3(5375, 100, 3100);
                wayPoints[10] = new Vector3(5475, 150, 2900);
                wayPoints[11] = new Vector3(5500, 100, 2700);
                wayPoints[12] = new Vector3(5525, 100, 2500);
                wayPoints[13] = new Vector3(5500, 100, 2300);
                wayPoints[14] = new Vector3(5475, 150, 2100);
                wayPoints[15] = new Vector3(5375, 100, 1900);
                wayPoints[16] = new Vector3(5275, 100, 1700);
                wayPoints[17] = new Vector3(5175, 150, 1500);
                wayPoints[18] = new Vector3(5025, 100, 1300);
                wayPoints[19] = new Vector3(4875, 100, 1100);
                wayPoints[20] = new Vector3(4775, 150, 900);
                wayPoints[21] = new Vector3(4675, 150, 700);
                wayPoints[22] = new Vector3(4575, 100, 500);
                wayPoints[23] = new Vector3(4525, 100, 300);
                wayPoints[24] = new Vector3(4500, 100, 100);                
            }

            else if (inStep == 2)
            {
                // Step 2 runs the same weave in the other direction, from z 100 up to z 4900
                // starting at x 5525, and ends at z 5300.
                endingPoint = new Vector3(5525, 100, 5300);
                wayPoints[0] = new Vector3(5525, 100, 100);
                wayPoints[1] = new Vector3(5500, 100, 300);
                wayPoints[2] = new Vector3(5475, 150, 500);
                wayPoints[3] = new Vector3(5375, 100, 700);
                wayPoints[4] = new Vector3(5275, 100, 900);
                wayPoints[5] = new Vector3(5175, 150, 1100);
                wayPoints[6] = new Vector3(5025, 100, 1300);
                wayPoints[7] = new Vector3(4875, 100, 1500);
                wayPoints[8] = new Vector3(4775, 150, 1700);
                wayPoints[9] = new Vector3(4675, 150, 1900);
                wayPoints[10] = new Vector3(4575, 100, 2100);
                wayPoints[11] = new Vector3(4525, 100, 2300);
                wayPoints[12] = new Vector3(4500, 100, 2500);
                wayPoints[13] = new Vector3(4525, 100, 2700);
                wayPoints[14] = new Vector3(4575, 100, 2900);
                wayPoints[15] = new Vector3(4675, 150, 3100);
                wayPoints[16] = new Vector3(4775, 150, 3300);
                wayPoints[17] = new Vector3(4875, 100, 3500);
                wayPoints[18] = new Vector3(5025, 100, 3700);
                wayPoints[19] = new Vector3(5175, 150, 3900);
                wayPoints[20] = new Vector3(5275, 100, 4100);
                wayPoints[21] = new Vector3(5375, 100, 4300);
                wayPoints[22] = new Vector3(5475, 150, 4500);
                wayPoints[23] = new Vector3(5500, 100, 4700);
                wayPoints[24] = new Vector3(5525, 100, 4900);
            }
            
        }


        
        public override void Update(GameTime gameTime)
        {
            if (IsAlive())
            {
                shoottimer.Update(gameTime);

                if(shoottimer.HasCounterHit())
                {
                    // Fires once in each frame where the timer reports a hit, with a zero offset.
                    Shoot(Vector3.Zero);
                }

                currentLerptime += (float)gameTime.ElapsedGameTime.TotalSeconds;

                

                // Indices 0 to 24 select a waypoint. Once past the last one, the mob heads for the
                // ending point, whose check below removes it.
                if(currentWayPoints <= 24)
                {
                    target = wayPoints[currentWayPoints];
                }
                else
                {
                    target = endingPoint;
                }

                
                // The heading toward the target is recomputed every frame. SetDirection is called
                // before MoveMob, so the move uses this frame's target.
                MobDirection = target - position;
                MobDirection.Normalize();

                SetDirection(MobDirection);

                // Consecutive waypoints are about 200 to 250 units apart; for example,
                // (4500,100,4900) to (4525,100,4700) is about 202. The 250-unit radius therefore
                // switches to the next waypoint around the time the current one is reached.
                if (Vector3.Distance(position, target) < 250)
                {
                    currentWayPoints++;
                }

                // Checked every frame whatever the index. The ending point lies 400 units beyond
                // the last waypoint along Z, for example z 100 to z -300 on step 1.
                if (Vector3.Distance(position, endingPoint) < 250)
                {
                    KILL();
                }

                // Moves after steering and the distance checks, so those checks use the position
                // from before this frame's move.
                MoveMob(gameTime);

                // Nothing in this class changes tilt, so it stays at 0.
                tilt = MathHelper.Clamp(tilt, -70, 70);
                // Converts tilt from degrees to a roll offset in radians, after clamping it to
                // plus or minus 70 degrees.
                LocalRotOffset = new Vector3(0, 0, MathHelper.ToRadians(tilt));
            }
            else
            {
                // A dead mob is only flagged inactive here. base.Update still runs below in both
                // cases.
                isActive = false;
            }
            

            base.Update(gameTime);
        }

        /// <summary>
        /// Spawns the fixed wave of fourteen mobs. One Random serves every call, so each mob draws
        /// its own shoot interval. rnd.Next(75, 150) returns 75 to 149, so intervals run from 0.75
        /// to 1.49.
        /// </summary>
        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, float inHealth,List<Mob> inMobList, List<Bullet> inMobBullets, Model inBulletModel, PlayerShip inplayer1ref, PlayerShip inplayer2ref)
        {
            // Entries 0 to 6 line up at x 4500 from z 5500 to 8500, 500 apart, beyond the first
            // step 1 waypoint at z 4900. Entries 7 to 13 line up at x 5525 from z -400 to -3400,
            // beyond the first step 2 waypoint at z 100.
            Vector3[] EntrancePoints = new Vector3[] {new Vector3(4500, 100, 5500), 
                new Vector3(4500, 100, 6000),
                new Vector3(4500, 100, 6500),
                new Vector3(4500, 100, 7000),
                new Vector3(4500, 100, 7500),
                new Vector3(4500, 100, 8000),
                new Vector3(4500, 100, 8500),
                new Vector3(5525, 100, -400),
                new Vector3(5525, 100, -900),
                new Vector3(5525, 100, -1400),
                new Vector3(5525, 100, -1900),
                new Vector3(5525, 100, -2400),
                new Vector3(5525, 100, -2900),
                new Vector3(5525, 100, -3400)};
            Random rnd = new Random();

            // Each constructor call registers its mob. The first seven mobs use step 1 and the
            // remaining seven use step 2.
            new MobType2(EntrancePoints[0], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, rnd.Next(75, 150)/100f);
            new MobType2(EntrancePoints[1], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[2], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[3], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[4], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[5], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[6], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[7], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[8], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[9], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[10], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[11], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[12], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);
            new MobType2(EntrancePoints[13], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, rnd.Next(75, 150) / 100f);

        }

        private void MoveMob(GameTime gameTime)
        {
            // The offset is 1500 units per second along local negative Z, which is XNA's forward
            // direction, scaled by frame time. At 1/60 second that is 25 units per frame.
            LocalTranslate(new Vector3(0.0f, 0.0f, -1500.0f) * (float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        protected void Shoot(Vector3 PosOffSet)
        {
            // Without a bullet model or a bullet list, nothing is fired.
            if(BulletModel == null)
            {
                return;
            }
            if (BulletListRef != null)
            {
                // Step 1 mobs aim at player 1 and step 2 mobs at player 2. Any other step fires
                // nothing.
                switch (inStepStore)
                {
                    case 1:
                        Vector3 player1Direction;

                        // The aim is the unit vector from the mob to the player's current
                        // position, so the bullet heads at where the player is now, with no lead.
                        player1Direction = player1ref.Position - position;
                        player1Direction.Normalize();
                        MobBullets.Create(this.position + Vector3.Transform(PosOffSet, rotationmatrix), player1Direction, this.GetUp(), Vector3.One, 1, BulletModel, Game1.GameBounds, BulletListRef, 1);
                        break;
                    case 2:
                        Vector3 player2Direction;

                        // Same aim rule as step 1, but toward player 2.
                        player2Direction = player2ref.Position - position;
                        player2Direction.Normalize();
                        MobBullets.Create(this.position + Vector3.Transform(PosOffSet, rotationmatrix), player2Direction, this.GetUp(), Vector3.One, 1, BulletModel, Game1.GameBounds, BulletListRef, 1);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
