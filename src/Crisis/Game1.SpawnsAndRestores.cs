/*
 * Builds each side's starting defences, spawns waves of shared mobs on a timer, and sells restores
 * of those defences from the player menu. The spawn methods fill per-player lists such as shields,
 * towers, drones and rear pods. Player 2's positions mirror player 1's across X around RightSector
 * instead of LeftSector, with the sign of the first rotation angle flipped. UpdateMobSpawner takes
 * the frame's GameTime, advances MobSpawnTimer and, when it fires, turns both players' crisis
 * values into one level that picks the mob types to create. Each BuyRestore method scans one
 * per-player list, charges once, and restores the whole group only if a member is down and the
 * player can pay.
 */
#region Using Statements
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using DPSF;

#endregion

namespace Crisis
{
    internal partial class Game1 : GameScreen
    {
        #region Spawns
        /// <summary>
        /// Lays out a wall of 11 shields per player along Z, at multipliers 0 to 10 of a step of
        /// 135 * 5 * 0.75 = 506.25 units, so the wall runs from Z = 0 to Z = 5062.5 at height 100.
        /// Player 1's wall stands 2000 units to +X of LeftSector's centre, rotated -90 degrees.
        /// Player 2's stands 2000 units to -X of RightSector's centre, rotated +90.
        /// </summary>
        private void SpawnStartShield()
        {
            // Every shield receives the same hit-box size, (50, 0, 380).
            Vector3 shieldSize = new Vector3(50, 0, 380);
            // The first shield sits at Z = 0 and each following line adds one more 506.25 step, so
            // index i in AllPlayer1Shields is the shield at Z = i * 506.25.
            AllPlayer1Shields.Add(new Shield(new Vector3(LeftSector.Center.X +2000, 100, 0), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1ShieldSilverRedmodel, shieldSize, 2));
			AllPlayer1Shields.Add(new Shield(new Vector3(LeftSector.Center.X +2000, 100, 135 * 5 * 0.75f), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1ShieldSilverRedmodel, shieldSize, 2));
			AllPlayer1Shields.Add(new Shield(new Vector3(LeftSector.Center.X +2000, 100, 135 * 5 * 2 * 0.75f), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1ShieldSilverRedmodel, shieldSize, 2));
			AllPlayer1Shields.Add(new Shield(new Vector3(LeftSector.Center.X +2000, 100, 135 * 5 * 3 * 0.75f), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1ShieldSilverRedmodel, shieldSize, 2));
			AllPlayer1Shields.Add(new Shield(new Vector3(LeftSector.Center.X +2000, 100, 135 * 5 * 4 * 0.75f), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1ShieldSilverRedmodel, shieldSize, 2));
			AllPlayer1Shields.Add(new Shield(new Vector3(LeftSector.Center.X +2000, 100, 135 * 5 * 5 * 0.75f), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1ShieldSilverRedmodel, shieldSize, 2));
			AllPlayer1Shields.Add(new Shield(new Vector3(LeftSector.Center.X +2000, 100, 135 * 5 * 6* 0.75f), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1ShieldSilverRedmodel, shieldSize, 2));
			AllPlayer1Shields.Add(new Shield(new Vector3(LeftSector.Center.X +2000, 100, 135 * 5 * 7 * 0.75f), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1ShieldSilverRedmodel, shieldSize, 2));
			AllPlayer1Shields.Add(new Shield(new Vector3(LeftSector.Center.X +2000, 100, 135 * 5 * 8 * 0.75f), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1ShieldSilverRedmodel, shieldSize, 2));
			AllPlayer1Shields.Add(new Shield(new Vector3(LeftSector.Center.X +2000, 100, 135 * 5 * 9 * 0.75f), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1ShieldSilverRedmodel, shieldSize, 2));
			// The tenth step, 135 * 5 * 10 * 0.75 = 5062.5, is the far end of the wall. A longer
			// wall needs another line with the next multiplier, in both lists, to keep the two
			// sides matched.
			AllPlayer1Shields.Add(new Shield(new Vector3(LeftSector.Center.X +2000, 100, 135 * 5 * 10 * 0.75f), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1ShieldSilverRedmodel, shieldSize, 2));
			
			// Each player 2 shield pairs with the player 1 shield at the same Z and height. Only
			// the X base, RightSector minus 2000 instead of LeftSector plus 2000, the rotation
			// sign and the model differ.
			AllPlayer2Shields.Add(new Shield(new Vector3(RightSector.Center.X - 2000, 100, 0), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2ShieldSilverBluemodel, shieldSize, 2));
			AllPlayer2Shields.Add(new Shield(new Vector3(RightSector.Center.X - 2000, 100, 135 * 5 * 0.75f), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2ShieldSilverBluemodel, shieldSize, 2));
			AllPlayer2Shields.Add(new Shield(new Vector3(RightSector.Center.X - 2000, 100, 135 * 5 * 2 * 0.75f), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2ShieldSilverBluemodel, shieldSize, 2));
			AllPlayer2Shields.Add(new Shield(new Vector3(RightSector.Center.X - 2000, 100, 135 * 5 * 3 * 0.75f), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2ShieldSilverBluemodel, shieldSize, 2));
			AllPlayer2Shields.Add(new Shield(new Vector3(RightSector.Center.X - 2000, 100, 135 * 5 * 4 * 0.75f), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2ShieldSilverBluemodel, shieldSize, 2));
			AllPlayer2Shields.Add(new Shield(new Vector3(RightSector.Center.X - 2000, 100, 135 * 5 * 5 * 0.75f), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2ShieldSilverBluemodel, shieldSize, 2));
			AllPlayer2Shields.Add(new Shield(new Vector3(RightSector.Center.X - 2000, 100, 135 * 5 * 6 * 0.75f), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2ShieldSilverBluemodel, shieldSize, 2));
			AllPlayer2Shields.Add(new Shield(new Vector3(RightSector.Center.X - 2000, 100, 135 * 5 * 7 * 0.75f), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2ShieldSilverBluemodel, shieldSize, 2));
			AllPlayer2Shields.Add(new Shield(new Vector3(RightSector.Center.X - 2000, 100, 135 * 5 * 8 * 0.75f), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2ShieldSilverBluemodel, shieldSize, 2));
			AllPlayer2Shields.Add(new Shield(new Vector3(RightSector.Center.X - 2000, 100, 135 * 5 * 9 * 0.75f), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2ShieldSilverBluemodel, shieldSize, 2));
			AllPlayer2Shields.Add(new Shield(new Vector3(RightSector.Center.X - 2000, 100, 135 * 5 * 10 * 0.75f), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2ShieldSilverBluemodel, shieldSize, 2));

        }
        /// <summary>
        /// Each call gets a side's shared NPC-ship list and its own FrontDrones list, which
        /// BuyRestoreFrontDrone later scans. Unlike the circle and triangle spawners, the last
        /// argument here is the plain number 1 or 2, not the player object.
        /// </summary>
        private void SpawnStartFrontDrone()
        {
            FrontDrones.Create(Vector3.One, Player1FrontDronesModel, 200, AllPlayer1NPCShips, Player1FrontDrones, 6, 1);
            FrontDrones.Create(Vector3.One, Player2FrontDronesModel, 200, AllPlayer2NPCShips, Player2FrontDrones, 6, 2);
        }
        /// <summary>
        /// Same pattern as the front drones, but with 8 where they pass 6, and the player object
        /// itself passed last instead of a side number.
        /// </summary>
        private void SpawnStartCircleDrone()
        {
            CircleDrones.Create(Vector3.One, Player1CircleDronesModel, 200, AllPlayer1NPCShips, Player1CircleDrone, 8, player1);
            CircleDrones.Create(Vector3.One, Player2CircleDronesModel, 200, AllPlayer2NPCShips, Player2CircleDrone, 8, player2);
        }
        /// <summary>
        /// Identical in shape to the circle drone spawner, filling Player1TriangleDrone and
        /// Player2TriangleDrone, which BuyRestoreTriangleDrone scans.
        /// </summary>
        private void SpawnStartTriangleDrone()
        {
            TriangleDrones.Create(Vector3.One, Player1TriangleDronesModel, 200, AllPlayer1NPCShips, Player1TriangleDrone, 8, player1);
            TriangleDrones.Create(Vector3.One, Player2TriangleDronesModel, 200, AllPlayer2NPCShips, Player2TriangleDrone, 8, player2);
        }
        /// <summary>
        /// Places four front towers per player in two pairs, one at Z 250 and 500 near the Z = 0
        /// end of the shield wall and one at Z 4000 and 4250 near the far end. The angles -125 and
        /// -55 sit 35 degrees either side of the -90 shield facing (-90 - 35 and -90 + 35), so the
        /// two pairs are turned in mirror directions. Each tower gets its side's NPC-ship list,
        /// bullet model and NPC bullet list.
        /// </summary>
        private void SpawnStartFrontTowers()
        {
            // The 1750 and 1500 offsets put these towers 250 and 500 units short of the shield
            // line at +2000, and within each pair the two offsets alternate.
            AllPlayer1FrontTowers.Add(new Tower(new Vector3(LeftSector.Center.X + 1750, 100, 250), new Vector3(MathHelper.ToRadians(-125), 0, 0), Vector3.One, Player1TowerRedmodel, 200, AllPlayer1NPCShips, Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));
            AllPlayer1FrontTowers.Add(new Tower(new Vector3(LeftSector.Center.X + 1500, 100, 500), new Vector3(MathHelper.ToRadians(-125), 0, 0), Vector3.One, Player1TowerRedmodel, 200, AllPlayer1NPCShips, Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));
            AllPlayer1FrontTowers.Add(new Tower(new Vector3(LeftSector.Center.X + 1500, 100, 4000), new Vector3(MathHelper.ToRadians(-55), 0, 0), Vector3.One, Player1TowerRedmodel, 200, AllPlayer1NPCShips, Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));
            AllPlayer1FrontTowers.Add(new Tower(new Vector3(LeftSector.Center.X + 1750, 100, 4250), new Vector3(MathHelper.ToRadians(-55), 0, 0), Vector3.One, Player1TowerRedmodel, 200, AllPlayer1NPCShips, Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));

            // Player 2's towers mirror player 1's. The X offsets are subtracted from RightSector's
            // centre, and the angles become +125 and +55, 35 degrees either side of the +90 shield
            // facing.
            AllPlayer2FrontTowers.Add(new Tower(new Vector3(RightSector.Center.X - 1750, 100, 250), new Vector3(MathHelper.ToRadians(125), 0, 0), Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));
            AllPlayer2FrontTowers.Add(new Tower(new Vector3(RightSector.Center.X - 1500, 100, 500), new Vector3(MathHelper.ToRadians(125), 0, 0), Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));
            AllPlayer2FrontTowers.Add(new Tower(new Vector3(RightSector.Center.X - 1500, 100, 4000), new Vector3(MathHelper.ToRadians(55), 0, 0), Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));
            AllPlayer2FrontTowers.Add(new Tower(new Vector3(RightSector.Center.X - 1750, 100, 4250), new Vector3(MathHelper.ToRadians(55), 0, 0), Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));

        }
        /// <summary>
        /// The pods are created from each player's Position and GetHpr() as read once at this call,
        /// so both players should already be placed when this runs. Both sides share
        /// MobBullet1model but feed their own NPC bullet list.
        /// </summary>
        private void SpawnRearPods()
        {
            // Besides the position and orientation, the player object itself is passed last, as
            // with the circle and triangle drones.
            RearPod.Create(player1.Position, player1.GetHpr(), Vector3.One, Player1BackPodModel, 200, AllPlayer1NPCShips, Player1RearPods, MobBullet1model, AllPlayer1NPCBullets,4 ,player1);
            RearPod.Create(player2.Position, player2.GetHpr(),Vector3.One, Player2BackPodModel, 200, AllPlayer2NPCShips, Player2RearPods, MobBullet1model, AllPlayer2NPCBullets,4, player2);
        }
        /// <summary>
        /// Back towers sit 1500 units from the sector centre on the side away from the shield wall,
        /// at -X for player 1 and +X for player 2. They use the same four Z values as the front
        /// towers, but face -90 or +90 like the shields instead of being angled.
        /// </summary>
        private void SpawnStartBackTowers()
        {
            AllPlayer1BackTowers.Add(new Tower(new Vector3(LeftSector.Center.X - 1500, 100, 250), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1TowerRedmodel, 200, AllPlayer1NPCShips, Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));
            AllPlayer1BackTowers.Add(new Tower(new Vector3(LeftSector.Center.X - 1500, 100, 500), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1TowerRedmodel, 200, AllPlayer1NPCShips, Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));
            AllPlayer1BackTowers.Add(new Tower(new Vector3(LeftSector.Center.X - 1500, 100, 4000), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1TowerRedmodel, 200, AllPlayer1NPCShips, Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));
            AllPlayer1BackTowers.Add(new Tower(new Vector3(LeftSector.Center.X - 1500, 100, 4250), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, Player1TowerRedmodel, 200, AllPlayer1NPCShips, Player1TowerRedBulletmodel, AllPlayer1NPCBullets, 10));

            AllPlayer2BackTowers.Add(new Tower(new Vector3(RightSector.Center.X + 1500, 100, 250), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));
            AllPlayer2BackTowers.Add(new Tower(new Vector3(RightSector.Center.X + 1500, 100, 500), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));
            AllPlayer2BackTowers.Add(new Tower(new Vector3(RightSector.Center.X + 1500, 100, 4000), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));
            AllPlayer2BackTowers.Add(new Tower(new Vector3(RightSector.Center.X + 1500, 100, 4250), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, Player2TowerBluemodel, 200, AllPlayer2NPCShips, Player2TowerBlueBulletmodel, AllPlayer2NPCBullets, 10));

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
		
		
		/// <summary>
		/// Spawns at most one wave per call, only on a call where HasCounterHit reports true. Every
		/// mob created here starts at the origin with zero rotation, receives both players, and
		/// sends its shots to AllMobsBullets.
		/// </summary>
		private void UpdateMobSpawner(GameTime gameTime)
		{
			// The timer is advanced before the check, so this frame's elapsed time counts toward
			// the wave that the check may fire.
			MobSpawnTimer.Update(gameTime);
			
			if(MobSpawnTimer.HasCounterHit())
			{
			    // Each player's crisis value is cut into steps of 0.2, and the (int) cast
			    // truncates toward zero, so 0.59 / 0.2 = 2.95 gives 2.
			    int difficulty=0;
			    difficulty +=(int)(player1.getCrisis()/0.2f);
			    difficulty +=(int)(player2.getCrisis()/0.2f);
				// The combined level is the sum of both players' steps, so the pressure on either
				// side raises the wave for both. With 0.9 and 0.5 the level is 6.
				// Each level picks a fixed set of mob types, and higher levels are not strictly
				// supersets of lower ones. Level 5, for example, spawns MobType2 but no MobType1.
				switch(difficulty)
				{
					  // Level 8, for example two players with 0.95 each (4 + 4), is the highest
					  // level handled and spawns all three regular types in one tick.
					  case 8:
                     {
						MobType1.Create(new Vector3(0,0,0), new Vector3(0, 0, 0), Vector3.One, Mob1model, 200, 1, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
                        MobType2.Create(new Vector3(0, 0, 0), new Vector3(0, 0, 0), Vector3.One, Mob2model, 200, 3, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
                        MobType3.Create(new Vector3(0, 0, 0), new Vector3(0, 0, 0), Vector3.One, Mob3model, 200, 3, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
                        break;
					}
					  // Level 7 drops MobType3 and keeps types 1 and 2.
					  case 7:
							 {
									MobType1.Create(new Vector3(0,0,0), new Vector3(0, 0, 0), Vector3.One, Mob1model, 200, 1, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
								MobType2.Create(new Vector3(0, 0, 0), new Vector3(0, 0, 0), Vector3.One, Mob2model, 200, 3, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
								break;
							}
					  // Level 6 spawns types 2 and 3 but no MobType1.
					  case 6:
							 {

								MobType2.Create(new Vector3(0, 0, 0), new Vector3(0, 0, 0), Vector3.One, Mob2model, 200, 3, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
								MobType3.Create(new Vector3(0, 0, 0), new Vector3(0, 0, 0), Vector3.One, Mob3model, 200, 3, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
								break;
							}
					 // MobType5 is created only while mob5Spawn is true, and the flag is cleared
					 // right after, so later level-5 ticks do not add another. It is handed the
					 // Mob5 collection, where every other type here gets AllMobs.
					 case 5:
                            if (mob5Spawn)
                            {
							MobType5.Create(new Vector3(0, 0, 0), new Vector3(0, 0, 0), Vector3.One, Mob5model, 200, 3, Mob5, AllMobsBullets, MobBullet1model, player1, player2);
							mob5Spawn = false;
							}
							// MobType2 spawns on every level-5 tick, including the tick that also
							// creates MobType5.
							MobType2.Create(new Vector3(0,0,0), new Vector3(0, 0, 0), Vector3.One, Mob2model, 200, 3, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
							break;
					 // Level 4 pairs MobType1 with MobType3.
					 case 4:
							{
                               MobType1.Create(new Vector3(0,0,0), new Vector3(0, 0, 0), Vector3.One, Mob1model, 200, 1, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
                                MobType3.Create(new Vector3(0, 0, 0), new Vector3(0, 0, 0), Vector3.One, Mob3model, 200, 3, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
                                break;
							}
						// Levels 2 and 3 share one branch through the stacked empty case labels,
						// so both spawn a single MobType3.
						case 3:
						case 2:
							{
								MobType3.Create(new Vector3(0, 0, 0), new Vector3(0, 0, 0), Vector3.One, Mob3model, 200, 3, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
								break;
							}
						// Levels 0 and 1 spawn only MobType1, the one type given 1 in the argument
						// where the others receive 3.
						case 1:
						case 0:
							{
								MobType1.Create(new Vector3(0,0,0), new Vector3(0, 0, 0), Vector3.One, Mob1model, 200, 1, AllMobs, AllMobsBullets, MobBullet1model,player1,player2);
								break;
							}
					 // Any sum outside 0 to 8, such as 5 + 4 = 9, returns here with nothing
					 // spawned, so that timer tick produces no wave.
					 default:
							return;
				}
			}
		}	
        #endregion Spawns

        #region Method for Player Menu
        /// <summary>
        /// Acts on player 1 when player is 1, and on player 2 for any other value, including 0. The
        /// purchase is all-or-nothing: if any front drone is down and the player's money is at
        /// least the FrontDrone price, the price is taken once and Restore is called on every drone
        /// in the list, living ones included. If the list is empty or every drone is alive,
        /// allalive stays true and no money moves.
        /// </summary>
        public void BuyRestoreFrontDrone(int player)
        {
            bool allalive = true;
            if (player == 1)
            {
                // &= on bool evaluates both operands, so IsAlive is called on every drone, even
                // after a dead one has been found.
                foreach (FrontDrones Drone in Player1FrontDrones)
                    allalive &= Drone.IsAlive();
                if (allalive==false)
                {
                    // The test uses >=, so a player holding exactly the price can buy and is left
                    // with 0. For example, 150 against a price of 150 leaves 0.
                    if (Player1Money >= ShopItemPrice[ShopItemList.FrontDrone])
                    {
                        // The price is taken once per purchase however many drones were down, so
                        // one lost drone costs as much as losing them all.
                        Player1Money -= ShopItemPrice[ShopItemList.FrontDrone];
                        foreach (FrontDrones Drone in Player1FrontDrones)
                            Drone.Restore();
                    }
                        
                }
            }
            else
            {
                // This branch runs the same checks against Player2FrontDrones and Player2Money,
                // and it handles every player value other than 1.
                foreach (FrontDrones Drone in Player2FrontDrones)
                    allalive &= Drone.IsAlive();
                if (allalive == false)
                {
                    if (Player2Money >= ShopItemPrice[ShopItemList.FrontDrone])
                    {
                        Player2Money -= ShopItemPrice[ShopItemList.FrontDrone];
                        foreach (FrontDrones Drone in Player2FrontDrones)
                            Drone.Restore();
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same all-alive test as BuyRestoreFrontDrone: nothing is bought unless at least
        /// one circle drone is down.
        /// </summary>
        public void BuyRestoreCircleDrone(int player)
        {
                // Here the down-member test and the funds test share one condition. Because &&
                // short-circuits, the price is looked up only when some circle drone is down.
                bool allalive=true;
                if (player == 1)
                {
                    foreach (CircleDrones Drone in Player1CircleDrone)
                        allalive &= Drone.IsAlive();
                    if (allalive==false && Player1Money >= ShopItemPrice[ShopItemList.CircleDrone])
                    {
                        // The single charge is followed by Restore on every circle drone in the
                        // list, not only on those that are down.
                        Player1Money -= ShopItemPrice[ShopItemList.CircleDrone];
                        foreach (CircleDrones Drone in Player1CircleDrone)
                            Drone.Restore();
                    }

                }
                else
                {
                    foreach (CircleDrones Drone in Player2CircleDrone)
                        allalive &= Drone.IsAlive();
                    // Player 2 gets the same combined test, and as in the other buy methods this
                    // branch covers any player value other than 1.
                    if (allalive==false && Player2Money >= ShopItemPrice[ShopItemList.CircleDrone])
                    {
                        Player2Money -= ShopItemPrice[ShopItemList.CircleDrone];
                        foreach (CircleDrones Drone in Player2CircleDrone)
                            Drone.Restore();
                    }
                }
        }
        /// <summary>
        /// Applies the same all-or-nothing rule to Player1TriangleDrone or Player2TriangleDrone,
        /// priced by ShopItemList.TriangleDrone.
        /// </summary>
        public void BuyRestoreTriangleDrone(int player)
        {
			    bool allalive=true;
                if (player == 1)
                {
                    foreach (TriangleDrones Drone in Player1TriangleDrone)
                        allalive &= Drone.IsAlive();
                    if (allalive==false)
                    {
                        if (Player1Money >= ShopItemPrice[ShopItemList.TriangleDrone])
                        {
                            // Money is reduced before the restore loop, and the amount does not
                            // depend on how many triangle drones are down.
                            Player1Money -= ShopItemPrice[ShopItemList.TriangleDrone];
                            foreach (TriangleDrones Drone in Player1TriangleDrone)
                                Drone.Restore();
                        }
                    }
                }
                else
                {
                    foreach (TriangleDrones Drone in Player2TriangleDrone)
                        allalive &= Drone.IsAlive();
                    if (allalive==false)
                    {
                        if (Player2Money >= ShopItemPrice[ShopItemList.TriangleDrone])
                        {
                            Player2Money -= ShopItemPrice[ShopItemList.TriangleDrone];
                            foreach (TriangleDrones Drone in Player2TriangleDrone)
                                Drone.Restore();
                        }
                    }
                }
        }
        /// <summary>
        /// Restores the front tower lists that SpawnStartFrontTowers fills. One destroyed tower is
        /// enough to allow the purchase, and the single charge revives every tower in that side's
        /// list.
        /// </summary>
        public void BuyRestoreFrontTower(int player)
        {
			    bool allalive=true;
                if (player == 1)
                {
                    foreach (Tower FrontTower in AllPlayer1FrontTowers)
                        allalive &= FrontTower.IsAlive();
                    if (allalive==false)
                    {
                        if (Player1Money >= ShopItemPrice[ShopItemList.FrontTower])
                        {
                            Player1Money -= ShopItemPrice[ShopItemList.FrontTower];
                            // Restore is called on each tower in the list, including towers that
                            // were never destroyed.
                            foreach (Tower FrontTower in AllPlayer1FrontTowers)
                                FrontTower.Restore();
                        }
                    }
                }
                else
                {
                    foreach (Tower FrontTower in AllPlayer2FrontTowers)
                        allalive &= FrontTower.IsAlive();
                    if (allalive==false)
                    {
                        if (Player2Money >= ShopItemPrice[ShopItemList.FrontTower])
                        {
                            Player2Money -= ShopItemPrice[ShopItemList.FrontTower];
                            foreach (Tower FrontTower in AllPlayer2FrontTowers)
                                FrontTower.Restore();
                        }
                    }
                }
        }
        /// <summary>
        /// Applies the same rule to the rear pod lists, priced by ShopItemList.RearPod. Where a
        /// restored pod ends up depends on RearPod.Restore, not on this method.
        /// </summary>
        public void BuyRestoreRearPods(int player)
        {
            bool allalive = true;
            if (player == 1)
            {
                foreach (RearPod Drone in Player1RearPods)
                    allalive &= Drone.IsAlive();
                if (allalive==false)
                {
                    if (Player1Money >= ShopItemPrice[ShopItemList.RearPod])
                    {
                        // Once the player can afford it, one RearPod price pays for restoring
                        // every pod in that side's list.
                        Player1Money -= ShopItemPrice[ShopItemList.RearPod];
                        foreach (RearPod Drone in Player1RearPods)
                            Drone.Restore();
                    }
                }
            }
            else
            {
                foreach (RearPod Drone in Player2RearPods)
                    allalive &= Drone.IsAlive();
                if (allalive==false)
                {
                    if (Player2Money >= ShopItemPrice[ShopItemList.RearPod])
                    {
                        Player2Money -= ShopItemPrice[ShopItemList.RearPod];
                        foreach (RearPod Drone in Player2RearPods)
                            Drone.Restore();
                    }
                }
            }
        }
        /// <summary>
        /// Same all-or-nothing restore for the back tower lists, priced by ShopItemList.BackTower.
        /// It is independent of the front towers, so each group has to be bought back separately.
        /// </summary>
        public void BuyRestoreBackTower(int player)
        {
			    bool allalive=true;
                if (player == 1)
                {
                    foreach (Tower BackTower in AllPlayer1BackTowers)
                        allalive &= BackTower.IsAlive();
                    if (allalive==false)
                    {
                        if (Player1Money >= ShopItemPrice[ShopItemList.BackTower])
                        {
                            // Deducts the BackTower price once, then revives every back tower of
                            // player 1.
                            Player1Money -= ShopItemPrice[ShopItemList.BackTower];
                            foreach (Tower BackTower in AllPlayer1BackTowers)
                                BackTower.Restore();
                        }
                    }
                }
                else
                {
                    foreach (Tower BackTower in AllPlayer2BackTowers)
                        allalive &= BackTower.IsAlive();
                    if (allalive==false)
                    {
                        if (Player2Money >= ShopItemPrice[ShopItemList.BackTower])
                        {
                            Player2Money -= ShopItemPrice[ShopItemList.BackTower];
                            foreach (Tower BackTower in AllPlayer2BackTowers)
                                BackTower.Restore();
                        }
                    }
                }
        }
        /// <summary>
        /// Scans Player1SideDrones or Player2SideDrones with the same rule. If the list holds no
        /// drones, allalive stays true and no purchase happens.
        /// </summary>
        public void BuyRestoreSideDrone(int player)
        {
			    bool allalive=true;
                if (player == 1)
                {
                    foreach (SideDrones Drone in Player1SideDrones)
                        allalive &= Drone.IsAlive();
                    if (allalive==false)
                    {
                        if (Player1Money >= ShopItemPrice[ShopItemList.SideDrone])
                        {
                            // The SideDrone price is charged once for the whole group, and the
                            // money check beforehand uses >=.
                            Player1Money -= ShopItemPrice[ShopItemList.SideDrone];
                            foreach (SideDrones Drone in Player1SideDrones)
                                Drone.Restore();
                        }
                    }
                }
                else
                {
                    foreach (SideDrones Drone in Player2SideDrones)
                        allalive &= Drone.IsAlive();
                    if (allalive==false)
                    {
                        if (Player2Money >= ShopItemPrice[ShopItemList.SideDrone])
                        {
                            Player2Money -= ShopItemPrice[ShopItemList.SideDrone];
                            foreach (SideDrones Drone in Player2SideDrones)
                                Drone.Restore();
                        }
                    }
                }
        }
		/// <summary>
		/// Scans Player1LineDrones or Player2LineDrones with the same rule, priced by
		/// ShopItemList.LineDrone. An empty list again leaves allalive true and costs nothing.
		/// </summary>
		public void BuyRestoreLineDrone(int player)
        {
			    bool allalive=true;
                if (player == 1)
                {
                    foreach (LineDrones Drone in Player1LineDrones)
                        allalive &= Drone.IsAlive();
                    if (allalive==false)
                    {
                        if (Player1Money >= ShopItemPrice[ShopItemList.LineDrone])
                        {
                            Player1Money -= ShopItemPrice[ShopItemList.LineDrone];
                            foreach (LineDrones Drone in Player1LineDrones)
                                Drone.Restore();
                        }
                    }
                    
                }
                else
                {
                    // Player 2's branch repeats player 1's checks against its own list and
                    // Player2Money.
                    foreach (LineDrones Drone in Player2LineDrones)
                        allalive &= Drone.IsAlive();
                    if (allalive==false)
                    {
                        if (Player2Money >= ShopItemPrice[ShopItemList.LineDrone])
                        {
                            Player2Money -= ShopItemPrice[ShopItemList.LineDrone];
                            foreach (LineDrones Drone in Player2LineDrones)
                                Drone.Restore();
                        }
                    }
                }
        }
        #endregion Method for Player Menu
	}
}
