/*
 * Builds the opening layout of a two-sided battlefield. Each side gets a wall of shields, front
 * and back towers, and groups of drones and pods, all made from that side's models and placed in
 * that side's own lists. Every fixed position is read from the center of LeftSector or RightSector
 * when the method runs. The right-hand layout mirrors the left by flipping the sign of each X
 * offset and each angle. One side's towers, drones and pods all receive the same NPC ship list,
 * and towers and pods also share one NPC bullet list per side. The shield and tower methods only
 * call Add and never clear a list, so the sectors, models and players must be ready first, and a
 * second call adds a second copy.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Crisis
{
    #region Border Warfare Class
    internal partial class Game2 : GameScreen
    {
        #region Spawns
        /// <summary>
        /// Builds one wall of ten shields per side. Each wall runs along Z at a fixed X, and every
        /// segment uses the same size, scale, arguments and facing as the rest of its own wall.
        /// </summary>
        private void SpawnStartShield()
        {
            // This one size vector is shared by all twenty shields. Changing it resizes the hit box of
            // every segment of both walls together.
            Vector3 shieldSize = new Vector3(50, 0, 380);

            // Player 1's wall stands 2000 along +X from LeftSector's center, at height 100. The
            // ten Z values step by 562.5 from 0, so the tenth segment lands at 9 × 562.5 = 5062.5.
            // Segments fit the wall only if they keep this spacing.
            AllPlayer1Shields.Add(new Shield
                    (new Vector3(LeftSector.Center.X + 2000, 100, 0),
                            new Vector3(MathHelper.ToRadians(-90), 0, 0),
                            Vector3.One, Player1ShieldSilverRedmodel,
                            shieldSize, 2, null, 10));

            // Each segment differs only in Z. The X, the height of 100, the -90 degree angle on
            // the first rotation component, the model and the trailing 2, null, 10 repeat on every
            // segment. Any change has to be made in all ten.
            AllPlayer1Shields.Add(new Shield
                    (new Vector3(LeftSector.Center.X + 2000, 100, 562.5f),
                            new Vector3(MathHelper.ToRadians(-90), 0, 0),
                            Vector3.One, Player1ShieldSilverRedmodel,
                            shieldSize, 2, null, 10));

            AllPlayer1Shields.Add(new Shield
                    (new Vector3(LeftSector.Center.X + 2000, 100, 1125),
                            new Vector3(MathHelper.ToRadians(-90), 0, 0),
                            Vector3.One, Player1ShieldSilverRedmodel,
                            shieldSize, 2, null, 10));

            AllPlayer1Shields.Add(new Shield
                    (new Vector3(LeftSector.Center.X + 2000, 100, 1687.5f),
                            new Vector3(MathHelper.ToRadians(-90), 0, 0),
                            Vector3.One, Player1ShieldSilverRedmodel,
                            shieldSize, 2, null, 10));

            AllPlayer1Shields.Add(new Shield
                    (new Vector3(LeftSector.Center.X + 2000, 100, 2250),
                            new Vector3(MathHelper.ToRadians(-90), 0, 0),
                            Vector3.One, Player1ShieldSilverRedmodel,
                            shieldSize, 2, null, 10));

            AllPlayer1Shields.Add(new Shield
                    (new Vector3(LeftSector.Center.X + 2000, 100, 2812.5f),
                            new Vector3(MathHelper.ToRadians(-90), 0, 0),
                            Vector3.One, Player1ShieldSilverRedmodel,
                            shieldSize, 2, null, 10));

            AllPlayer1Shields.Add(new Shield
                    (new Vector3(LeftSector.Center.X + 2000, 100, 3375),
                            new Vector3(MathHelper.ToRadians(-90), 0, 0),
                            Vector3.One, Player1ShieldSilverRedmodel,
                            shieldSize, 2, null, 10));

            AllPlayer1Shields.Add(new Shield
                    (new Vector3(LeftSector.Center.X + 2000, 100, 3937.5f),
                            new Vector3(MathHelper.ToRadians(-90), 0, 0),
                            Vector3.One, Player1ShieldSilverRedmodel,
                            shieldSize, 2, null, 10));

            AllPlayer1Shields.Add(new Shield
                    (new Vector3(LeftSector.Center.X + 2000, 100, 4500),
                            new Vector3(MathHelper.ToRadians(-90), 0, 0),
                            Vector3.One, Player1ShieldSilverRedmodel,
                            shieldSize, 2, null, 10));

            // This is the far end of player 1's wall. Its Z of 5062.5 lies past the largest tower
            // Z of 4250, so the wall covers the full span where towers are placed.
            AllPlayer1Shields.Add(new Shield
                    (new Vector3(LeftSector.Center.X + 2000, 100, 5062.5f),
                            new Vector3(MathHelper.ToRadians(-90), 0, 0),
                            Vector3.One, Player1ShieldSilverRedmodel,
                            shieldSize, 2, null, 10));


            // Player 2's wall mirrors player 1's. It stands 2000 along -X from RightSector's
            // center and its angle is +90 instead of -90. Z uses the same 562.5 steps, so every
            // player 2 segment has a player 1 partner at the same Z.
            AllPlayer2Shields.Add(new Shield
                    (new Vector3(RightSector.Center.X - 2000, 100, 0),
                            new Vector3(MathHelper.ToRadians(90), 0, 0), 
                            Vector3.One, Player2ShieldSilverBluemodel, 
                            shieldSize, 2, null, 10));

            AllPlayer2Shields.Add(new Shield
                    (new Vector3(RightSector.Center.X - 2000, 100, 562.5f),
                            new Vector3(MathHelper.ToRadians(90), 0, 0), 
                            Vector3.One, Player2ShieldSilverBluemodel, 
                            shieldSize, 2, null, 10));

            AllPlayer2Shields.Add(new Shield
                    (new Vector3(RightSector.Center.X - 2000, 100, 1125),
                            new Vector3(MathHelper.ToRadians(90), 0, 0), 
                            Vector3.One, Player2ShieldSilverBluemodel, 
                            shieldSize, 2, null, 10));

            AllPlayer2Shields.Add(new Shield
                    (new Vector3(RightSector.Center.X - 2000, 100, 1687.5f),
                            new Vector3(MathHelper.ToRadians(90), 0, 0), 
                            Vector3.One, Player2ShieldSilverBluemodel, 
                            shieldSize, 2, null, 10));

            AllPlayer2Shields.Add(new Shield
                    (new Vector3(RightSector.Center.X - 2000, 100, 2250),
                            new Vector3(MathHelper.ToRadians(90), 0, 0), 
                            Vector3.One, Player2ShieldSilverBluemodel, 
                            shieldSize, 2, null, 10));

            AllPlayer2Shields.Add(new Shield
                    (new Vector3(RightSector.Center.X - 2000, 100, 2812.5f),
                            new Vector3(MathHelper.ToRadians(90), 0, 0), 
                            Vector3.One, Player2ShieldSilverBluemodel, 
                            shieldSize, 2, null, 10));

            AllPlayer2Shields.Add(new Shield
                    (new Vector3(RightSector.Center.X - 2000, 100, 3375),
                            new Vector3(MathHelper.ToRadians(90), 0, 0), 
                            Vector3.One, Player2ShieldSilverBluemodel, 
                            shieldSize, 2, null, 10));

            AllPlayer2Shields.Add(new Shield
                    (new Vector3(RightSector.Center.X - 2000, 100, 3937.5f),
                            new Vector3(MathHelper.ToRadians(90), 0, 0), 
                            Vector3.One, Player2ShieldSilverBluemodel, 
                            shieldSize, 2, null, 10));

            AllPlayer2Shields.Add(new Shield
                    (new Vector3(RightSector.Center.X - 2000, 100, 4500),
                            new Vector3(MathHelper.ToRadians(90), 0, 0), 
                            Vector3.One, Player2ShieldSilverBluemodel, 
                            shieldSize, 2, null, 10));

            AllPlayer2Shields.Add(new Shield
                    (new Vector3(RightSector.Center.X - 2000, 100, 5062.5f),
                            new Vector3(MathHelper.ToRadians(90), 0, 0), 
                            Vector3.One, Player2ShieldSilverBluemodel, 
                            shieldSize, 2, null, 10));
        }
        /// <summary>
        /// Spawns both sides' front drones through FrontDrones.Create. Each call passes that side's
        /// model, its shared NPC ship list and its own front drone list. The side is given here as
        /// the integer 1 or 2, while the circle and triangle drones receive the player object
        /// instead.
        /// </summary>
        private void SpawnStartFrontDrone()
        {
            FrontDrones.Create(Vector3.One,Player1FrontDronesModel,200,
                    AllPlayer1NPCShips, Player1FrontDrones, 6,1);

            FrontDrones.Create(Vector3.One,Player2FrontDronesModel,200,
                    AllPlayer2NPCShips, Player2FrontDrones, 6,2);
        }
        /// <summary>
        /// This follows the front drone pattern except for the last two arguments: 8 in place of 6,
        /// and the player instance itself. So player1 and player2 must already be assigned before
        /// this runs.
        /// </summary>
        private void SpawnStartCircleDrone()
        {
            CircleDrones.Create(Vector3.One, Player1CircleDronesModel, 200,
                AllPlayer1NPCShips, Player1CircleDrone, 8, player1);
            CircleDrones.Create(Vector3.One, Player2CircleDronesModel, 200,
                AllPlayer2NPCShips, Player2CircleDrone, 8, player2);
        }
        /// <summary>
        /// Matches the circle drone call, with the triangle models and the Player1TriangleDrone and
        /// Player2TriangleDrone lists. These drones still receive the same per-side NPC ship list
        /// as every other spawn here.
        /// </summary>
        private void SpawnStartTriangleDrone()
        {
            TriangleDrones.Create(Vector3.One, Player1TriangleDronesModel, 200,
                   AllPlayer1NPCShips, Player1TriangleDrone, 8, player1);
            TriangleDrones.Create(Vector3.One, Player2TriangleDronesModel, 200,
                    AllPlayer2NPCShips, Player2TriangleDrone, 8, player2);
        }
        /// <summary>
        /// Places four towers per side in two pairs, one near each end of the Z range. Z values 250
        /// and 4250 add up to 4500, as do 500 and 4000. Each pair therefore mirrors the other about
        /// Z = 2250, the middle of the tower span.
        /// </summary>
        private void SpawnStartFrontTowers()
        {
            // -125 and -55 are the wall's -90 facing turned 35 degrees either way. The low-Z pair
            // uses -125 and the high-Z pair uses -55, so the two ends of the formation are angled
            // symmetrically.
            AllPlayer1FrontTowers.Add(new Tower(new Vector3(LeftSector.Center.X + 
                 1750, 100, 250), new Vector3(MathHelper.ToRadians(-125), 0, 0),
                    Vector3.One, Player1TowerRedmodel, 200,AllPlayer1NPCShips, 
                    Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));

            // In each pair the tower nearer the end of the Z range sits 1750 out, and the inner
            // one sits 1500 out. That keeps both towers of a pair short of the shield wall at
            // +2000.
            AllPlayer1FrontTowers.Add(new Tower(new Vector3(LeftSector.Center.X + 
                1500, 100, 500), new Vector3(MathHelper.ToRadians(-125), 0, 0),
                    Vector3.One, Player1TowerRedmodel, 200,AllPlayer1NPCShips, 
                    Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));

            // The high-Z pair reuses the low-Z X offsets in reverse order. The 1500 tower at Z
            // 4000 mirrors the one at Z 500, and the 1750 tower at Z 4250 mirrors the one at Z
            // 250.
            AllPlayer1FrontTowers.Add(new Tower(new Vector3(LeftSector.Center.X +                                                1500, 100, 4000), new Vector3(MathHelper.ToRadians(-55),                                                0, 0),
                    Vector3.One, Player1TowerRedmodel, 200,AllPlayer1NPCShips, 
                    Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));

            AllPlayer1FrontTowers.Add(new Tower(new Vector3(LeftSector.Center.X +                                                1750, 100, 4250), new Vector3(MathHelper.ToRadians(-55),                                                0, 0),
                    Vector3.One, Player1TowerRedmodel, 200,AllPlayer1NPCShips, 
                    Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));




            // Player 2's front towers subtract the same 1750 and 1500 offsets from RightSector's
            // center. Their angles are +125 and +55, centred on player 2's +90 facing, so the
            // whole group mirrors player 1's.
            AllPlayer2FrontTowers.Add(new Tower(new Vector3(RightSector.Center.X -                                                1750, 100, 250), new Vector3(MathHelper.ToRadians(125),                                                0, 0),
                    Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, 
                    Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));

            AllPlayer2FrontTowers.Add(new Tower(new Vector3(RightSector.Center.X -                                                1500, 100, 500), new Vector3(MathHelper.ToRadians(125),                                                0, 0),
                    Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, 
                    Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));

            AllPlayer2FrontTowers.Add(new Tower(new Vector3(RightSector.Center.X -                                                1500, 100, 4000), new Vector3(MathHelper.ToRadians(55),                                                0, 0),
                    Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, 
                    Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));

            // Every front tower passes 200, its side's NPC ship list, its bullet model, its side's
            // NPC bullet list and 10. Towers are stored in the front tower list only, but they
            // write into the same pooled ship and bullet lists as the other spawns on their side.
            AllPlayer2FrontTowers.Add(new Tower(new Vector3(RightSector.Center.X -                                                1750, 100, 4250), new Vector3(MathHelper.ToRadians(55),                                                0, 0),
                    Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, 
                    Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));
        }
        /// <summary>
        /// Rear pods are placed from each player's current Position and the rotation returned by
        /// GetHpr(), not from the sector centers. Where they end up therefore depends on where the
        /// players stand when this is called.
        /// </summary>
        private void SpawnRearPods()
        {
            // Both sides pass MobBullet1model as the pod bullet model, unlike the towers, which
            // use a coloured bullet model per side. Bullets still go into each side's own NPC
            // bullet list.
            RearPod.Create(player1.Position, player1.GetHpr(), Vector3.One,
                Player1BackPodModel, 200, AllPlayer1NPCShips, Player1RearPods,
                    MobBullet1model, AllPlayer1NPCBullets, 4, player1);

            // Player 2's pods take player2's position and rotation and use the blue back pod
            // model. Otherwise the arguments match player 1's, including the 4 and the player
            // instance at the end.
            RearPod.Create(player2.Position, player2.GetHpr(), Vector3.One,
                Player2BackPodModel, 200, AllPlayer2NPCShips, Player2RearPods, 
                    MobBullet1model, AllPlayer2NPCBullets, 4, player2);
        }
        /// <summary>
        /// Back towers reuse the front towers' Z values of 250, 500, 4000 and 4250. They sit 1500
        /// from the sector center on the side opposite the shields and front towers: left is -1500
        /// here against + for the front.
        /// </summary>
        private void SpawnStartBackTowers()
        {
            // Every back tower faces straight along -90, the same angle as player 1's shields,
            // instead of splaying by 35 degrees like the front towers. All four share one X offset
            // rather than alternating between 1750 and 1500.
            AllPlayer1BackTowers.Add(new Tower(new Vector3(LeftSector.Center.X -                                                1500, 100, 250), new Vector3(MathHelper.ToRadians(-90),                                                0, 0),
                    Vector3.One, Player1TowerRedmodel, 200,AllPlayer1NPCShips, 
                    Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));

            AllPlayer1BackTowers.Add(new Tower(new Vector3(LeftSector.Center.X -                                                1500, 100, 500), new Vector3(MathHelper.ToRadians(-90),                                                0, 0),
                    Vector3.One, Player1TowerRedmodel, 200,AllPlayer1NPCShips, 
                    Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));

            AllPlayer1BackTowers.Add(new Tower(new Vector3(LeftSector.Center.X -                                                1500, 100, 4000), new Vector3(MathHelper.ToRadians(-90),                                                0, 0),
                    Vector3.One, Player1TowerRedmodel, 200,AllPlayer1NPCShips, 
                    Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));

            // Back towers go into AllPlayer1BackTowers, a separate list from the front towers.
            // They still pass the same AllPlayer1NPCShips and AllPlayer1NPCBullets lists, so both
            // tower groups feed one pool per side.
            AllPlayer1BackTowers.Add(new Tower(new Vector3(LeftSector.Center.X -                                                1500, 100, 4250), new Vector3(MathHelper.ToRadians(-90),                                                0, 0),
                    Vector3.One, Player1TowerRedmodel, 200,AllPlayer1NPCShips, 
                    Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));




            // Player 2's back towers add 1500 to RightSector's center, which is the mirror of
            // player 1's -1500. They all face +90, matching player 2's shield wall.
            AllPlayer2BackTowers.Add(new Tower(new Vector3(RightSector.Center.X +                                                1500, 100, 250), new Vector3(MathHelper.ToRadians(90),                                                0, 0),
                    Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, 
                    Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));

            AllPlayer2BackTowers.Add(new Tower(new Vector3(RightSector.Center.X +                                                1500, 100, 500), new Vector3(MathHelper.ToRadians(90),                                                0, 0),
                    Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, 
                    Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));

            AllPlayer2BackTowers.Add(new Tower(new Vector3(RightSector.Center.X +                                                1500, 100, 4000), new Vector3(MathHelper.ToRadians(90),                                                0, 0),
                    Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, 
                    Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));

            // The last player 2 back tower completes the pair at Z 4000 and 4250, which mirrors
            // the Z 250 and 500 pair about Z = 2250.
            AllPlayer2BackTowers.Add(new Tower(new Vector3(RightSector.Center.X +                                                1500, 100, 4250), new Vector3(MathHelper.ToRadians(90),                                                0, 0),
                    Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, 
                    Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));
        }
        private void SpawnStartSideDrone()
        {
        }
        private void SpawnStartLineDrone()
        {
        }
        private void SpawnArmandaPods()
        {
        }
        #endregion
    }
    #endregion
}
