/*
 * Drives the wave spawner and both players' shops for the Game2 screen. UpdateMobSpawner turns
 * both players' crisis values into a wave number each time MobSpawnTimer fires. It creates regular
 * mobs or a boss from that number, and uses the spawnBoss, bossMob, level4SpawnBoss,
 * level8SpawnBoss and mob5Spawn flags to stop one-off spawns from repeating. Each BuyRestore
 * method charges one player a single price to bring back a whole group of defences when at least
 * one member is down. ShopUseDefence and ShopUseOffence open or close one half of a player's shop
 * and pick its first item, and UpdateShop then rebuilds the highlight textures, selection
 * rectangle and large item texture from that state.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Crisis
{
	partial class Game2 : GameScreen
	{
		#region Updating
		/// <summary>
		/// Spawns mobs according to the combined crisis level of both players.
		/// </summary>
		private void UpdateMobSpawner(GameTime gameTime)
		{
			// The timer is advanced on every call, but spawning happens only on a call where
			// HasCounterHit reports true, so this must run every update for the timer to progress.
			MobSpawnTimer.Update(gameTime);
			if (MobSpawnTimer.HasCounterHit())
			{
				// Each player adds one step per full 0.2 of crisis, truncated by the int cast. For
				// example, crisis 0.45 gives 2 and 0.3 gives 1, so wave is 3. A wave outside 0 to
				// 8 matches no case and spawns nothing.
				int wave = 0;
				wave += (int)(player1.getCrisis() / 0.2f);
				wave += (int)(player2.getCrisis() / 0.2f);
				// Most cases use the same order. A pending boss (spawnBoss) is created first and
				// sets bossMob, and the later bossMob == false check then skips the regular mobs
				// in that same tick. Regular spawns stay paused for as long as bossMob remains
				// true.
				switch (wave)
				{
					// Wave 0 spawns a single MobType1 per tick when no boss is up.
					case 0:
						if (bossMob == false)
						{
							if (spawnBoss)
							{
								MobType4.Create(new Vector3(0, 0, 0), Vector3.Zero, new Vector3(7, 7, 7), Mob4model1, Mob4model2, Mob4model3, Mob4model4, Mob4model5, Mob4model6, Mob4model7, Mob4model8, Mob4model9, Mob4model10,
									50, 100, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);

								// Clearing spawnBoss makes the boss one-shot, so later ticks skip
								// creation until spawnBoss is set again, as cases 4 and 8 do.
								// Setting bossMob blocks the regular spawns below.
								spawnBoss = false;
								bossMob = true;
								if (ScreenManager.IsSoundOn == true) this.ScreenManager.PlaySound("BossSound");
							}
						}
						if (bossMob == false)
						{
							//Mob type 1
						   MobType1.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob1model,
							200, 1f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
						}
						break;
					// Wave 1 only creates a pending boss and adds no regular mobs, so ticks at
					// this level spawn nothing once spawnBoss is false.
					case 1:
						if (bossMob == false && spawnBoss)
						{
							MobType4.Create(new Vector3(0, 0, 0), Vector3.Zero, new Vector3(7, 7, 7), Mob4model1, Mob4model2, Mob4model3, Mob4model4, Mob4model5, Mob4model6, Mob4model7, Mob4model8, Mob4model9, Mob4model10,
								50, 100, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);

							spawnBoss = false;
							bossMob = true;
							if (ScreenManager.IsSoundOn == true) this.ScreenManager.PlaySound("BossSound");
						}
						break;
					// Wave 2 swaps the basic mob for a single MobType3 per tick.
					case 2:
						if (bossMob == false)
						{
							if (spawnBoss)
							{
								MobType4.Create(new Vector3(0, 0, 0), Vector3.Zero, new Vector3(7, 7, 7), Mob4model1, Mob4model2, Mob4model3, Mob4model4, Mob4model5, Mob4model6, Mob4model7, Mob4model8, Mob4model9, Mob4model10,
									50, 100, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);

								spawnBoss = false;
								bossMob = true;
								if (ScreenManager.IsSoundOn == true) this.ScreenManager.PlaySound("BossSound");
							}
						}
						if (bossMob == false)
						{
							//Mob spawn w/ different mob
							MobType3.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob3model,
							200, 1f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
						}
						break;
					// Wave 3 spawns both MobType1 and MobType3, so two mobs appear per tick.
					case 3:
						if (bossMob == false)
						{
							if (spawnBoss)
							{
								MobType4.Create(new Vector3(0, 0, 0), Vector3.Zero, new Vector3(7, 7, 7), Mob4model1, Mob4model2, Mob4model3, Mob4model4, Mob4model5, Mob4model6, Mob4model7, Mob4model8, Mob4model9, Mob4model10,
									50, 100, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);

								spawnBoss = false;
								bossMob = true;
								if (ScreenManager.IsSoundOn == true) this.ScreenManager.PlaySound("BossSound");
							}
						}
						if (bossMob == false)
						{
							//Mob type 1
						   MobType1.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob1model,
							200, 1f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
						   MobType3.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob3model,
							200, 1f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
						}
						break;
					case 4:
						// The level4SpawnBoss latch re-arms the boss only the first time wave 4 is
						// reached. MobType4.resetBoss runs before the Create below in the same
						// tick. Wave 4 adds no regular mobs.
						if (level4SpawnBoss == false)
						{
							level4SpawnBoss = true;
							spawnBoss = true;
							MobType4.resetBoss();
						}
						if (bossMob == false)
						{
							if (spawnBoss)
							{
								MobType4.Create(new Vector3(0, 0, 0), Vector3.Zero, new Vector3(7, 7, 7), Mob4model1, Mob4model2, Mob4model3, Mob4model4, Mob4model5, Mob4model6, Mob4model7, Mob4model8, Mob4model9, Mob4model10,
									50, 100, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);

								spawnBoss = false;
								bossMob = true;
								if (ScreenManager.IsSoundOn == true) this.ScreenManager.PlaySound("BossSound");
							}
						}
						break;

					case 5:
						// mob5Spawn makes this MobType5 a one-off. It goes into the Mob5 list
						// rather than AllMobs, and it is created even while a boss is up because
						// this check comes before the bossMob tests.
						if (mob5Spawn == true)
						{
							MobType5.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob5model,
							  200, 3f, Mob5, AllMobsBullets, MobBullet1model, player1, player2);
							mob5Spawn = false;
						}
						if (bossMob == false)
						{
							if (spawnBoss)
							{
								MobType4.Create(new Vector3(0, 0, 0), Vector3.Zero, new Vector3(7, 7, 7), Mob4model1, Mob4model2, Mob4model3, Mob4model4, Mob4model5, Mob4model6, Mob4model7, Mob4model8, Mob4model9, Mob4model10,
									50, 100, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);

								spawnBoss = false;
								bossMob = true;
								if (ScreenManager.IsSoundOn == true) this.ScreenManager.PlaySound("BossSound");
							}
						}
						// The regular wave 5 mob is a single MobType2, which is passed 3f where
						// MobType1 and MobType3 get 1f.
						if (bossMob == false)
						{
						   MobType2.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob2model,
							200, 3f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
						}
						break;
					// Wave 6 adds one MobType2 and one MobType3 per tick.
					case 6:
						if (bossMob == false)
						{
							if (spawnBoss)
							{
								MobType4.Create(new Vector3(0, 0, 0), Vector3.Zero, new Vector3(7, 7, 7), Mob4model1, Mob4model2, Mob4model3, Mob4model4, Mob4model5, Mob4model6, Mob4model7, Mob4model8, Mob4model9, Mob4model10,
									50, 100, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);

								spawnBoss = false;
								bossMob = true;
								if (ScreenManager.IsSoundOn == true) this.ScreenManager.PlaySound("BossSound");
							}
						}
						if (bossMob == false)
						{
						   MobType2.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob2model,
							200, 3f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
						   MobType3.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob3model,
							200, 1f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
						}
						break;
					// Wave 7 spawns all three regular types together, three mobs per tick.
					case 7:
						if (bossMob == false)
						{
							if (spawnBoss)
							{
								MobType4.Create(new Vector3(0, 0, 0), Vector3.Zero, new Vector3(7, 7, 7), Mob4model1, Mob4model2, Mob4model3, Mob4model4, Mob4model5, Mob4model6, Mob4model7, Mob4model8, Mob4model9, Mob4model10,
									50, 100, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);

								spawnBoss = false;
								bossMob = true;
								if (ScreenManager.IsSoundOn == true) this.ScreenManager.PlaySound("BossSound");
							}
						}
						if (bossMob == false)
						{
							//Mob type 1
						   MobType1.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob1model,
							200, 1f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
						   MobType2.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob2model,
							200, 3f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
						   MobType3.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob3model,
							200, 1f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
						}
						break;
					case 8:
						// Wave 8 uses the same latch as wave 4 but with its own flag, so a second
						// boss can be armed once here even after the wave 4 boss has been used.
						if (level8SpawnBoss == false)
						{
							level8SpawnBoss = true;
							spawnBoss = true;
							MobType4.resetBoss();
						}
						if(bossMob == false)
						{
							if(spawnBoss)
							{
								MobType4.Create(new Vector3(0, 0, 0), Vector3.Zero, new Vector3(7, 7, 7), Mob4model1, Mob4model2, Mob4model3, Mob4model4, Mob4model5, Mob4model6, Mob4model7, Mob4model8, Mob4model9, Mob4model10,
								50, 100, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);

								spawnBoss = false;
								bossMob = true;
								if (ScreenManager.IsSoundOn == true) this.ScreenManager.PlaySound("BossSound");
							}
						}

						// Wave 8 spawns the same three regular mobs as wave 7; it differs only in
						// its extra boss latch.
						if(bossMob == false)
						{
							//Mob type 1
							MobType1.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob1model,
							200, 1f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
							MobType2.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob2model,
							200, 3f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
							MobType3.Create(new Vector3(0, 0, 0), Vector3.Zero, Vector3.One, Mob3model,
							200, 1f, AllMobs, AllMobsBullets, MobBullet1model, player1, player2);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Buys and restores the player's defences
		/// </summary>
		/// <param name="player">The player.</param>
		public void BuyRestoreFrontDrone(int player)
		{
			// allalive starts true and is ANDed with each drone's IsAlive. It stays true for an
			// empty list, so an empty group is never charged for.
			bool allalive = true;
			// Any player value other than 1 is handled as player 2.
			if(player == 1)
			{
				foreach (FrontDrones p1fd in Player1FrontDrones)
				{
					allalive = allalive && p1fd.IsAlive();
				}
				// A purchase needs at least one dead drone and enough money. With a balance of 100
				// and a price of 100 it goes through and leaves 0, while 99 is refused without any
				// change.
				if (!allalive && (Player1Money >= ShopItemPrice[ShopItemList.FrontDrone]))
				{
					// The deduction uses the same price that was just compared against the
					// balance, so a purchase never takes the balance below zero.
					Player1Money -= (ShopItemPrice[ShopItemList.FrontDrone]);
					// One price pays for the whole group, and Restore is called on every drone,
					// including those still alive.
					foreach (FrontDrones p1fd in Player1FrontDrones)
					{
						p1fd.Restore();
					}
				}
			}
			else
			{
				foreach (FrontDrones p2fd in Player2FrontDrones)
				{
					allalive = allalive && p2fd.IsAlive();
				}
				if (!allalive && (Player2Money >= ShopItemPrice[ShopItemList.FrontDrone]))
				{
					Player2Money -= (ShopItemPrice[ShopItemList.FrontDrone]);
					foreach (FrontDrones p2fd in Player2FrontDrones)
					{
						p2fd.Restore();
					}
				}
			} 
		}
		public void BuyRestoreCircleDrone(int player)
		{
			// As with the other restore purchases, nothing is charged while every circle drone is
			// still intact.
			bool allalive = true;
			if (player == 1)
			{
				foreach (CircleDrones p1cd in Player1CircleDrone)
					allalive = allalive && p1cd.IsAlive();
				if (!allalive && Player1Money >= ShopItemPrice[ShopItemList.CircleDrone])
				{
					Player1Money -= (ShopItemPrice[ShopItemList.CircleDrone]);
					foreach (CircleDrones p1cd in Player1CircleDrone)
					{
						p1cd.Restore();
					}
				}
			}
			else
			{
				foreach (CircleDrones p2cd in Player2CircleDrone)
					allalive = allalive && p2cd.IsAlive();
				if (!allalive && Player2Money >= ShopItemPrice[ShopItemList.CircleDrone])
				{
					Player2Money -= (ShopItemPrice[ShopItemList.CircleDrone]);
					foreach (CircleDrones p2cd in Player2CircleDrone)
					{
						p2cd.Restore();
					}
				}
			}
		}
		/// <summary>
		/// Triangle drones follow the same rule: one ShopItemList.TriangleDrone charge restores
		/// every drone in that player's list, and nothing happens unless one is down.
		/// </summary>
		public void BuyRestoreTriangleDrone(int player)
		{
			bool allalive = true;
			if (player == 1)
			{
				foreach (TriangleDrones p1td in Player1TriangleDrone)
				{
					allalive = allalive && p1td.IsAlive();
				}
				if (!allalive && (Player1Money >= ShopItemPrice[ShopItemList.TriangleDrone]))
				{
					Player1Money -= (ShopItemPrice[ShopItemList.TriangleDrone]);
					foreach (TriangleDrones p1td in Player1TriangleDrone)
					{
						p1td.Restore();
					}
				}
			}
			else
			{
				foreach (TriangleDrones p2td in Player2TriangleDrone)
				{
					allalive = allalive && p2td.IsAlive();
				}
				if (!allalive && (Player2Money >= ShopItemPrice[ShopItemList.TriangleDrone]))
				{
					Player2Money -= (ShopItemPrice[ShopItemList.TriangleDrone]);
					foreach (TriangleDrones p2td in Player2TriangleDrone)
					{
						p2td.Restore();
					}
				}
			}
		}
		/// <summary>
		/// These towers come from AllPlayer1FrontTowers or AllPlayer2FrontTowers and are priced
		/// under ShopItemList.FrontTower, the first item of the offence half in UpdateShop.
		/// </summary>
		public void BuyRestoreFrontTower(int player)
		{
			bool allalive = true;
			if(player == 1)
			{
				foreach (Tower p1tf in AllPlayer1FrontTowers)
				{
					allalive = allalive && p1tf.IsAlive();
				}
				if (!allalive && (Player1Money >= ShopItemPrice[ShopItemList.FrontTower]))
				{
					Player1Money -= (ShopItemPrice[ShopItemList.FrontTower]);
					foreach (Tower p1tf in AllPlayer1FrontTowers)
					{
						p1tf.Restore();
					}
				}
			}
			else
			{
				foreach (Tower p2tf in AllPlayer2FrontTowers)
				{
					allalive = allalive && p2tf.IsAlive();
				}
				if (!allalive && (Player2Money >= ShopItemPrice[ShopItemList.FrontTower]))
				{
					Player2Money -= (ShopItemPrice[ShopItemList.FrontTower]);
					foreach (Tower p2tf in AllPlayer2FrontTowers)
					{
						p2tf.Restore();
					}
				}
			}
			
		}
		/// <summary>
		/// Rear pods are bought under ShopItemList.RearPod, the fifth shop slot that UpdateShop
		/// highlights.
		/// </summary>
		public void BuyRestoreRearPods(int player)
		{
			bool allalive = true;
			if(player == 1)
			{
				foreach (RearPod p1rp in Player1RearPods)
				{
					allalive = allalive && p1rp.IsAlive();
				}
				if (!allalive && (Player1Money >= ShopItemPrice[ShopItemList.RearPod]))
				{
					Player1Money -= (ShopItemPrice[ShopItemList.RearPod]);
					foreach (RearPod p1rp in Player1RearPods)
					{
						p1rp.Restore();
					}
				}
			}
			else
			{
				foreach (RearPod p2rp in Player2RearPods)
				{
					allalive = allalive && p2rp.IsAlive();
				}
				if (!allalive && (Player2Money >= ShopItemPrice[ShopItemList.RearPod]))
				{
					Player2Money -= (ShopItemPrice[ShopItemList.RearPod]);
					foreach (RearPod p2rp in Player2RearPods)
					{
						p2rp.Restore();
					}
				}
			} 
		}
		/// <summary>
		/// Back towers use the BackTower price, the sixth slot and the last item that UpdateShop
		/// has a highlight case for.
		/// </summary>
		public void BuyRestoreBackTower(int player)
		{
			bool allalive = true;
			if(player == 1)
			{
				foreach (Tower p1tb in AllPlayer1BackTowers)
				{
					allalive = allalive && p1tb.IsAlive();
				}
				if (!allalive && (Player1Money >= ShopItemPrice[ShopItemList.BackTower]))
				{
					Player1Money -= (ShopItemPrice[ShopItemList.BackTower]);
					foreach (Tower p1tb in AllPlayer1BackTowers)
					{
						p1tb.Restore();
					}
				}
 
			}
			else
			{
				foreach (Tower p2tb in AllPlayer2BackTowers)
				{
					allalive = allalive && p2tb.IsAlive();
				}
				if (!allalive && (Player2Money >= ShopItemPrice[ShopItemList.BackTower]))
				{
					Player2Money -= (ShopItemPrice[ShopItemList.BackTower]);
					foreach (Tower p2tb in AllPlayer2BackTowers)
					{
						p2tb.Restore();
					}
				}
			}
		}
		/// <summary>
		/// Side drones follow the same all-or-nothing restore. ShopItemList.SideDrone has no case
		/// in UpdateShop, so selecting it there would leave the selection rectangle empty.
		/// </summary>
		public void BuyRestoreSideDrone(int player)
		{
			bool allalive = true;
			if(player == 1)
			{
				foreach (SideDrones p1sd in Player1SideDrones)
				{
					allalive = allalive && p1sd.IsAlive();
				}
				if (!allalive && (Player1Money >= ShopItemPrice[ShopItemList.SideDrone]))
				{
					Player1Money -= (ShopItemPrice[ShopItemList.SideDrone]);
					foreach (SideDrones p1sd in Player1SideDrones)
					{
						p1sd.Restore();
					}
				}
			}
			else
			{
				foreach (SideDrones p2sd in Player2SideDrones)
				{
					allalive = allalive && p2sd.IsAlive();
				}
				if (!allalive && (Player2Money >= ShopItemPrice[ShopItemList.SideDrone]))
				{
					Player2Money -= (ShopItemPrice[ShopItemList.SideDrone]);
					foreach (SideDrones p2sd in Player2SideDrones)
					{
						p2sd.Restore();
					}
				}
			}  
		}
		/// <summary>
		/// Line drones follow the same rule, priced under ShopItemList.LineDrone.
		/// </summary>
		public void BuyRestoreLineDrone(int player)
		{
			bool allalive = true;
			if(player == 1)
			{
				foreach (LineDrones p1ld in Player1LineDrones)
				{
					allalive = allalive && p1ld.IsAlive();
				}
				if (!allalive && (Player1Money >= ShopItemPrice[ShopItemList.LineDrone]))
				{
					Player1Money -= (ShopItemPrice[ShopItemList.LineDrone]);
					foreach (LineDrones p1ld in Player1LineDrones)
					{
						p1ld.Restore();
					}
				}
			}
			else
			{
				foreach (LineDrones p2ld in Player2LineDrones)
				{
					allalive = allalive && p2ld.IsAlive();
				}
				if (!allalive && (Player2Money >= ShopItemPrice[ShopItemList.LineDrone]))
				{
					Player2Money -= (ShopItemPrice[ShopItemList.LineDrone]);
					foreach (LineDrones p2ld in Player2LineDrones)
					{
						p2ld.Restore();
					}
				}
			}  
		}
		/// <summary>
		/// Armanda pods follow the same rule, priced under ShopItemList.ArmandaPod. Only the player
		/// number decides which list and which balance are used.
		/// </summary>
		public void BuyRestoreArmandaPods(int player)
		{
			bool allalive = true;
			if (player == 1)
			{
				foreach (ArmandaPod p1ap in Player1ArmandaPods)
				{
					allalive = allalive && p1ap.IsAlive();
				}
				if (!allalive && (Player1Money >= ShopItemPrice[ShopItemList.ArmandaPod]))
				{
					Player1Money -= (ShopItemPrice[ShopItemList.ArmandaPod]);
					foreach (ArmandaPod p1ap in Player1ArmandaPods)
					{
						p1ap.Restore();
					}
				}
			}
			else
			{
				foreach (ArmandaPod p2ap in Player2ArmandaPods)
				{
					allalive = allalive && p2ap.IsAlive();
				}
				if (!allalive && (Player2Money >= ShopItemPrice[ShopItemList.ArmandaPod]))
				{
					Player2Money -= (ShopItemPrice[ShopItemList.ArmandaPod]);
					foreach (ArmandaPod p2ap in Player2ArmandaPods)
					{
						p2ap.Restore();
					}
				}
			}  
		}

		/// <summary>
		/// Updates the shop.
		/// </summary>
		public void UpdateShop()
		{
			//reset textures
			P1ShopItem1BgTex = ShopItemBaseTex;
			// Every texture is reset to its base version first, so a half that is no longer in use
			// loses its highlight on this call without a separate clear step.
			P1ShopItem2BgTex = ShopItemBaseTex;
			P1ShopItem3BgTex = ShopItemBaseTex;
			P1ShopItem4BgTex = ShopItemBaseTex;
			P1ShopItem5BgTex = ShopItemBaseTex;
			P1ShopItem6BgTex = ShopItemBaseTex;

			// Items 1 to 3 use the first charge texture pair and items 4 to 6 the second, matching
			// the defence and offence halves selected below.
			P1ShopItem1ChargeTex = ShopItemChargeBaseTex;
			P1ShopItem2ChargeTex = ShopItemChargeBaseTex;
			P1ShopItem3ChargeTex = ShopItemChargeBaseTex;
			P1ShopItem4ChargeTex = ShopItemChargeBaseTex2;
			P1ShopItem5ChargeTex = ShopItemChargeBaseTex2;
			P1ShopItem6ChargeTex = ShopItemChargeBaseTex2;

			// This empty rectangle remains when the current item matches no case in the switch
			// below, such as None.
			P1ShopSelectRect = new Rectangle();
					
			P2ShopItem1BgTex = ShopItemBaseTex;
			P2ShopItem2BgTex = ShopItemBaseTex;
			P2ShopItem3BgTex = ShopItemBaseTex;
			P2ShopItem4BgTex = ShopItemBaseTex;
			P2ShopItem5BgTex = ShopItemBaseTex;
			P2ShopItem6BgTex = ShopItemBaseTex;

			P2ShopItem1ChargeTex = ShopItemChargeBaseTex;
			P2ShopItem2ChargeTex = ShopItemChargeBaseTex;
			P2ShopItem3ChargeTex = ShopItemChargeBaseTex;
			P2ShopItem4ChargeTex = ShopItemChargeBaseTex2;
			P2ShopItem5ChargeTex = ShopItemChargeBaseTex2;
			P2ShopItem6ChargeTex = ShopItemChargeBaseTex2;

			P2ShopSelectRect = new Rectangle();
					
			//select part of shop 
			if (isP1UsingDefence == true)
			{
				// Defence takes priority: because of the else-if, only items 1 to 3 are
				// highlighted when both the defence and offence flags are set.
				P1ShopItem1BgTex = ShopItemSelectTex;
				P1ShopItem2BgTex = ShopItemSelectTex;
				P1ShopItem3BgTex = ShopItemSelectTex;

				P1ShopItem1ChargeTex = ShopItemChargeSelectTex;
				P1ShopItem2ChargeTex = ShopItemChargeSelectTex;
				P1ShopItem3ChargeTex = ShopItemChargeSelectTex;
			}
			else if (isP1UsingOffence == true)
			{
				P1ShopItem4BgTex = ShopItemSelectTex;
				P1ShopItem5BgTex = ShopItemSelectTex;
				P1ShopItem6BgTex = ShopItemSelectTex;
				P1ShopItem4ChargeTex = ShopItemChargeSelectTex2;
				P1ShopItem5ChargeTex = ShopItemChargeSelectTex2;
				P1ShopItem6ChargeTex = ShopItemChargeSelectTex2;
			}

			// Player 2 is handled the same way but independently, so the two players can highlight
			// different halves at the same time.
			if (isP2UsingDefence == true)
			{
				P2ShopItem1BgTex = ShopItemSelectTex;
				P2ShopItem2BgTex = ShopItemSelectTex;
				P2ShopItem3BgTex = ShopItemSelectTex;

				P2ShopItem1ChargeTex = ShopItemChargeSelectTex;
				P2ShopItem2ChargeTex = ShopItemChargeSelectTex;
				P2ShopItem3ChargeTex = ShopItemChargeSelectTex;
			}
			else if (isP2UsingOffence == true)
			{
				P2ShopItem4BgTex = ShopItemSelectTex;
				P2ShopItem5BgTex = ShopItemSelectTex;
				P2ShopItem6BgTex = ShopItemSelectTex;
				P2ShopItem4ChargeTex = ShopItemChargeSelectTex2;
				P2ShopItem5ChargeTex = ShopItemChargeSelectTex2;
				P2ShopItem6ChargeTex = ShopItemChargeSelectTex2;
			}

			//Shop Selected is determined y the current shop item selected.
			//p1
			switch (P1currentshopitem)
			{
				// The highlight sits 2 pixels left of and 1 pixel above the item's rectangle and
				// takes its size from ShopItemHighLightTex. For an item at (100, 50) it is placed
				// at (98, 49). Any value other than these six leaves the rectangle empty and
				// P1BigShopItemTex unchanged.
				case ShopItemList.FrontDrone:
					P1ShopSelectRect = new Rectangle(P1ShopItem1Rect.X - 2, P1ShopItem1Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P1BigShopItemTex = P1BigShopItem1TextTex;
					break;
				case ShopItemList.CircleDrone:
					P1ShopSelectRect = new Rectangle(P1ShopItem2Rect.X - 2, P1ShopItem2Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P1BigShopItemTex = P1BigShopItem2TextTex;
					break;
				case ShopItemList.TriangleDrone:
					P1ShopSelectRect = new Rectangle(P1ShopItem3Rect.X - 2, P1ShopItem3Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P1BigShopItemTex = P1BigShopItem3TextTex;
					break;
				case ShopItemList.FrontTower:
					P1ShopSelectRect = new Rectangle(P1ShopItem4Rect.X - 2, P1ShopItem4Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P1BigShopItemTex = P1BigShopItem4TextTex;
					break;
				case ShopItemList.RearPod:
					P1ShopSelectRect = new Rectangle(P1ShopItem5Rect.X - 2, P1ShopItem5Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P1BigShopItemTex = P1BigShopItem5TextTex;
					break;
				case ShopItemList.BackTower:
					P1ShopSelectRect = new Rectangle(P1ShopItem6Rect.X - 2, P1ShopItem6Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P1BigShopItemTex = P1BigShopItem6TextTex;
					break;
			}
			//p2
			switch (P2currentshopitem)
			{
				// Player 2 uses the same mapping with that player's own item rectangles and large
				// textures.
				case ShopItemList.FrontDrone:
					P2ShopSelectRect = new Rectangle(P2ShopItem1Rect.X - 2, P2ShopItem1Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P2BigShopItemTex = P2BigShopItem1TextTex;
					break;
				case ShopItemList.CircleDrone:
					P2ShopSelectRect = new Rectangle(P2ShopItem2Rect.X - 2, P2ShopItem2Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P2BigShopItemTex = P2BigShopItem2TextTex;
					break;
				case ShopItemList.TriangleDrone:
					P2ShopSelectRect = new Rectangle(P2ShopItem3Rect.X - 2, P2ShopItem3Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P2BigShopItemTex = P2BigShopItem3TextTex;
					break;
				case ShopItemList.FrontTower:
					P2ShopSelectRect = new Rectangle(P2ShopItem4Rect.X - 2, P2ShopItem4Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P2BigShopItemTex = P2BigShopItem4TextTex;
					break;
				case ShopItemList.RearPod:
					P2ShopSelectRect = new Rectangle(P2ShopItem5Rect.X - 2, P2ShopItem5Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P2BigShopItemTex = P2BigShopItem5TextTex;
					break;
				case ShopItemList.BackTower:
					P2ShopSelectRect = new Rectangle(P2ShopItem6Rect.X - 2, P2ShopItem6Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
					P2BigShopItemTex = P2BigShopItem6TextTex;
					break;
			}

			//If shop is not in use, no shop item is selected.
			if (isP1UsingDefence == false && isP1UsingOffence == false)
			{
				// This reset runs after the switch. On the call where a player leaves the shop,
				// the rectangle still follows the old item; it becomes empty on the next call,
				// once the item is None.
				P1currentshopitem = ShopItemList.None;
			}
			if (isP2UsingDefence == false && isP2UsingOffence == false)
			{
				P2currentshopitem = ShopItemList.None;
			}

		}

		/// <summary>
		/// Shops the use defence.
		/// </summary>
		/// <param name="player">The player.</param>
		/// <param name="trigger">if set to <c>true</c> [trigger].</param>
		public void ShopUseDefence(Microsoft.Xna.Framework.PlayerIndex player, bool trigger)
		{
			// The PlayerIndex is matched against PlayerControlIndex, so that table decides who
			// counts as player 1. An index matching neither entry is ignored.
			if (player == PlayerControlIndex[0])
			{
				if (trigger)
				{
					// The item is set to FrontDrone only on the change into the defence half.
					// While true keeps being passed, repeated calls leave whatever item is current
					// untouched.
					if (isP1UsingDefence == false)
					{
						P1currentshopitem = ShopItemList.FrontDrone;

						isP1UsingDefence = true;
					}
				}
				else
				{
					// Releasing clears only the defence flag. UpdateShop later sets the current
					// item to None if offence is not in use either.
					isP1UsingDefence = false;
				}
			}
			else if (player == PlayerControlIndex[1])
			{
				if (trigger)
				{
					if (isP2UsingDefence == false)
					{
						P2currentshopitem = ShopItemList.FrontDrone;

						isP2UsingDefence = true;
					}
				}
				else
				{
					isP2UsingDefence = false;
				}
			}
		}

		/// <summary>
		/// Shops the use offence.
		/// </summary>
		/// <param name="player">The player.</param>
		/// <param name="trigger">if set to <c>true</c> [trigger].</param>
		public void ShopUseOffence(Microsoft.Xna.Framework.PlayerIndex player, bool trigger)
		{
			if (player == PlayerControlIndex[0])
			{
				if (trigger)
				{
					if (isP1UsingOffence == false)
					{
						// Opening the offence half starts at FrontTower, the first of items 4 to 6
						// in UpdateShop. The defence and offence flags are separate, so both can
						// be set at once.
						P1currentshopitem = ShopItemList.FrontTower;

						isP1UsingOffence = true;
					}
				}
				else
				{
					// As with defence, release clears only this flag, and UpdateShop resets the
					// item once neither flag is set.
					isP1UsingOffence = false;
				}
			}
			else if (player == PlayerControlIndex[1])
			{
				if (trigger)
				{
					if (isP2UsingOffence == false)
					{
						P2currentshopitem = ShopItemList.FrontTower;

						isP2UsingOffence = true;
					}
				}
				else
				{
					isP2UsingOffence = false;
				}
			}
		}
		#endregion
	}
}
