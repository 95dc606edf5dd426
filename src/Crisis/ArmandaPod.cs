/*
 * Drives an enemy pod that alternates between flying to random points inside a rectangle and
 * sitting still to fire. Create spawns six pods at random spots inset from the rectangle edges,
 * and each constructor registers the pod in both the shared ship list and the pod list. Pods start
 * with zero health and get Respawnhealth only from Restore. Each Update advances a move-change
 * timer whose hits either start a new trip or end the current one. While the pod is stopped, a
 * shoot timer drives Shoot, which spawns a SingleBall into the shared bullet list.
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
    class ArmandaPod : Ship
    {
        /// <summary>
        /// Current travel target, chosen by StartMove anywhere in area at a fixed height of 100.
        /// </summary>
        private Vector3 gotoPos = Vector3.Zero;
        /// <summary>
        /// Facing captured at construction; StopMove turns the pod back to it after each trip.
        /// </summary>
        private Vector3 startDir = Vector3.Zero;
        /// <summary>
        /// World units per second along local -Z; it also sets the arrival tolerance in
        /// movementlogic.
        /// </summary>
        private float MoveSpeed = 1000;
        /// <summary>
        /// Health value handed back by Restore; the constructor leaves health at zero.
        /// </summary>
        private float Respawnhealth;
        private Timer shoottimer;
        private Timer changemovetimer;
        private bool ismoving;
        /// <summary>
        /// Full rectangle used for travel targets; Create insets only the spawn positions, not
        /// this.
        /// </summary>
        Rectangle area;


        public ArmandaPod(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize
             , List<Ship> inShipList, List<ArmandaPod> inPodList, Model inBulletModel, List<Bullet> inBulletsList, float inRespawnhealth
            , Rectangle inarea, float starttimer)
            : base(inPosition, inHpr, inScale, inModel, inSize)
        {

            

            // The pod registers itself in both lists, so callers never need to keep the new
            // instance.
            inShipList.Add(this);

            inPodList.Add(this);

            canmove = true;
            canshoot = true;

            BulletModel = inBulletModel;
            BulletListRef = inBulletsList;


            shoottimer = new Timer();
            shoottimer.Setup(null, 2);
            Respawnhealth = inRespawnhealth;
            // Every pod begins with zero health; Restore is the only place shown here that raises
            // it.
            health = 0f;

            area = inarea;

            changemovetimer = new Timer();
            changemovetimer.Setup(null, 2);
            // Seeds the timer with the per-pod value from Create (0.01 to 0.06), so the six pods
            // do not all begin from the same timer value.
            changemovetimer.CurrentTimer = starttimer;

            startDir = GetDirection();
           
        }

        public static void Create(Rectangle area, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize , List<Ship> inShipList, List<ArmandaPod> inPodList, Model inBulletModel, List<Bullet> inBulletsList
            , float inRespawnhealth)
        {
            Vector3 positiontouse;
            Random random = new Random();

            Rectangle temprect = area;
            // Inflate with a negative size shrinks the spawn rectangle by inSize on every side.
            // For example, area X 0..1000 with inSize 50 gives spawn X values 50..949, since
            // Random.Next excludes its upper bound.
            temprect.Inflate((int)-inSize, (int)-inSize);

            positiontouse = new Vector3(
                random.Next(temprect.Left, temprect.Right), 100, random.Next(temprect.Top, temprect.Bottom));

            // Six pods are built, each with its own random position and a start timer value 0.01
            // higher than the last.
            new ArmandaPod(positiontouse, inHpr, inScale, inModel, inSize, inShipList,inPodList, inBulletModel, inBulletsList, inRespawnhealth, area, 0.01f);

             positiontouse = new Vector3(
                random.Next(temprect.Left, temprect.Right), 100, random.Next(temprect.Top, temprect.Bottom));

             new ArmandaPod(positiontouse, inHpr, inScale, inModel, inSize, inShipList,inPodList, inBulletModel, inBulletsList, inRespawnhealth,area, 0.02f);

             positiontouse = new Vector3(
                random.Next(temprect.Left, temprect.Right), 100, random.Next(temprect.Top, temprect.Bottom));

             new ArmandaPod(positiontouse, inHpr, inScale, inModel, inSize, inShipList,inPodList, inBulletModel, inBulletsList, inRespawnhealth,area, 0.03f);

             positiontouse = new Vector3(
                random.Next(temprect.Left, temprect.Right), 100, random.Next(temprect.Top, temprect.Bottom));

             new ArmandaPod(positiontouse, inHpr, inScale, inModel, inSize, inShipList,inPodList, inBulletModel, inBulletsList, inRespawnhealth,area, 0.04f);

             positiontouse = new Vector3(
                random.Next(temprect.Left, temprect.Right), 100, random.Next(temprect.Top, temprect.Bottom));

             new ArmandaPod(positiontouse, inHpr, inScale, inModel, inSize, inShipList,inPodList, inBulletModel, inBulletsList, inRespawnhealth,area, 0.05f);

             positiontouse = new Vector3(
                random.Next(temprect.Left, temprect.Right), 100, random.Next(temprect.Top, temprect.Bottom));

             new ArmandaPod(positiontouse, inHpr, inScale, inModel, inSize, inShipList,inPodList, inBulletModel, inBulletsList, inRespawnhealth,area, 0.06f);
        }


        public override void Update(GameTime gameTime)
        {
            if (IsAlive())
            {
                changemovetimer.Update(gameTime);
                // The move-change timer advances only while the pod is alive. On each hit, a
                // moving pod has an even chance to stop or to pick a fresh target, while a stopped
                // pod always starts moving.
                if (changemovetimer.HasCounterHit())
                {
                    Random rand = new Random();
                    if (ismoving)
                    {
                        if (rand.Next(0, 100) < 50)
                        {
                            StopMove();
                        }
                        else
                        {
                            StartMove();
                        }
                    }
                    else//pod needs to start move if it is stupid and doesnt move at all, chances are likely
                    {
                        StartMove();
                    }
                }

                // Moving and shooting are exclusive: the shoot timer advances only while the pod
                // is stopped, so a pod that keeps moving never fires.
                if (ismoving)
                {
                    if (canmove)
                    {
                        movementlogic(gameTime);
                    }
                }
                else
                {
                    shoottimer.Update(gameTime);
                    if (shoottimer.HasCounterHit())
                    {
                        Shoot(Vector3.Zero);
                    }
                }

            }

            // The base update runs even for dead pods.
            base.Update(gameTime);
        }
        protected override void Shoot(Vector3 PosOffSet)
        {
            
            if (canshoot)
            {

                // A missing model or bullet list is treated as a setup error and throws, rather
                // than silently skipping the shot.
                if (BulletModel == null)
                {
                    throw new Exception(this + "has no bullet model");
                }

                if (BulletListRef != null)
                {
                    // The spawn point is the pod's world position plus the offset rotated into the
                    // pod's facing. Update always passes zero, so balls start at the pod's centre
                    // with its hpr.
                    SingleBall.Create(translationmatrix.Translation + Vector3.Transform(PosOffSet, rotationmatrix), hpr, new Vector3(1, 1, 1), BulletModel, Game1.GameBounds, BulletListRef, 1);
                }
                else
                {

                    throw new Exception(this + "tried to shoot() but  BulletList Ref is null");
                }
            }

        }

        public void Restore()
        {
            // Brings a dead pod back. IsAlive depends on health, so this is what makes
            // Update start running the pod's logic.
            health = Respawnhealth;
        }

        private void movementlogic(GameTime gameTime)
        {
            

            // Compares the remaining distance with one frame's travel. At 1000 units per second
            // and a 1/60 s frame the step is about 16.7, so once the target is closer than that
            // the pod stops where it is instead of overshooting.
            float distance = Vector3.Distance(gotoPos, position);

            if (distance > MoveSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds)
            {
                Vector3 dir = gotoPos - position;
                dir.Normalize();
                // Facing is re-aimed at the target every frame, so forward movement always heads
                // toward it.
                SetDirection(dir);
                SimpleForwardMovement(gameTime);
            }
            else
            {
                StopMove();
            }

        }

        private void SimpleForwardMovement(GameTime gameTime)
        {     
            // Forward is local -Z, and the step scales with frame time so speed does not depend on
            // frame rate.
            LocalTranslate((new Vector3(0, 0, -MoveSpeed) * (float)gameTime.ElapsedGameTime.TotalSeconds));
        }

        private void StartMove()
        {
            ismoving = true;

            Random rand = new Random();
            // Target X and Z come from the full area, so pods can travel closer to the edges than
            // where they spawned.
            gotoPos = new Vector3(
                rand.Next(area.Left, area.Right), 100, rand.Next(area.Top, area.Bottom));
        }

        private void StopMove()
        {
            ismoving = false;
            // Restores the facing captured at construction before the pod switches to shooting.
            SetDirection(startDir);
        }
    }
}
