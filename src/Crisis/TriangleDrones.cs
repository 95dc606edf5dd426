/*
 * Spawns a five-drone escort that follows a player's ship. Each drone adds itself to both the ship
 * list and the drone list, starts at the player's position facing the player's direction, and
 * keeps a fixed local offset. Every Update snaps the drone's position back to the player before
 * base.Update runs. Drones start with zero health and only gain health when Restore sets it to the
 * respawn value.
 */
using System.Collections.Generic;
using XnaUtils;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    class TriangleDrones : Ship
    {
        /// <summary>
        /// The health that Restore gives back; the constructor does not apply it.
        /// </summary>
        float Respawnhealth;
        PlayerShip playerref;

        float Theta = 2.0943952f;
        float Speed = 1.0f;
        float Distance = 750.0f;

        public TriangleDrones(Vector3 inScale, Model inModel, float inSize, List<Ship> inShipList, List<TriangleDrones> inDroneList, float inRespawnhealth, PlayerShip player)
            :base(Vector3.Zero, Vector3.Zero, inScale, inModel, inSize)
        {
            inShipList.Add(this);
            inDroneList.Add(this);
            Respawnhealth = inRespawnhealth;
            health = 0;//So they don't hit you on the first frame

            playerref = player;
            position = playerref.TranslationMatrix.Translation;
            SetDirection(playerref.GetDirection());
        }

        public static void Create(Vector3 inScale, Model inModel, float inSize, 
            List<Ship> inShipList, List<TriangleDrones> inDroneList, float inRespawnhealth, PlayerShip player)
        {
            TriangleDrones newdrone = new TriangleDrones(inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, player);
            // The offsets form a triangle pointing along -Z: two drones at X ±400, two at X ±200
            // with Z -400, and one at Z -800.
            newdrone.LocalPosOffSet = new Vector3(400, 0, 0);

            newdrone = new TriangleDrones(inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, player);
            newdrone.LocalPosOffSet = new Vector3(-400, 0, 0);

            newdrone = new TriangleDrones(inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, player);
            newdrone.LocalPosOffSet = new Vector3(200, 0, -400);

            newdrone = new TriangleDrones(inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, player);
            newdrone.LocalPosOffSet = new Vector3(-200, 0, -400);

            newdrone = new TriangleDrones(inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, player);
            newdrone.LocalPosOffSet = new Vector3(0, 0, -800);
        }

        public override void Update(GameTime gameTime)
        {
            // Read again every frame so the drones move with the player instead of staying where
            // they spawned.
            position = playerref.TranslationMatrix.Translation;

            base.Update(gameTime);
        }

        public void Restore()
        {
            // Restores the stored respawn value, whatever health the drone had before.
            health = Respawnhealth;
        }
    }
}
