/*
 * Enemy drones that sweep back and forth along Z. Create places five of them in a column on one
 * side of the middle sector, and each constructor registers the drone in both the ship list and
 * the drone list. Every Update advances the oscillation first and then runs the Ship update.
 * Drones begin with zero health, and Restore is what gives them their respawn health. The
 * oscillation keeps two Z limits and a nullable direction: 0 moves toward MaxTop (decreasing Z)
 * and 1 toward MaxBot.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    class LineDrones : Ship
    {
        private float Respawnhealth;
        private float MaxTop;
        private float MaxBot;
        private int? CurrentDirection;

        public LineDrones(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, List<Ship> inShipList, List<LineDrones> inDroneList, float inRespawnhealth)
            : base(inPosition, inHpr, inScale, inModel, inSize)
        {
            inShipList.Add(this);
            inDroneList.Add(this);
            Respawnhealth = inRespawnhealth;
            // The default sweep spans 250 either side of the spawn Z and starts toward the smaller
            // Z. For a spawn Z of 1000 that is 750 to 1250.
            SetBasicUpDownOscillation(position.Z - 250, position.Z + 250, 0);
            health = 0;
        }

        public static void Create(Vector3 inScale, Model inModel, float inSize, List<Ship> inShipList, List<LineDrones> inDroneList, float inRespawnhealth, int playerno)
        {
            // Player 1's column sits 2200 left of the sector centre in X with a -90° heading. Any
            // other playerno mirrors it to +2200 with +90°. Both columns are at Y 100, spaced 1000
            // apart in Z from -2000 to +2000 around the centre.
            if (playerno == 1)
            {
                new LineDrones(new Vector3(Game1.MiddleSector.Center.X - 2200, 100, Game1.MiddleSector.Center.Y - 2000), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new LineDrones(new Vector3(Game1.MiddleSector.Center.X - 2200, 100, Game1.MiddleSector.Center.Y - 1000), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new LineDrones(new Vector3(Game1.MiddleSector.Center.X - 2200, 100, Game1.MiddleSector.Center.Y), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new LineDrones(new Vector3(Game1.MiddleSector.Center.X - 2200, 100, Game1.MiddleSector.Center.Y + 1000), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new LineDrones(new Vector3(Game1.MiddleSector.Center.X - 2200, 100, Game1.MiddleSector.Center.Y + 2000), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
            }
            else
            {
                new LineDrones(new Vector3(Game1.MiddleSector.Center.X + 2200, 100, Game1.MiddleSector.Center.Y - 2000), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new LineDrones(new Vector3(Game1.MiddleSector.Center.X + 2200, 100, Game1.MiddleSector.Center.Y - 1000), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new LineDrones(new Vector3(Game1.MiddleSector.Center.X + 2200, 100, Game1.MiddleSector.Center.Y), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new LineDrones(new Vector3(Game1.MiddleSector.Center.X + 2200, 100, Game1.MiddleSector.Center.Y + 1000), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new LineDrones(new Vector3(Game1.MiddleSector.Center.X + 2200, 100, Game1.MiddleSector.Center.Y + 2000), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
            }
        }


        public override void Update(GameTime gameTime)
        {
            Oscillation(gameTime);
            base.Update(gameTime);
        }

        public void Restore()
        {
            health = Respawnhealth;
        }

        public void SetBasicUpDownOscillation(float inMaxTop, float inMaxBot, int inDirection)
        {
            CurrentDirection = inDirection;
            MaxTop = inMaxTop;
            MaxBot = inMaxBot;
        }

        /// <summary>
        /// Builds the limits from the current Z: direction 0 gives [Z - Dist, Z] and 1 gives [Z, Z
        /// + Dist]. Any other direction leaves the old limits in place but still stores the
        /// direction, which Oscillation then ignores, so the drone stops moving.
        /// </summary>
        public void SetBasicUpDownOscillation(float Dist, int inDirection)
        {
            CurrentDirection = inDirection;
            if (inDirection == 0)
            {
                MaxTop = position.Z - Dist;
                MaxBot = position.Z;
            }
            else if (inDirection == 1)
            {
                MaxTop = position.Z;
                MaxBot = position.Z + Dist;
            }
        }

        /// <summary>
        /// Moves at 750 units per second scaled by frame time. Once a limit is reached or passed, Z
        /// is snapped onto the limit and the direction flips, so overshoot never builds up. A
        /// 500-wide sweep takes about two thirds of a second each way, and a null direction means
        /// no movement.
        /// </summary>
        private void Oscillation(GameTime gametime)
        {
            if (CurrentDirection != null)
            {
                if (CurrentDirection == 0)
                {
                    if (position.Z > MaxTop)
                        GlobalTranslate(new Vector3(0, 0, -750 * (float)gametime.ElapsedGameTime.TotalSeconds));
                    else
                    {
                        position.Z = MaxTop;
                        CurrentDirection = 1;
                    }
                }
                else if (CurrentDirection == 1)
                {
                    if (position.Z < MaxBot)
                        GlobalTranslate(new Vector3(0, 0, 750 * (float)gametime.ElapsedGameTime.TotalSeconds));
                    else
                    {
                        position.Z = MaxBot;
                        CurrentDirection = 0;
                    }
                }
            }
        }
    }
}
