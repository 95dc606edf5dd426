/*
 * Spawns and respawns a fixed formation of drone ships for one side of the middle sector. As each
 * drone is constructed, it adds itself to the shared ship list and to the drone list, so callers
 * reach it through those lists rather than through a return value. Drones begin with zero health
 * and get their respawn health only when Restore is called, so whoever walks the drone list
 * decides when they come back.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
namespace Crisis
{
    /// <summary>
    /// A Ship that remembers the health it should return with; its current health lives in the
    /// inherited health field.
    /// </summary>
    class FrontDrones : Ship
    {
        /// <summary>
        /// Value written into health by Restore; set once by the constructor and never changed
        /// afterwards in this class.
        /// </summary>
        float Respawnhealth;


        /// <summary>
        /// Both list arguments must be non-null, since the new drone adds itself to each before the
        /// constructor returns.
        /// </summary>
        public FrontDrones(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, List<Ship> inShipList, List<FrontDrones> inDroneList, float inRespawnhealth)
            :
            base(inPosition, inHpr, inScale, inModel, inSize)
        {
            inShipList.Add(this);
            inDroneList.Add(this);
            Respawnhealth = inRespawnhealth;
            // Zeroing health after base construction leaves the drone without health until Restore
            // runs, whatever the base constructor set.
            health = 0f;
        }

        /// <summary>
        /// Builds ten drones in two columns of five for playerno 1 or 2, and none for any other
        /// value; all share scale, model, size and respawn health.
        /// </summary>
        public static void Create(Vector3 inScale, Model inModel, float inSize, List<Ship> inShipList, List<FrontDrones> inDroneList, float inRespawnhealth, int playerno)
        {
            // Player 1 sits on the negative X side of the middle sector's center. The center's Y
            // maps to world Z, height is fixed at 100, and the -90 degree heading goes in radians
            // as the first Hpr component. With the center at (0, 0), the front column is at X =
            // -1300 with Z at -800, -400, 0, 400 and 800.
            if (playerno == 1)
            {
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X - 1300, 100, Game1.MiddleSector.Center.Y - 800), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X - 1300, 100, Game1.MiddleSector.Center.Y - 400), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X - 1300, 100, Game1.MiddleSector.Center.Y), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X - 1300, 100, Game1.MiddleSector.Center.Y + 400), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X - 1300, 100, Game1.MiddleSector.Center.Y + 800), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);

                // Second column, 400 units further out at an X offset of -1700, with the same five
                // Z offsets.
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X - 1700, 100, Game1.MiddleSector.Center.Y - 800), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X - 1700, 100, Game1.MiddleSector.Center.Y - 400), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X - 1700, 100, Game1.MiddleSector.Center.Y), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X - 1700, 100, Game1.MiddleSector.Center.Y + 400), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X - 1700, 100, Game1.MiddleSector.Center.Y + 800), new Vector3(MathHelper.ToRadians(-90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
            }
            else if (playerno == 2)
            {
                // Player 2 mirrors player 1 across the center: X offsets of +1300 and +1700, the
                // same Z offsets, and the opposite heading of +90 degrees.
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X + 1300, 100, Game1.MiddleSector.Center.Y - 800), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X + 1300, 100, Game1.MiddleSector.Center.Y - 400), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X + 1300, 100, Game1.MiddleSector.Center.Y), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X + 1300, 100, Game1.MiddleSector.Center.Y + 400), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X + 1300, 100, Game1.MiddleSector.Center.Y + 800), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);

                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X + 1700, 100, Game1.MiddleSector.Center.Y - 800), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X + 1700, 100, Game1.MiddleSector.Center.Y - 400), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X + 1700, 100, Game1.MiddleSector.Center.Y), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X + 1700, 100, Game1.MiddleSector.Center.Y + 400), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
                new FrontDrones(new Vector3(Game1.MiddleSector.Center.X + 1700, 100, Game1.MiddleSector.Center.Y + 800), new Vector3(MathHelper.ToRadians(90), 0, 0), inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth);
            }

        }

        /// <summary>
        /// Refills health to the stored respawn value and leaves the position unchanged.
        /// </summary>
        public void Restore()
        {
            health = Respawnhealth;
        }
    }
}
