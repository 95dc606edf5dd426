/*
 * Drives a ten-part boss that flies a figure-eight of waypoints around the middle sector, fires at
 * one of two players and leaves the map once its shared health pool drops out of a band. Create
 * builds all ten parts, and the private constructor adds each to the mob list, sets its shot timer
 * and fills its own copy of the 72-point path. Each frame, Update turns the part toward its
 * current waypoint, moves it forward and advances the index when it gets close. The parts share a
 * static health pool and a static exit flag: the head picks an exit corner, and the other parts
 * follow once the flag is set. resetBoss has to restore both statics between fights, because they
 * outlive the instances.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Crisis
{
    /// <summary>
    /// Each instance is one segment; the constructor is private, so segments are only made in
    /// groups of ten through Create.
    /// </summary>
    class MobType4 : Mob
    {
        /// <summary>
        /// Health for the whole boss, shared by every segment rather than held per instance.
        /// Damage, reset and the exit logic in Update all read and write this one value.
        /// </summary>
        private static float bossHP = 290;
        /// <summary>
        /// Set by the head when it turns toward an exit corner. From then on, every other segment
        /// that reaches one of the same four waypoint indices turns toward that corner too.
        /// </summary>
        private static bool headExit = false;

        private Vector3 startLerpPos;
        private Vector3 endLerpPos;
        private int currentLerpStep;
        private float currentLerptime;
        private float endLerptime;
        private Vector3 MobDirection;
        private Vector3[] wayPoints; //positions a mob flies to
        private Vector3 storeRotate;
        private Vector3 endingPoint;
        /// <summary>
        /// Index into wayPoints; it starts at 0 and is wrapped back to 0 once it passes 71.
        /// </summary>
        private int currentWayPoints;
        private int? inStepStore; //Storers for the required data
        /// <summary>
        /// Point the segment steers at this frame: a waypoint, or endingPoint once the exit has
        /// begun.
        /// </summary>
        private Vector3 target;
        /// <summary>
        /// True only for the first segment Create makes; only this segment can start the exit.
        /// </summary>
        private bool storeHead;
        private float tilt;
        /// <summary>
        /// Flipped by the ±300 checks on LocalPosOffSet.X in Update; between those limits it keeps
        /// its last value.
        /// </summary>
        private bool waveLeft;
        /// <summary>
        /// Position of the segment in the chain, from 1 for the head to 10 for the tail, as Create
        /// passes it.
        /// </summary>
        private int storePartNumber;



        //Create worm
        private MobType4(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, float inhealth, List<Mob> inMobList, List<Bullet> inMobBullets, Model inBulletModel, int? inStep, PlayerShip inplayer1ref, PlayerShip inplayer2ref, float inShootInterval, Boolean head, float offSetValue, Boolean isWaveLeft, int partNumber) : base(inPosition, inHpr, inScale, inModel, inSize, inplayer1ref, inplayer2ref)
        {

                // The segment registers itself in the shared mob list here, so the caller never
                // holds a reference to it.
                inMobList.Add(this);

                health = inhealth;

                canshoot = true;

                BulletListRef = inMobBullets;

                BulletModel = inBulletModel;

                shoottimer = new Timer();

                // The interval is in seconds and sets the fire rate. CurrentTimer starts at 0,
                // so the first shot comes one full interval after spawning.
                shoottimer.Setup(null, inShootInterval);

                shoottimer.CurrentTimer = 0;

                // 1 aims shots at player one and 2 at player two. Shoot fires at no one for any
                // other value.
                inStepStore = inStep;

                // The path is 72 points at height 100, with the sector centre's Y used as the Z
                // coordinate. Indices 0 to 35 trace a left lobe from the centre out to X-4100 and
                // back. Indices 36 to 71 mirror it on the right, so the lobes cross at the centre
                // at 0 and 36. The lobes reach ±1800 in Z.
                wayPoints = new Vector3[72];

                storeHead = head;

                storePartNumber = partNumber;

                // Neighbouring points are roughly 300 or more apart; from 0 to 1 the gap is about
                // 304. Once the index advances inside the 150 capture radius, the new target is
                // always out of reach on that same frame.
                wayPoints[0]  = new Vector3(Game1.MiddleSector.Center.X      , 100, Game1.MiddleSector.Center.Y      );

                wayPoints[1]  = new Vector3(Game1.MiddleSector.Center.X - 50 , 100, Game1.MiddleSector.Center.Y - 300);

                wayPoints[2]  = new Vector3(Game1.MiddleSector.Center.X - 150, 100, Game1.MiddleSector.Center.Y - 575);

                wayPoints[3]  = new Vector3(Game1.MiddleSector.Center.X - 300, 100, Game1.MiddleSector.Center.Y - 825);

                wayPoints[4]  = new Vector3(Game1.MiddleSector.Center.X - 500, 100, Game1.MiddleSector.Center.Y - 1050);

                wayPoints[5]  = new Vector3(Game1.MiddleSector.Center.X - 750, 100, Game1.MiddleSector.Center.Y - 1250);

                wayPoints[6]  = new Vector3(Game1.MiddleSector.Center.X - 1050, 100, Game1.MiddleSector.Center.Y - 1425);

                wayPoints[7]  = new Vector3(Game1.MiddleSector.Center.X - 1400, 100, Game1.MiddleSector.Center.Y - 1575);

                wayPoints[8]  = new Vector3(Game1.MiddleSector.Center.X - 1800, 100, Game1.MiddleSector.Center.Y - 1700);

                wayPoints[9]  = new Vector3(Game1.MiddleSector.Center.X - 2250, 100, Game1.MiddleSector.Center.Y - 1800);

                wayPoints[10] = new Vector3(Game1.MiddleSector.Center.X - 2650, 100, Game1.MiddleSector.Center.Y - 1700);

                wayPoints[11] = new Vector3(Game1.MiddleSector.Center.X - 3000, 100, Game1.MiddleSector.Center.Y - 1575);

                wayPoints[12] = new Vector3(Game1.MiddleSector.Center.X - 3300, 100, Game1.MiddleSector.Center.Y - 1425);

                wayPoints[13] = new Vector3(Game1.MiddleSector.Center.X - 3550, 100, Game1.MiddleSector.Center.Y - 1250);

                wayPoints[14] = new Vector3(Game1.MiddleSector.Center.X - 3750, 100, Game1.MiddleSector.Center.Y - 1050);

                wayPoints[15] = new Vector3(Game1.MiddleSector.Center.X - 3900, 100, Game1.MiddleSector.Center.Y - 825);

                wayPoints[16] = new Vector3(Game1.MiddleSector.Center.X - 4000, 100, Game1.MiddleSector.Center.Y - 575);

                wayPoints[17] = new Vector3(Game1.MiddleSector.Center.X - 4050, 100, Game1.MiddleSector.Center.Y - 300);

                wayPoints[18] = new Vector3(Game1.MiddleSector.Center.X - 4100, 100, Game1.MiddleSector.Center.Y      );

                wayPoints[19] = new Vector3(Game1.MiddleSector.Center.X - 4050, 100, Game1.MiddleSector.Center.Y + 300);

                wayPoints[20] = new Vector3(Game1.MiddleSector.Center.X - 4000, 100, Game1.MiddleSector.Center.Y + 575);

                wayPoints[21] = new Vector3(Game1.MiddleSector.Center.X - 3900, 100, Game1.MiddleSector.Center.Y + 825);

                wayPoints[22] = new Vector3(Game1.MiddleSector.Center.X - 3750, 100, Game1.MiddleSector.Center.Y + 1050);

                wayPoints[23] = new Vector3(Game1.MiddleSector.Center.X - 3550, 100, Game1.MiddleSector.Center.Y + 1250);

                wayPoints[24] = new Vector3(Game1.MiddleSector.Center.X - 3300, 100, Game1.MiddleSector.Center.Y + 1425);

                wayPoints[25] = new Vector3(Game1.MiddleSector.Center.X - 3000, 100, Game1.MiddleSector.Center.Y + 1575);

                wayPoints[26] = new Vector3(Game1.MiddleSector.Center.X - 2650, 100, Game1.MiddleSector.Center.Y + 1700);

                wayPoints[27] = new Vector3(Game1.MiddleSector.Center.X - 2250, 100, Game1.MiddleSector.Center.Y + 1800);

                wayPoints[28] = new Vector3(Game1.MiddleSector.Center.X - 1800, 100, Game1.MiddleSector.Center.Y + 1700);

                wayPoints[29] = new Vector3(Game1.MiddleSector.Center.X - 1400, 100, Game1.MiddleSector.Center.Y + 1575);

                wayPoints[30] = new Vector3(Game1.MiddleSector.Center.X - 1050, 100, Game1.MiddleSector.Center.Y + 1425);

                wayPoints[31] = new Vector3(Game1.MiddleSector.Center.X - 750 , 100, Game1.MiddleSector.Center.Y + 1250);

                wayPoints[32] = new Vector3(Game1.MiddleSector.Center.X - 500 , 100, Game1.MiddleSector.Center.Y + 1050);

                wayPoints[33] = new Vector3(Game1.MiddleSector.Center.X - 300 , 100, Game1.MiddleSector.Center.Y + 825);

                wayPoints[34] = new Vector3(Game1.MiddleSector.Center.X - 150 , 100, Game1.MiddleSector.Center.Y + 575);

                wayPoints[35] = new Vector3(Game1.MiddleSector.Center.X - 50  , 100, Game1.MiddleSector.Center.Y + 300);

                wayPoints[36] = new Vector3(Game1.MiddleSector.Center.X       , 100, Game1.MiddleSector.Center.Y      );

                wayPoints[37] = new Vector3(Game1.MiddleSector.Center.X + 50  , 100, Game1.MiddleSector.Center.Y - 300);

                wayPoints[38] = new Vector3(Game1.MiddleSector.Center.X + 150 , 100, Game1.MiddleSector.Center.Y - 575);

                wayPoints[39] = new Vector3(Game1.MiddleSector.Center.X + 300 , 100, Game1.MiddleSector.Center.Y - 825);

                wayPoints[40] = new Vector3(Game1.MiddleSector.Center.X + 500 , 100, Game1.MiddleSector.Center.Y - 1050);

                wayPoints[41] = new Vector3(Game1.MiddleSector.Center.X + 750 , 100, Game1.MiddleSector.Center.Y - 1250);

                wayPoints[42] = new Vector3(Game1.MiddleSector.Center.X + 1050, 100, Game1.MiddleSector.Center.Y - 1425);

                wayPoints[43] = new Vector3(Game1.MiddleSector.Center.X + 1400, 100, Game1.MiddleSector.Center.Y - 1575);

                wayPoints[44] = new Vector3(Game1.MiddleSector.Center.X + 1800, 100, Game1.MiddleSector.Center.Y - 1700);

                wayPoints[45] = new Vector3(Game1.MiddleSector.Center.X + 2250, 100, Game1.MiddleSector.Center.Y - 1800);

                wayPoints[46] = new Vector3(Game1.MiddleSector.Center.X + 2650, 100, Game1.MiddleSector.Center.Y - 1700);

                wayPoints[47] = new Vector3(Game1.MiddleSector.Center.X + 3000, 100, Game1.MiddleSector.Center.Y - 1575);

                wayPoints[48] = new Vector3(Game1.MiddleSector.Center.X + 3300, 100, Game1.MiddleSector.Center.Y - 1425);

                wayPoints[49] = new Vector3(Game1.MiddleSector.Center.X + 3550, 100, Game1.MiddleSector.Center.Y - 1250);

                wayPoints[50] = new Vector3(Game1.MiddleSector.Center.X + 3750, 100, Game1.MiddleSector.Center.Y - 1050);

                wayPoints[51] = new Vector3(Game1.MiddleSector.Center.X + 3900, 100, Game1.MiddleSector.Center.Y - 825);

                wayPoints[52] = new Vector3(Game1.MiddleSector.Center.X + 4000, 100, Game1.MiddleSector.Center.Y - 575);

                wayPoints[53] = new Vector3(Game1.MiddleSector.Center.X + 4050, 100, Game1.MiddleSector.Center.Y - 300);

                wayPoints[54] = new Vector3(Game1.MiddleSector.Center.X + 4100, 100, Game1.MiddleSector.Center.Y      );

                wayPoints[55] = new Vector3(Game1.MiddleSector.Center.X + 4050, 100, Game1.MiddleSector.Center.Y + 300);

                wayPoints[56] = new Vector3(Game1.MiddleSector.Center.X + 4000, 100, Game1.MiddleSector.Center.Y + 575);

                wayPoints[57] = new Vector3(Game1.MiddleSector.Center.X + 3900, 100, Game1.MiddleSector.Center.Y + 825);

                wayPoints[58] = new Vector3(Game1.MiddleSector.Center.X + 3750, 100, Game1.MiddleSector.Center.Y + 1050);

                wayPoints[59] = new Vector3(Game1.MiddleSector.Center.X + 3550, 100, Game1.MiddleSector.Center.Y + 1250);

                wayPoints[60] = new Vector3(Game1.MiddleSector.Center.X + 3300, 100, Game1.MiddleSector.Center.Y + 1425);

                wayPoints[61] = new Vector3(Game1.MiddleSector.Center.X + 3000, 100, Game1.MiddleSector.Center.Y + 1575);

                wayPoints[62] = new Vector3(Game1.MiddleSector.Center.X + 2650, 100, Game1.MiddleSector.Center.Y + 1700);

                wayPoints[63] = new Vector3(Game1.MiddleSector.Center.X + 2250, 100, Game1.MiddleSector.Center.Y + 1800);

                wayPoints[64] = new Vector3(Game1.MiddleSector.Center.X + 1800, 100, Game1.MiddleSector.Center.Y + 1700);

                wayPoints[65] = new Vector3(Game1.MiddleSector.Center.X + 1400, 100, Game1.MiddleSector.Center.Y + 1575);

                wayPoints[66] = new Vector3(Game1.MiddleSector.Center.X + 1050, 100, Game1.MiddleSector.Center.Y + 1425);

                wayPoints[67] = new Vector3(Game1.MiddleSector.Center.X + 750 , 100, Game1.MiddleSector.Center.Y + 1250);

                wayPoints[68] = new Vector3(Game1.MiddleSector.Center.X + 500 , 100, Game1.MiddleSector.Center.Y + 1050);

                wayPoints[69] = new Vector3(Game1.MiddleSector.Center.X + 300 , 100, Game1.MiddleSector.Center.Y + 825);

                wayPoints[70] = new Vector3(Game1.MiddleSector.Center.X + 150 , 100, Game1.MiddleSector.Center.Y + 575);

                wayPoints[71] = new Vector3(Game1.MiddleSector.Center.X + 50  , 100, Game1.MiddleSector.Center.Y + 300);




                // Each segment starts at a different Z roll offset taken from Create, from 0 up to
                // 0.005, so the chain does not spin in unison.
                storeRotate = new Vector3(0, 0, offSetValue);

                LocalRotate(storeRotate);

                waveLeft = isWaveLeft;
        }

        public override void Update(GameTime gameTime)
        {
            // Dead segments skip movement and shooting and only mark themselves inactive.
            // base.Update still runs for them below.
            if (this.IsAlive() == true)
            {

                shoottimer.Update(gameTime);

                // The roll grows by a fixed 0.000075 per frame instead of per second, so the spin
                // rate follows the frame rate. The running total is passed to LocalRotate each
                // frame.
                storeRotate += new Vector3(0, 0, 0.000015f * 5f);

                LocalRotate(storeRotate);



                // The timer is updated before this check, so a shot fires on the same frame the
                // interval runs out.
                if (shoottimer.HasCounterHit())
                {
                    Shoot(Vector3.Zero);
                }


                // This is a hysteresis pair: above +300 the flag becomes true, below -300 it
                // becomes false, and in between it is left alone.
                if (LocalPosOffSet.X > 300)
                {
                    waveLeft = true;
                }

                if (LocalPosOffSet.X < -300)
                {
                    waveLeft = false;
                }





                // Adds the seconds elapsed since the last frame to a running total.
                currentLerptime += (float)gameTime.ElapsedGameTime.TotalSeconds;








                // Exactly 350 falls into neither branch, so the target from the previous frame is
                // kept. The pool starts at 290, inside the band; leaving it on either side, 100
                // included, starts the exit.
                if (MobType4.checkBossHP() < 350 && MobType4.checkBossHP() > 100)
                {
                    // In the looping band, an index past 71 is reset to 0 and the part steers at
                    // waypoint 0 on that frame.
                    if (currentWayPoints <= 71)
                    {
                        // Indices 0 to 71 are valid, so this read stays in bounds.
                        target = wayPoints[currentWayPoints];
                    }
                    else
                    {
                        currentWayPoints = 0;
                        target = wayPoints[currentWayPoints];
                    }

                }
                else if (MobType4.checkBossHP() <= 100 || MobType4.checkBossHP() > 350)
                {
                    // The pool is pushed far above 350 so every later frame lands in this exit
                    // branch again, even if damage keeps arriving. Only resetBoss brings it back
                    // into the looping band.
                    bossHP = 100000000;

                    // The head leaves only when its index is exactly 7, 18, 45 or 60, and each
                    // index maps to its own corner 6000 by 3000 from the centre. While it heads
                    // for the corner its index stays put, because it only advances within 150 of
                    // the target. So this branch matches again on every frame.
                    if (storeHead == true && currentWayPoints == 7)
                    {
                        // Index 7 lies on the left lobe's upper half, so the head heads for the
                        // far upper-left corner.
                        endingPoint = new Vector3(Game1.MiddleSector.Center.X - 6000, 100, Game1.MiddleSector.Center.Y - 3000);
                        target = endingPoint;
                        headExit = true;
                    }
                    else if (storeHead == true && currentWayPoints == 18)
                    {
                        // Index 18 is the left lobe's far tip, and the head leaves toward the
                        // lower-left corner.
                        endingPoint = new Vector3(Game1.MiddleSector.Center.X - 6000, 100, Game1.MiddleSector.Center.Y + 3000);
                        target = endingPoint;
                        headExit = true;
                    }
                    else if (storeHead == true && currentWayPoints == 45)
                    {
                        // Index 45 is the mirror of index 9 on the right lobe, and it exits to the
                        // upper right.
                        endingPoint = new Vector3(Game1.MiddleSector.Center.X + 6000, 100, Game1.MiddleSector.Center.Y - 3000);
                        target = endingPoint;
                        headExit = true;
                    }
                    else if (storeHead == true && currentWayPoints == 60)
                    {
                        // Index 60 sits on the right lobe's lower half, and it exits to the lower
                        // right.
                        endingPoint = new Vector3(Game1.MiddleSector.Center.X + 6000, 100, Game1.MiddleSector.Center.Y + 3000);
                        target = endingPoint;
                        headExit = true;
                    }
                    else if (headExit == true && currentWayPoints == 7)
                    {
                        endingPoint = new Vector3(Game1.MiddleSector.Center.X - 6000, 100, Game1.MiddleSector.Center.Y - 3000);
                        target = endingPoint;
                    }
                    else if (headExit == true && currentWayPoints == 18)
                    {
                        endingPoint = new Vector3(Game1.MiddleSector.Center.X - 6000, 100, Game1.MiddleSector.Center.Y + 3000);
                        target = endingPoint;
                    }
                    else if (headExit == true && currentWayPoints == 45)
                    {
                        endingPoint = new Vector3(Game1.MiddleSector.Center.X + 6000, 100, Game1.MiddleSector.Center.Y - 3000);
                        target = endingPoint;
                    }
                    else if (headExit == true && currentWayPoints == 60)
                    {
                        endingPoint = new Vector3(Game1.MiddleSector.Center.X + 6000, 100, Game1.MiddleSector.Center.Y + 3000);
                        target = endingPoint;
                    }
                    else
                    {
                        // Until a segment reaches a leaving index, it keeps following the loop
                        // with the same wrap at 71.
                        if (currentWayPoints > 71)
                        {
                            currentWayPoints = 0;
                        }
                        target = wayPoints[currentWayPoints];
                    }
                }

                // The heading is recomputed every frame from the current position, so the segment
                // curves toward each new target rather than following a fixed line.
                MobDirection = (target - position);
                MobDirection.Normalize();
                this.SetDirection(MobDirection);

                // The 150-unit capture radius advances the index by one. For example, on the first
                // lap a segment within 150 of waypoint 0 switches to waypoint 1, about 304 away.
                if (Vector3.Distance(position, target) < 150)
                {
                    currentWayPoints++;
                }

                // When a segment gets within 150 of its exit corner, it clears the game's boss
                // flag and kills itself. Each segment does this independently as it arrives.
                if (Vector3.Distance(position, endingPoint) < 150)
                {
                    Game2.bossMob = false;
                    KILL();


                }

                // Movement runs after the direction is set, so it uses this frame's heading.
                MoveMob(gameTime);
            }
            else
            {
                // isActive is cleared only on the first dead frame after IsAlive turns false.
                this.isActive = false;
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Ten models in, one per segment. Segments alternate their shooting target starting with
        /// player one, and only the first is flagged as the head. All share the given health, size,
        /// scale and bullet list.
        /// </summary>
        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, Model inModel2, Model inModel3, Model inModel4, Model inModel5, Model inModel6, Model inModel7, Model inModel8, Model inModel9, Model inModel10, float inSize, float inHealth, List<Mob> inMobList, List<Bullet> inMobBullets, Model inBulletModel, PlayerShip inplayer1ref, PlayerShip inplayer2ref)
        {
            // The spawn points are absolute Z values, not offsets from the sector centre. They run
            // from 5500 to 9450, spaced 500 apart, then 400, then 350 for the last gap, with the
            // head nearest at 5500.
            Vector3[] headPos = new Vector3[10];
            headPos[0] = new Vector3(Game1.MiddleSector.Center.X, 100, 5500);
            headPos[1] = new Vector3(Game1.MiddleSector.Center.X, 100, 6000);
            headPos[2] = new Vector3(Game1.MiddleSector.Center.X, 100, 6500);
            headPos[3] = new Vector3(Game1.MiddleSector.Center.X, 100, 7000);
            headPos[4] = new Vector3(Game1.MiddleSector.Center.X, 100, 7500);
            headPos[5] = new Vector3(Game1.MiddleSector.Center.X, 100, 7900);
            headPos[6] = new Vector3(Game1.MiddleSector.Center.X, 100, 8300);
            headPos[7] = new Vector3(Game1.MiddleSector.Center.X, 100, 8700);
            headPos[8] = new Vector3(Game1.MiddleSector.Center.X, 100, 9100);
            headPos[9] = new Vector3(Game1.MiddleSector.Center.X, 100, 9450);

            // One generator serves all ten calls, so each segment draws its own fire interval.
            Random r = new Random();

            // r.Next(75, 150) returns 75 to 149. It is cast to float before dividing, so the
            // interval lands between 0.75 and 1.49 seconds instead of being truncated by integer
            // division.
            new MobType4(headPos[0], inHpr, inScale, inModel , inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, ((float)r.Next(75, 150) / 100), true, 0, true, 1);
            new MobType4(headPos[1], inHpr, inScale, inModel2, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, ((float)r.Next(75, 150) / 100), false, 0.005f, true, 2);
            new MobType4(headPos[2], inHpr, inScale, inModel3, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, ((float)r.Next(75, 150) / 100), false, 0.001f, true, 3);
            new MobType4(headPos[3], inHpr, inScale, inModel4, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, ((float)r.Next(75, 150) / 100), false, 0.0015f, false, 4);
            new MobType4(headPos[4], inHpr, inScale, inModel5, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, ((float)r.Next(75, 150) / 100), false, 0.002f, false, 5);
            new MobType4(headPos[5], inHpr, inScale, inModel6, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, ((float)r.Next(75, 150) / 100), false, 0.0025f, false, 6);
            new MobType4(headPos[6], inHpr, inScale, inModel7, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, ((float)r.Next(75, 150) / 100), false, 0.003f, false, 7);
            new MobType4(headPos[7], inHpr, inScale, inModel8, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, ((float)r.Next(75, 150) / 100), false, 0.0035f, true, 8);
            new MobType4(headPos[8], inHpr, inScale, inModel9, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref, ((float)r.Next(75, 150) / 100), false, 0.004f, true, 9);
            new MobType4(headPos[9], inHpr, inScale, inModel10, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 2, inplayer1ref, inplayer2ref, ((float)r.Next(75, 150) / 100), false, 0.0045f, true, 10);

        }




        private void MoveMob(GameTime gameTime)
        {
            // The move is along local -Z, scaled by elapsed seconds, so the speed is 1500 units
            // per second. At 1/60 s per frame that is 25 units.
            LocalTranslate(new Vector3(0, 0, -1500) * (float)gameTime.ElapsedGameTime.TotalSeconds);
        }


        /// <summary>
        /// Fires one bullet aimed at the chosen player's current position. The offset is rotated by
        /// the segment's rotation matrix and added to its position to give the spawn point. With
        /// Vector3.Zero, as Update passes, the bullet starts at the segment itself.
        /// </summary>
        protected void Shoot(Vector3 PosOffSet)
        {
            // Without a bullet model or bullet list, the call does nothing.
            if (BulletModel != null)
            {
                if (BulletListRef != null)
                {

                    Vector3 shootDirection;

                    switch (this.inStepStore)
                    {

                        case 1:

                            // The aim is the straight line from this segment to the player at the
                            // moment of firing, with no lead for the player's movement.
                            shootDirection = player1ref.Position - position;
                            shootDirection.Normalize();

                            MobBullets.Create(position + Vector3.Transform(PosOffSet, this.rotationmatrix), shootDirection, Vector3.Up, Vector3.One, 1,
                                                             BulletModel, Game1.GameBounds, BulletListRef, 1f);
                            break;

                        case 2:

                            shootDirection = player2ref.Position - position;
                            shootDirection.Normalize();

                            MobBullets.Create(position + Vector3.Transform(PosOffSet, this.rotationmatrix), shootDirection, Vector3.Up, Vector3.One, 1,
                                                             BulletModel, Game1.GameBounds, BulletListRef, 1f);
                            break;


                    } //single shot
                }
            }



        }


        /// <summary>
        /// Subtracts from the one shared pool, so a hit on any segment counts toward the whole
        /// boss. For example, 290 minus 200 leaves 90, which is 100 or less, and the next Update
        /// starts the exit.
        /// </summary>
        public static void bossDmg(float dmg)
        {
            MobType4.bossHP = bossHP - dmg;
        }

        /// <summary>
        /// Puts both statics back to their starting state. Without this, a later fight would begin
        /// with the pool at 100000000 and headExit already true.
        /// </summary>
        public static void resetBoss()
        {
            MobType4.bossHP = 290;
            headExit = false;
        }

        /// <summary>
        /// 99 is at or below the exit threshold, so on the next frame every segment switches to the
        /// exit branch.
        /// </summary>
        public static void nuclearBoss()
        {
            MobType4.bossHP = 99;
        }


        /// <summary>
        /// Update reads the pool through this method on each frame.
        /// </summary>
        public static float checkBossHP()
        {
            return MobType4.bossHP;
        }



 
    }
}
