/*
 * Builds a ring of five drones that circle a player ship at a fixed radius, with each drone's
 * direction set away from the player. Create spawns all five at evenly spaced angles, each
 * constructor registers its drone in the shared ship and drone lists, and Update moves every drone
 * along the circle around the player's current position each frame. Drones begin with zero health,
 * so they stay dead until Restore gives them their respawn health.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Crisis
{
    class CircleDrones: Ship
    {
        float Speed = 1f;
        float Distance = 750f;
        private float Respawnhealth;
        private float StartTheta;
        private PlayerShip playerref;
        private float CurrentTheta;
        private Vector3 DirectionalVector;
        /// <summary>
        /// The drone adds itself to both lists, so callers need not keep the new object. The
        /// starting position uses the same circle formula as Update: at theta 90 degrees the drone
        /// sits 750 units along +X from the player, and negating the vector toward the player turns
        /// it outward.
        /// </summary>
        public CircleDrones(Vector3 inScale, Model inModel, float inSize, List<Ship> inShipList, List<CircleDrones> inDroneList, float inRespawnhealth, float inStartTheta,PlayerShip player)
            :base(Vector3.Zero, Vector3.Zero, inScale, inModel, inSize)
        {
            inShipList.Add(this);
            inDroneList.Add(this);

            Respawnhealth = inRespawnhealth;
            StartTheta = inStartTheta;
            CurrentTheta = StartTheta;
            health = 0;
            playerref = player;
            position = playerref.TranslationMatrix.Translation + new Vector3((float)Math.Sin(CurrentTheta)*Distance,0, (float)Math.Cos(CurrentTheta)*Distance);
            DirectionalVector = playerref.TranslationMatrix.Translation - position;
            DirectionalVector.Normalize();
            SetDirection(-DirectionalVector);
           
        }

        public static void Create(Vector3 inScale, Model inModel, float inSize, List<Ship> inShipList, List<CircleDrones>inDroneList, float inRespawnhealth,PlayerShip player)
        {
            // 360 / 5 is integer division and gives exactly 72 degrees, so the five drones start
            // at 72, 144, 216, 288 and 360 degrees.
            float StartOrientation = MathHelper.ToRadians(360 / 5);

            new CircleDrones(inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, StartOrientation,player);
            new CircleDrones(inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, StartOrientation * 2,player);
            new CircleDrones(inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, StartOrientation * 3,player);
            new CircleDrones(inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, StartOrientation * 4,player);
            new CircleDrones(inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth,StartOrientation*5,player);
        }

        //follow around player 
        public override void Update(GameTime gameTime)
        {
            position = playerref.TranslationMatrix.Translation + new Vector3((float)Math.Sin(CurrentTheta) * Distance, 0, (float)Math.Cos(CurrentTheta) * Distance);
            // At 180 degrees per second times Speed 1, each drone completes a full orbit in two
            // seconds; the position above uses the angle from before this advance.
            CurrentTheta += MathHelper.ToRadians((180 * (float)gameTime.ElapsedGameTime.TotalSeconds) * Speed);
            if (CurrentTheta > Math.PI * 2)
            {
                // Subtracting a full turn keeps the overshoot, so the drones stay evenly spaced.
                CurrentTheta -= MathHelper.TwoPi;
            }
            DirectionalVector = playerref.TranslationMatrix.Translation - position;
            DirectionalVector.Normalize();
            SetDirection(-DirectionalVector);
            base.Update(gameTime);
        }

        public void Restore()
        {
            health = Respawnhealth;
        }
    }
}
