/*
 * Builds and flies a wave of ten enemy ships that follow a fixed loop of twenty waypoints around
 * four corners, banking as they turn and firing at a player on a timer. Create places two columns
 * of five. Each constructor call registers the ship in the shared mob list, sets up its shooting
 * timer and chooses its route from the step value 1 or 2. Each Update fires when the timer hits,
 * picks the current waypoint or the exit point, steers toward it, moves forward at a fixed speed
 * and adjusts a roll angle by waypoint index. The ship disables itself once it comes within 250
 * units of its exit point. A separate back-and-forth lerp between the left and right mob sectors
 * is kept in its own methods and fields.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Crisis
{
    class MobType1 : Mob
    {
        // Lerping Variables
        Vector3 startLerpPos, endLerpPos;
        /// <summary>
        /// Sector leg, 1 or 2, copied from the step argument; UpdateSimpleLerp switches on it to
        /// pick a sector, and Shoot uses it to pick which player to aim at.
        /// </summary>
        int currentLerpStep;
        float currentLerptime, endLerptime;

        /// <summary>
        /// Unit vector from the ship to its current target, recomputed every Update.
        /// </summary>
        Vector3 MobDirection;
        /// <summary>
        /// Twenty loop points in four corner groups of five, at height 100 or 150; indices 0-4 and
        /// 5-9 lie on the high-X side, 10-14 and 15-19 on the low-X side.
        /// </summary>
        Vector3[] wayPoints;
        /// <summary>
        /// Exit point; coming within 250 units of it disables the ship.
        /// </summary>
        Vector3 endingPoint;
        /// <summary>
        /// Index into wayPoints of the point being steered to; it advances by one each time the
        /// ship gets within 250 units of its target.
        /// </summary>
        int currentWayPoints;
        /// <summary>
        /// Route chosen at construction and read each Update. Step 1 runs indices 0 to 19 and then
        /// exits. Step 2 starts at 10, wraps from 19 back to 0 and exits on reaching index 9. Any
        /// other value leaves target unassigned, so the ship steers toward the field's default zero
        /// vector.
        /// </summary>
        int? inStepStore;
        Vector3 target;
        /// <summary>
        /// Roll angle in degrees, clamped to plus or minus 70 and applied as the Z part of
        /// LocalRotOffset.
        /// </summary>
        float tilt;

        /// <summary>
        /// Private; Create is the only shown caller. The ship adds itself to inMobList first, which
        /// is how it stays reachable after Create drops the new object.
        /// </summary>
        private MobType1(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, float inhealth, 
                        List<Mob> inMobList, List<Bullet> inMobBullets, Model inBulletModel, float? inLerpTime,
                        float? inEndLerpTime, int? inStep, PlayerShip inplayer1ref, PlayerShip inplayer2ref, float inShootInterval)
            : base(inPosition, inHpr, inScale, inModel, inSize, inplayer1ref, inplayer2ref)
        {
            inMobList.Add(this);
            health = inhealth;
            canshoot = true;
            BulletListRef = inMobBullets;
            BulletModel = inBulletModel;
            shoottimer = new Timer();
            shoottimer.Setup(null, inShootInterval);
            shoottimer.CurrentTimer = 0f;

            //Store the variable for update loop check
            inStepStore = inStep;

            wayPoints = new Vector3[20];
            //N-E
            wayPoints[0] = new Vector3(5000f, 100f, 4850f);
            wayPoints[1] = new Vector3(5200f, 100f, 4775f);
            wayPoints[2] = new Vector3(5400f, 100f, 4650f);
            wayPoints[3] = new Vector3(5575f, 150f, 4475f);
            wayPoints[4] = new Vector3(5600f, 100f, 4250f);

            //S-E
            wayPoints[5] = new Vector3(5600f, 100f, 750f);
            wayPoints[6] = new Vector3(5575f, 150f, 525f);
            wayPoints[7] = new Vector3(5400f, 100f, 350f);
            wayPoints[8] = new Vector3(5200f, 100f, 225f);
            wayPoints[9] = new Vector3(5000f, 100f, 150f);

            //S-W
            wayPoints[10] = new Vector3(4800f, 100f, 150f);
            wayPoints[11] = new Vector3(4600f, 100f, 225f);
            wayPoints[12] = new Vector3(4400f, 100f, 350f);
            wayPoints[13] = new Vector3(4275f, 150f, 525f);
            wayPoints[14] = new Vector3(4200f, 100f, 750f);

            //N-W
            wayPoints[15] = new Vector3(4200f, 100f, 4250f);
            wayPoints[16] = new Vector3(4275f, 150f, 4475f);
            wayPoints[17] = new Vector3(4400f, 100f, 4650f);
            wayPoints[18] = new Vector3(4600f, 100f, 4775f);
            wayPoints[19] = new Vector3(4800f, 100f, 4850f);

            // Step 1 keeps the default waypoint index 0 and exits beyond the loop at Z 5900. Step
            // 2 jumps to waypoint 10 and exits at Z -300 on the opposite side.
            if (inStep == 1)
            {
                endingPoint = new Vector3(5400f, 100f, 5900f);
            }
            else if (inStep == 2)
            {
                currentWayPoints = 10;
                endingPoint = new Vector3(4300f, 100f, -300f);
            }

            //Set lerp time
            if (inLerpTime != null && inStep != null)
            {
                currentLerpStep = (int)inStep;
                currentLerptime = (float)inLerpTime;
                endLerptime = (float)inEndLerpTime;
                //Set the inner workings
                switch (currentLerpStep)
                {
                    case 1:
                        // Step 1 runs along the left sector's centre line from just below Z 0 to
                        // just past its height; the hit-sphere radius keeps the ship fully beyond
                        // the edge at both ends.
                        startLerpPos = new Vector3(Game1.LeftMobSector.Center.X, position.Y, 0f - HitSphere.Radius);
                        endLerpPos = new Vector3(Game1.LeftMobSector.Center.X, position.Y, Game1.LeftMobSector.Height + HitSphere.Radius);
                        break;
                    case 2:
                        // Step 2 covers the same span on the right sector in the opposite
                        // direction.
                        startLerpPos = new Vector3(Game1.RightMobSector.Center.X, position.Y, Game1.RightMobSector.Height + HitSphere.Radius);
                        endLerpPos = new Vector3(Game1.RightMobSector.Center.X, position.Y, 0f - HitSphere.Radius);
                        break;
                }
            }
            else
            {
                //Backup just in  case
                endLerptime = 5f;
                StartSimpleLerp();
            }

        }
        public override void Update(GameTime gameTime)
        {
            if (IsAlive())
            {
                shoottimer.Update(gameTime);
                // Fires one shot with no offset each time the shoot timer reports a hit.
                if (shoottimer.HasCounterHit())
                {
                    Shoot(Vector3.Zero);
                }
                
                // Accumulates elapsed seconds for the fraction currentLerptime / endLerptime that
                // UpdateSimpleLerp reads.
                currentLerptime += (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (inStepStore == 1)
                {
                    // Past index 19, a step-1 ship heads straight for its exit point.
                    if (currentWayPoints <= 19)
                    {
                        target = wayPoints[currentWayPoints];
                    }
                    else
                    {
                        target = endingPoint;
                    }
                }
                else if (inStepStore == 2)
                {
                    if (currentWayPoints <= 19)
                    {
                        target = wayPoints[currentWayPoints];
                    }
                    else
                    {
                        // Wrapping to 0 lets a step-2 ship, which began at index 10, continue
                        // through the high-X corners.
                        currentWayPoints = 0;
                        target = wayPoints[currentWayPoints];
                    }

                    // Checked after the wrap, so index 9 is where a step-2 ship leaves the loop:
                    // the exit point overrides that waypoint. Path example: 10 to 19, then 0 to 8,
                    // then the exit.
                    if (currentWayPoints == 9)
                    {
                        target = endingPoint;
                    }
                }

                // Steering only turns the ship; MoveMob then moves it along its local forward
                // axis.
                MobDirection = target - position;
                MobDirection.Normalize();
                SetDirection(MobDirection);

                // At 1500 units per second a 1/60 second frame covers 25 units, well inside this
                // 250-unit capture radius.
                if (Vector3.Distance(position, target) < 250f)
                {
                    currentWayPoints++;
                }

                // Tested independently of the waypoint index, so the ship disables itself whenever
                // it passes this close to its exit point.
                if (Vector3.Distance(position, endingPoint) < 250f)
                {
                    this.DISABLE();
                }

                MoveMob(gameTime);
                // The clamp runs before the roll is applied, so a change made further down only
                // takes effect next frame, back within range.
                tilt = MathHelper.Clamp(tilt, -70f, 70f);
                LocalRotOffset = new Vector3(0, 0, MathHelper.ToRadians(tilt));

                // Roll schedule by waypoint index. At 1, 5, 10 and 15 the roll eases back toward
                // zero at 400 degrees per second. On the stretches 2-4, 7-9, 12-14 and 16-18 it
                // builds at 300 degrees per second: negative on 2-4 and 16-18, positive on 7-9 and
                // 12-14. Indices 0, 6, 11, 19 and above hold the current roll. Example: at 60
                // frames per second roll changes 5 degrees a frame and reaches the 70 degree clamp
                // after 14 frames.
                if (currentWayPoints == 1)
                {
                    if (tilt < 0f)
                    {
                        // Only the sign is checked before adding, so easing back can overshoot
                        // zero by up to one frame's step.
                        tilt += 400f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    }
                }
                else if (currentWayPoints > 1 && currentWayPoints < 5)
                {
                    tilt -= 300f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                else if (currentWayPoints == 5)
                {
                    if (tilt < 0f)
                    {
                        tilt += 400f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    }

                }
                else if (currentWayPoints > 6 && currentWayPoints < 10)
                {
                    tilt += 300f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                else if (currentWayPoints == 10)
                {
                    if (tilt > 0f)
                    {
                        tilt -= 400f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    }

                }
                else if (currentWayPoints > 11 && currentWayPoints < 15)
                {
                    tilt += 300f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                else if (currentWayPoints == 15)
                {
                    if (tilt > 0f)
                    {
                        tilt -= 400f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    }

                }
                else if (currentWayPoints > 15 && currentWayPoints < 19)
                {
                    tilt -= 300f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
            }
            else
            {
                // Dead ships are marked inactive, but base.Update below still runs for them.
                isActive = false;
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Spawns the whole wave of ten in one call. The new objects are not kept here, because
        /// each constructor adds itself to inMobList.
        /// </summary>
        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, float inHealth,
                        List<Mob> inMobList, List<Bullet> inMobBullets, Model inBulletModel, PlayerShip inplayer1ref, PlayerShip inplayer2ref)
        {
            // Two columns spaced 500 units apart in Z. Five step-1 ships sit at X 5000 from Z 6000
            // to 8000 and five step-2 ships at X 4800 from Z -375 to -2375, so each column enters
            // the loop one ship after another at the same speed.
            Vector3[] Pos = new Vector3[10];
            Pos[0] = new Vector3(5000f, 100f, 6000f);
            Pos[1] = new Vector3(5000f, 100f, 6500f);
            Pos[2] = new Vector3(5000f, 100f, 7000f);
            Pos[3] = new Vector3(5000f, 100f, 7500f);
            Pos[4] = new Vector3(5000f, 100f, 8000f);

            Pos[5] = new Vector3(4800f, 100f, -375f);
            Pos[6] = new Vector3(4800f, 100f, -875f);
            Pos[7] = new Vector3(4800f, 100f, -1375f);
            Pos[8] = new Vector3(4800f, 100f, -1875f);
            Pos[9] = new Vector3(4800f, 100f, -2375f);

            // Random.Next excludes its upper bound, so each shoot interval is 150 to 224 divided
            // by 100, that is 1.50 to 2.24, spreading the ships' fire apart.
            Random rnd = new Random();

                // Lerp start times 0 to 4 against a span of 5 offset each ship's lerp fraction by
                // one fifth.
                new MobType1(Pos[0], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 0f, 5f, 1, inplayer1ref, inplayer2ref, rnd.Next(150, 225) / 100f);
                new MobType1(Pos[1], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1f, 5f, 1, inplayer1ref, inplayer2ref, rnd.Next(150, 225) / 100f);
                new MobType1(Pos[2], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2f, 5f, 1, inplayer1ref, inplayer2ref, rnd.Next(150, 225) / 100f);
                new MobType1(Pos[3], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 3f, 5f, 1, inplayer1ref, inplayer2ref, rnd.Next(150, 225) / 100f);
                new MobType1(Pos[4], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 4f, 5f, 1, inplayer1ref, inplayer2ref, rnd.Next(150, 225) / 100f);
            
                new MobType1(Pos[5], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 0f, 5f, 2, inplayer1ref, inplayer2ref, rnd.Next(150, 225) / 100f);
                new MobType1(Pos[6], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1f, 5f, 2, inplayer1ref, inplayer2ref, rnd.Next(150, 225) / 100f);
                new MobType1(Pos[7], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2f, 5f, 2, inplayer1ref, inplayer2ref, rnd.Next(150, 225) / 100f);
                new MobType1(Pos[8], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 3f, 5f, 2, inplayer1ref, inplayer2ref, rnd.Next(150, 225) / 100f);
                new MobType1(Pos[9], inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 4f, 5f, 2, inplayer1ref, inplayer2ref, rnd.Next(150, 225) / 100f);
            
        }



        /// <summary>
        /// Resets to step 1 at time zero and aims the lerp along the left sector; UpdateSimpleLerp
        /// returns here after finishing step 2.
        /// </summary>
        private void StartSimpleLerp()
        {
            currentLerpStep = 1;
            currentLerptime = 0f;
            setLerp(new Vector3(Game1.LeftMobSector.Center.X, position.Y, 0f - HitSphere.Radius), new Vector3(Game1.LeftMobSector.Center.X, position.Y, Game1.LeftMobSector.Height + HitSphere.Radius));
        }
        /// <summary>
        /// Drives the two-leg sector path. When the fraction reaches 1, step 1 switches to the
        /// right sector and step 2 starts over through StartSimpleLerp. Example with endLerptime 5:
        /// at currentLerptime 2.5 the fraction is 0.5, so the ship sits halfway along the leg. The
        /// fraction is not clamped, so on the frame it passes 1, Vector3.Lerp can put the ship
        /// slightly past the end point before the switch.
        /// </summary>
        private void UpdateSimpleLerp()
        {
            switch (currentLerpStep)
            {
                case 1:
                    // Yaw of plus 90 degrees on the left leg and minus 90 on the right, matching
                    // their opposite directions of travel.
                    hpr = new Vector3(MathHelper.ToRadians(90f), 0f, 0f);
                    position = Vector3.Lerp(startLerpPos, endLerpPos, currentLerptime / endLerptime);
                    if (currentLerptime / endLerptime >= 1f)
                    {
                        currentLerptime = 0f;
                        currentLerpStep += 1;
                        // Both new points reuse the current height, so the ship keeps its altitude
                        // across legs.
                        startLerpPos = new Vector3(Game1.RightMobSector.Center.X, position.Y, Game1.RightMobSector.Height + HitSphere.Radius);
                        endLerpPos = new Vector3(Game1.RightMobSector.Center.X, position.Y, 0f - HitSphere.Radius);
                    }
                    break;
                case 2:
                    hpr = new Vector3(MathHelper.ToRadians(-90f), 0f, 0f);
                    position = Vector3.Lerp(startLerpPos, endLerpPos, currentLerptime / endLerptime);
                    if (currentLerptime / endLerptime >= 1f)
                    {
                        StartSimpleLerp();
                    }
                    break;
            }
        }

        private void MoveMob(GameTime gameTime)
        {
            // Local negative Z is forward; scaling 1500 units per second by frame time keeps speed
            // independent of frame rate.
            LocalTranslate(new Vector3(0f, 0f, -1500f) * (float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        public void setLerpTime(float inTime)
        {
            // Moves the ship along its current leg the next time UpdateSimpleLerp runs.
            currentLerptime = inTime;
        }

        public void setLerp(Vector3 inStartLerp, Vector3 inEndLerp)
        {
            startLerpPos = inStartLerp;
            endLerpPos = inEndLerp;
        }

        /// <summary>
        /// Does nothing without a bullet model or bullet list. Aims straight at player 1 when
        /// currentLerpStep is 1 and at player 2 when it is 2; any other step fires nothing. The
        /// bullet starts at the ship's position plus PosOffSet rotated into the ship's frame.
        /// </summary>
        protected void Shoot(Vector3 PosOffSet)
        {
            if (BulletModel == null)
                return;

            if (BulletListRef != null)
            {
                Vector3 shootDir;
                switch (currentLerpStep)
                {
                    case 1:
                        shootDir = player1ref.Position - position;
                        shootDir.Normalize();
                        MobBullets.Create(position + Vector3.Transform(PosOffSet, rotationmatrix),
                                            shootDir,
                                            GetUp(),
                                            Vector3.One,
                                            1f,
                                            BulletModel,
                                            Game1.GameBounds,
                                            BulletListRef,
                                            1f);

                        break;

                    case 2:
                        shootDir = player2ref.Position - position;
                        shootDir.Normalize();
                        MobBullets.Create(position + Vector3.Transform(PosOffSet, rotationmatrix),
                                            shootDir,
                                            GetUp(),
                                            Vector3.One,
                                            1f,
                                            BulletModel,
                                            Game1.GameBounds,
                                            BulletListRef,
                                            1f);

                        break;
                }
            }
        }
    }
}
