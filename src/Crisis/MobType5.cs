/*
 * Runs an enemy that jumps to a random point around the middle sector about every two seconds and
 * kills itself after enough jumps. Create places one instance at the sector center, and the
 * constructor registers it in the mob list, fixes its health at 70 and sets up its bullet data and
 * health bar. Once it is dead, Update raises the static destroyMob flag, which every instance
 * shares and which stays set until resetMob5 clears it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace Crisis
{
    /// <summary>
    /// its a turret for middle sector that jumps between different positions
    /// </summary>
    class MobType5:Mob
    {
        Vector3 startLerpPos;
        Vector3 endLerpPos;
        int currentLerpStep;
        float currentLerptime;
        float endLerptime;
        public static bool destroyMob;

        Random rand1 = new Random();
        Random rand2 = new Random();

        /// <summary>
        /// Starting above the 2-second threshold makes the first Update jump at once.
        /// </summary>
        float timer = 200f;
        private MobType5(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize,
            float inhealth, List<Mob> inMobList, List<Bullet> inMobBullets, Model inBulletModel, int? inStep, PlayerShip inplayer1ref, PlayerShip inplayer2ref)
            : base(inPosition, inHpr, inScale, inModel, inSize, inplayer1ref, inplayer2ref)
        {
            inMobList.Add(this);
            health = 70f;
            // Kept so the health bar shows a fraction: 35 health gives 35 / 70 = 0.5.
            MaxHealth = health;
            canshoot = true;
            BulletListRef = inMobBullets;
            BulletModel = inBulletModel;
            shoottimer = new Timer();
            shoottimer.Setup(null, 1f);
            inStepStore = inStep;
            hpbar = new HP(translationmatrix.Translation);

        }

        private Vector3 MobDirection;
        Vector3 target;
        private Vector3[] wayPoints;
        private Vector3 endingPoint;
        private int currentWayPoints;
        private int? inStepStore;

        float tilt;
        float x, z;
        float counter = 0;
        
        private float MaxHealth;
        private HP hpbar;

        public override void Update(GameTime gameTime)
        {
            // The bar is hidden from the first Update after the mob dies.
            hpbar.isactive = IsAlive();
            if (IsAlive())
            {
                hpbar.Set(translationmatrix.Translation,health/MaxHealth);
                //is using internal timer
                timer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (timer > 2)
                {
                    // Random.Next excludes its upper bound, so offsets run from -750 to 749 on X
                    // and from -2400 to 2399 on Z around the sector center, whose X and Y map onto
                    // world X and Z at height 100.
                    x = rand1.Next(-750, 750);
                    z = rand1.Next(-2400, 2400);
                    position = new Vector3(Game1.MiddleSector.Center.X + x, 100, Game1.MiddleSector.Center.Y + z);
                    counter++;
                    timer = 0;

                }
                // The counter passes 120 on the 121st jump, which comes roughly four minutes after
                // spawning with about two seconds between jumps.
                if (counter > 120)//after 120 times
                {
                    KILL(); //so mob dies
                    
                }

            }
            else
            {
                // Runs on the first Update after death, whether the death came from the jump limit
                // or from damage.
                destroyMob = true;
                isActive = false;
            }


            base.Update(gameTime);
        }

        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize,
      float inHealth, List<Mob> inMobList, List<Bullet> inMobBullets, Model inBulletModel, PlayerShip inplayer1ref, PlayerShip inplayer2ref)
        {
            Vector3 MobPos1 = new Vector3(Game1.MiddleSector.Center.X, 100, Game1.MiddleSector.Center.Y);

            new MobType5(MobPos1, inHpr, inScale, inModel, inSize, inHealth, inMobList, inMobBullets, inBulletModel, 1, inplayer1ref, inplayer2ref);
        }

        private void MoveMob(GameTime gameTime)
        {
            LocalTranslate(new Vector3(0, 0, -1500) * (float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        protected void Shoot(Vector3 PosOffSet)
        {
            if (BulletModel == null)
            { return; }
            if (BulletListRef == null)
            { return; }
        }

        public static void resetMob5()
        {
            destroyMob = false;
        }

    }
}
