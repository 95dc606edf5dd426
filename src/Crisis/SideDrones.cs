/*
 * Defines an escort drone that rides beside the player ship. Create builds six drones, each
 * registering itself in the shared ship and drone lists and holding a fixed slot offset. Each
 * Update re-anchors the drone on the player's current translation, and a drone has zero health
 * until Restore gives it the stored respawn value.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Crisis
{
    internal class SideDrones : Ship
    {
        #region variables

        float Respawnhealth;

        PlayerShip playerref;

        #endregion

        #region Constructors

        public SideDrones(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, List<Ship> inShipList, List<SideDrones> inDroneList,float inRespawnhealth, PlayerShip player)
            : base(inPosition, inHpr, inScale, inModel, inSize)
        {
            // Each drone adds itself to both lists, and Create relies on this because it keeps no
            // reference to the drones it builds.
            inShipList.Add(this);
            inDroneList.Add(this);
            Respawnhealth = inRespawnhealth;
            playerref = player;

            // A new drone starts at zero health and stays there until Restore is called.
            health = 0;
        }

        public static void Create(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Model inModel, float inSize, List<Ship> inShipList, List<SideDrones> inDroneList, float inRespawnhealth, PlayerShip player)
        {
            SideDrones drone = new SideDrones(inPosition, inHpr, inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, player);
            // The slots form two columns of three, at x of -800 and 800, each with z of -400, 0
            // and 400.
            drone.LocalPosOffSet = new Vector3(-800, 0, -400);

            drone = new SideDrones(inPosition, inHpr, inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, player);
            drone.LocalPosOffSet = new Vector3(-800, 0, 0);

            drone = new SideDrones(inPosition, inHpr, inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, player);
            drone.LocalPosOffSet = new Vector3(-800, 0, 400);

            drone = new SideDrones(inPosition, inHpr, inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, player);
            drone.LocalPosOffSet = new Vector3(800, 0, -400);

            drone = new SideDrones(inPosition, inHpr, inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, player);
            drone.LocalPosOffSet = new Vector3(800, 0, 0);

            drone = new SideDrones(inPosition, inHpr, inScale, inModel, inSize, inShipList, inDroneList, inRespawnhealth, player);
            drone.LocalPosOffSet = new Vector3(800, 0, 400);
        }

        #endregion


        public override void Update(GameTime gameTime)
        {
            // Copies the player's translation into the position before the base update, which
            // applies LocalPosOffSet to place the drone in its slot.
            position = playerref.TranslationMatrix.Translation;
            base.Update(gameTime);
        }

        public void Restore()
        {
            // Sets health to the respawn value rather than adding to it, so repeated calls give
            // the same result.
            health = Respawnhealth;
        }

    }
}
