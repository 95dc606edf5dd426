#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#if WINDOWS_PHONE
using Microsoft.Xna.Framework.Media;
using Microsoft.Devices.Sensors;
#endif
using DPSF;
#endregion

namespace Crisis
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    partial class Game2 : GameScreen
    {
        #region Update and Draw

        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(
                gameTime,
                otherScreenHasFocus,
                false
                );

            // Create a modified GameTime with the original ElapsedGameTime scaled by gametimefactor
            GameTime updateGameTime = new GameTime(gameTime.TotalGameTime, 
                TimeSpan.FromTicks(
                    (long)(gameTime.ElapsedGameTime.Ticks * gametimefactor))
                    );

            if (coveredByOtherScreen)
                pauseAlpha = Math.Min(pauseAlpha + 1f / 32, 1);
            else
                pauseAlpha = Math.Max(pauseAlpha - 1f / 32, 0);
            
            // Update stuff only if the game screen is active...
            if (IsActive == true )
            {
               
                #region Game Update Code

                // Check if instructions overlay displaying.  Disable abilities.
                if (showinstructions == true)
                {
                    // Disable Abilities while instructions overlay displaying
                    player1.CanMove = false;
                    player2.CanMove = false;
                    player1.CanShoot = false;
                    player2.CanShoot = false;
                    player1.CanEquipShoot = false;
                    player2.CanEquipShoot = false;
                    player1.CanAbility = false;
                    player2.CanAbility = false;
                    player1.CanShop = false;
                    player2.CanShop = false;
                }
                else
                {
                    // Display for x sec, no shooting
                    if (startgametimer > TimeSpan.Zero)
                    {
                        startgametimer = startgametimer - gameTime.ElapsedGameTime;

                        player1.CanMove = true;
                        player2.CanMove = true;
                        player1.CanShoot = false;
                        player2.CanShoot = false;
                        player1.CanEquipShoot = false;
                        player2.CanEquipShoot = false;
                        player1.CanAbility = true;
                        player2.CanAbility = true;
                        player1.CanShop = true;
                        player2.CanShop = true;
                    }
                    else // Enable abilities after timer reached 0
                    {
                        // Reenable Abilities
                        player1.CanMove = true;
                        player2.CanMove = true;
                        player1.CanShoot = true;
                        player2.CanShoot = true;
                        player1.CanEquipShoot = true;
                        player2.CanEquipShoot = true;
                        player1.CanAbility = true;
                        player2.CanAbility = true;
                        player1.CanShop = true;
                        player2.CanShop = true;

                        // Update Mob Spawner
                        UpdateMobSpawner(updateGameTime);
                    }
                }

                // Update the camera
                GameCamera.Update(updateGameTime);

                // Update Floor
                gamefloor.Update(updateGameTime);

                // Update Player 1
                player1.Update(updateGameTime);

                if (ScreenManager.IsSoundOn == true)
                {

                    // if Player 1 ship, shoot... and correct main weapon.
                    if (player1.shoottimer.HasCounterHit() == true && player1.CanShoot == true)
                    {
                        if (Player1Ship == PlayerShips.HailShip)
                            playershoot1.Play();
                        else if (Player1Ship == PlayerShips.ShockWaveShip)
                            playershoot2.Play();
                        else if (Player1Ship == PlayerShips.DoubleHelixShip)
                            playershoot3.Play();
                    }

                    // if Player 2 ship, shoot... and correct main weapon.
                    if (player2.shoottimer.HasCounterHit() == true && player2.CanShoot == true)
                    {
                        if (Player2Ship == PlayerShips.HailShip)
                            playershoot1.Play();
                        else if (Player2Ship == PlayerShips.ShockWaveShip)
                            playershoot2.Play();
                        else if (Player2Ship == PlayerShips.DoubleHelixShip)
                            playershoot3.Play();
                    }

                    // If Player 1 can shoot
                    if (player1.Equipment1.shoottimer.HasCounterHit() == true)
                    { if (player1.Equipment1.CanShoot == true) { } }

                    if (player2.Equipment1.shoottimer.HasCounterHit() == true)
                    { if (player2.Equipment1.CanShoot == true) { } }
                    
                }

                // Update Player 2
                player2.Update(updateGameTime);

                // Update Player 1 Shields
                foreach (Shield player1AllShields in AllPlayer1Shields)
                    player1AllShields.Update(updateGameTime);

                // Update Player 2 Shields
                foreach (Shield player2AllShields in AllPlayer2Shields)
                    player2AllShields.Update(updateGameTime);

                // Update Player 1 NPC Ships
                foreach (Ship player1NPCShips in AllPlayer1NPCShips)
                {
                    player1NPCShips.Update(updateGameTime);
                    //         MobType4
                    if (bossMob == false)
                    {
                        //Kill both Mob+Vessel before Boss spawns
                        if (player1NPCShips.IsAlive())
                        {
                            for (int j = 0; j < AllMobs.Count; j++)
                            {
                                testsphere = player1NPCShips.getHitSphere();
                                if (testsphere.Intersects(AllMobs[j].getHitSphere()))
                                {
                                    player1NPCShips.dmgHP(999);
                                    AllMobs[j].dmgHP(999);  //Mob here

                                }
                            }
                        }
                    }

                    else if (bossMob == true)
                    {
                        //Kill the Vessel after Boss spawns
                        if (player1NPCShips.IsAlive())
                        {
                            for (int j = 0; j < AllMobs.Count; j++)
                            {
                                testsphere = player1NPCShips.getHitSphere();
                                if (testsphere.Intersects(AllMobs[j].getHitSphere()))
                                {
                                    player1NPCShips.dmgHP(999);
                                }
                            }
                        }
                    }
                }

                // Update Player 2 NPC Ships
                foreach (Ship player2NPCShips in AllPlayer2NPCShips)
                {
                    player2NPCShips.Update(updateGameTime);
                    //         MobType4
                    if (bossMob == false)
                    {
                        //Kill both Mob+Vessel before Boss spawns
                        if (player2NPCShips.IsAlive())
                        {
                            for (int j = 0; j < AllMobs.Count; j++)
                            {
                                testsphere = player2NPCShips.getHitSphere();
                                if (testsphere.Intersects(AllMobs[j].getHitSphere()))
                                {
                                    player2NPCShips.dmgHP(999);
                                    AllMobs[j].dmgHP(999);  //Mob here

                                }
                            }
                        }
                    }

                    else if (bossMob == true)
                    {
                        //Kill the Vessel after Boss spawns
                        if (player2NPCShips.IsAlive())
                        {
                            for (int j = 0; j < AllMobs.Count; j++)
                            {
                                testsphere = player2NPCShips.getHitSphere();
                                if (testsphere.Intersects(AllMobs[j].getHitSphere()))
                                {
                                    player2NPCShips.dmgHP(999);
                                }
                            }
                        }
                    }
                }

                // Update Mobs
                for (int i = 0; i < AllMobs.Count; i++)
                {
                    AllMobs[i].Update(gameTime);
                    // Because AllMobs class was able to update using gameTime instead of updateGameTime

                    testsphere = player1.getHitSphere();

                    // Destory BOth if not a boss.  MobType4
                    // Boss Arrives
                    if (bossMob == false)
                    {
                        // If crash into Player 1
                        if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                        {
                            AllMobs[i].dmgHP(999);
                            player1.dmgHP(5);
                        }
                    }
                    else if (bossMob == true)
                    {
                        // If crash into Player 1
                        if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                        {
                            MobType4.bossDmg(0.1f);
                            player1.dmgHP(0.1f);
                        }
                        if (MobType4.checkBossHP() <= 0)
                        {
                            bossMob = false;
                            AllMobs[i].KILL();
                        }
                    }

                    
                    testsphere = player2.getHitSphere();

                    // Destory BOth if not a boss.  MobType4
                    // Boss Arrives
                    if (bossMob == false)
                    {
                        // If crash into Player 2
                        if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                        {
                            AllMobs[i].dmgHP(9999);
                            player2.dmgHP(5);
                        }
                    }
                    else if (bossMob == true)
                    {
                        // If crash into Player 2
                        if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                        {
                            MobType4.bossDmg(0.1f);
                            player2.dmgHP(0.1f);
                        }
                        if (MobType4.checkBossHP() <= 0)
                        {
                            bossMob = false;
                            AllMobs[i].KILL();
                        }
                    }
                   

                    if (AllMobs[i].IsActive == false)
                    {
                        AllMobs.RemoveAt(i);
                        i--;
                    }
                }

                // Update Mobs MobType5 bullets
                for (int i = 0; i < Mob5.Count; i++)
                {
                    Mob5[i].Update(updateGameTime);

                    // If crash into Player 1
                    testsphere = player1.getHitSphere();

                    if (testsphere.Intersects(Mob5[i].getHitSphere()))
                    {
                        Mob5[i].dmgHP(9999);
                        player1.dmgHP(5);
                    }

                    // If crash into Player 2
                    testsphere = player2.getHitSphere();

                    if (testsphere.Intersects(Mob5[i].getHitSphere()))
                    {
                        Mob5[i].dmgHP(9999);
                        player2.dmgHP(5);
                    }

                    if (Mob5[i].IsActive == false)
                    {
                        Mob5.RemoveAt(i);
                        i--;
                    }
                }


                // Check for bullet collisions and increase ships and mob scores.  Update Player 1 bullets.
                foreach (Bullet player1Bullets in AllPlayer1Bullets)
                {
                    player1Bullets.Update(updateGameTime);

                    //  Check for potential hits...
                    if (player1Bullets.IsActive == true)
                    {
                        // if player 2 not dead
                        if (player2.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player1Bullets.getHitBox();

                            if (testbox.Intersects(player2.getHitSphere()))
                            {
                                player1Bullets.DISABLE();
                                player2.dmgHP(player1Bullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player1Bullets.getHitSphere();

                            if (testsphere.Intersects(player2.getHitSphere()))
                            {
                                player1Bullets.DISABLE();
                                player2.dmgHP(player1Bullets.getDmg());
                                break;
                            }
                        }

                        // if Player2AbilityShield deployed, check hit
                        if (Player2AbilityShield != null && Player2AbilityShield.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player1Bullets.getHitBox();

                            if (testbox.Intersects(Player2AbilityShield.getHitSphere()))
                            {
                                player1Bullets.DISABLE();
                                Player2AbilityShield.dmgHP(player1Bullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player1Bullets.getHitSphere();

                            if (testsphere.Intersects(Player2AbilityShield.getHitSphere()))
                            {
                                player1Bullets.DISABLE();
                                Player2AbilityShield.dmgHP(player1Bullets.getDmg());
                                break;
                            }
                        }

                        // Sequential Circuit possible danger
                        foreach (Shield player2AllShields in AllPlayer2Shields)
                        {
                            if (player2AllShields.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player1Bullets.getHitBox();

                                if (testbox.Intersects(player2AllShields.getHitBox()))
                                {
                                    player1Bullets.DISABLE();
                                    player2AllShields.dmgHP(player1Bullets.getDmg());
                                    if (player2AllShields.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 2*Player1scoremulti;


                                    break;
                                }

                                testsphere = (BoundingSphere)player1Bullets.getHitSphere();

                                if (testsphere.Intersects(player2AllShields.getHitBox()))
                                {
                                    player1Bullets.DISABLE();
                                    player2AllShields.dmgHP(player1Bullets.getDmg());
                                    if (player2AllShields.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 2*Player1scoremulti;


                                    break;
                                }
                            }
                        }

                        // Player 2 NPC Ships
                        foreach (Ship player2NPCShips in AllPlayer2NPCShips)
                        {
                            if (player2NPCShips.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player1Bullets.getHitBox();

                                if (testbox.Intersects(player2NPCShips.getHitSphere()))
                                {
                                    player1Bullets.DISABLE();
                                    player2NPCShips.dmgHP(player1Bullets.getDmg());
                                    if (player2NPCShips.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 5*Player1scoremulti;


                                    break;
                                }

                                testsphere = (BoundingSphere)player1Bullets.getHitSphere();

                                if (testsphere.Intersects(player2NPCShips.getHitSphere()))
                                {
                                    player1Bullets.DISABLE();
                                    player2NPCShips.dmgHP(player1Bullets.getDmg());
                                    if (player2NPCShips.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 5*Player1scoremulti;


                                    break;
                                }
                            }
                        }

                        // Mobs     MobType4
                        foreach (Mob mob in AllMobs)
                        {
                            if (mob.IsAlive() == true)
                            {
                                if (bossMob == false)
                                {
                                    testbox = (BoundingBox)player1Bullets.getHitBox();

                                    if (testbox.Intersects(mob.getHitSphere()))
                                    {
                                        player1Bullets.DISABLE();
                                        mob.dmgHP(player1Bullets.getDmg());
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player1Money += 3*Player1scoremulti;


                                        break;
                                    }

                                    testsphere = (BoundingSphere)player1Bullets.getHitSphere();

                                    if (testsphere.Intersects(mob.getHitSphere()))
                                    {
                                        player1Bullets.DISABLE();
                                        mob.dmgHP(player1Bullets.getDmg());
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player1Money += 3*Player1scoremulti;


                                        break;
                                    }

                                }
                                else if (bossMob == true)
                                {
                                    testsphere = (BoundingSphere)player1Bullets.getHitSphere();

                                    if (testsphere.Intersects(mob.getHitSphere()))
                                    {
                                        player1Bullets.DISABLE();
                                        MobType4.bossDmg(player1Bullets.getDmg());
                                        
                                        // PIERCING BULLETS OR BULLETS BETTER DESTROY BOSSES
                                        if (MobType4.checkBossHP() <= 0)
                                        {
                                            bossMob = false;
                                            for (int j = 0; j < AllMobs.Count; j++)
                                            {
                                                AllMobs[j].KILL();
                                            }
                                        }
                                    }
                                }

                            }
                        }

                        //Mob5 Bullets
                        foreach (Mob mob5 in Mob5)
                        {
                            if (mob5.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player1Bullets.getHitBox();

                                if (testbox.Intersects(mob5.getHitSphere()))
                                {
                                    player1Bullets.DISABLE();
                                    mob5.dmgHP(player1Bullets.getDmg());
                                    if (mob5.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 3*Player1scoremulti;


                                    break;
                                }

                                testsphere = (BoundingSphere)player1Bullets.getHitSphere();

                                if (testsphere.Intersects(mob5.getHitSphere()))
                                {
                                    player1Bullets.DISABLE();
                                    mob5.dmgHP(player1Bullets.getDmg());
                                    if (mob5.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 3*Player1scoremulti;


                                    break;
                                }

                            }
                        }
                    }
                } // End of player 1's foreach bullets loop

                // Remove inactive 1 normal bullets from game list after check potential collisions
                for (int i = 0; i < AllPlayer1Bullets.Count; i++)
                {
                    if (AllPlayer1Bullets[i].IsActive == false)
                    {
                        AllPlayer1Bullets.RemoveAt(i);
                        i--;
                    }
                }

                // Check for bullet collisions and increase ships and mob scores.  Update Player 2 bullets.
                foreach (Bullet player2Bullets in AllPlayer2Bullets)
                {
                    player2Bullets.Update(updateGameTime);

                    //  Check for potential hits...
                    if (player2Bullets.IsActive == true)
                    {
                        // if player 1 not dead
                        if (player1.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player2Bullets.getHitBox();

                            if (testbox.Intersects(player1.getHitSphere()))
                            {
                                player2Bullets.DISABLE();
                                player1.dmgHP(player2Bullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player2Bullets.getHitSphere();

                            if (testsphere.Intersects(player1.getHitSphere()))
                            {
                                player2Bullets.DISABLE();
                                player1.dmgHP(player2Bullets.getDmg());
                                break;
                            }
                        }

                        // if Player1AbilityShield deployed, check hit
                        if (Player1AbilityShield != null && Player1AbilityShield.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player2Bullets.getHitBox();

                            if (testbox.Intersects(Player1AbilityShield.getHitSphere()))
                            {
                                player2Bullets.DISABLE();
                                Player1AbilityShield.dmgHP(player2Bullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player2Bullets.getHitSphere();

                            if (testsphere.Intersects(Player1AbilityShield.getHitSphere()))
                            {
                                player2Bullets.DISABLE();
                                Player1AbilityShield.dmgHP(player2Bullets.getDmg());
                                break;
                            }
                        }

                        // Sequential Circuit possible danger
                        foreach (Shield player1AllShields in AllPlayer1Shields)
                        {
                            if (player1AllShields.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player2Bullets.getHitBox();

                                if (testbox.Intersects(player1AllShields.getHitBox()))
                                {
                                    player2Bullets.DISABLE();
                                    player1AllShields.dmgHP(player2Bullets.getDmg());
                                    if (player1AllShields.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 2*Player2scoremulti;


                                    break;
                                }

                                testsphere = (BoundingSphere)player2Bullets.getHitSphere();

                                if (testsphere.Intersects(player1AllShields.getHitBox()))
                                {
                                    player2Bullets.DISABLE();
                                    player1AllShields.dmgHP(player2Bullets.getDmg());
                                    if (player1AllShields.IsAlive() == true)
                                        break;
                                    else
                                       Player2Money += 2*Player2scoremulti;


                                    break;
                                }
                            }
                        }

                        // Player1 NPC Ships
                        foreach (Ship player1NPCShips in AllPlayer1NPCShips)
                        {
                            if (player1NPCShips.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player2Bullets.getHitBox();

                                if (testbox.Intersects(player1NPCShips.getHitSphere()))
                                {
                                    player2Bullets.DISABLE();
                                    player1NPCShips.dmgHP(player2Bullets.getDmg());
                                    if (player1NPCShips.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 5*Player2scoremulti;


                                    break;
                                }

                                testsphere = (BoundingSphere)player2Bullets.getHitSphere();

                                if (testsphere.Intersects(player1NPCShips.getHitSphere()))
                                {
                                    player2Bullets.DISABLE();
                                    player1NPCShips.dmgHP(player2Bullets.getDmg());
                                    if (player1NPCShips.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 5*Player2scoremulti;


                                    break;
                                }
                            }
                        }

                        // Mobs   MobType4
                        foreach (Mob mob in AllMobs)
                        {
                            if (mob.IsAlive() == true)
                            {
                                if (bossMob == false)
                                {
                                    testbox = (BoundingBox)player2Bullets.getHitBox();

                                    if (testbox.Intersects(mob.getHitSphere()))
                                    {
                                        player2Bullets.DISABLE();
                                        mob.dmgHP(player2Bullets.getDmg());
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player2Money += 3*Player2scoremulti;


                                        break;
                                    }

                                    testsphere = (BoundingSphere)player2Bullets.getHitSphere();

                                    if (testsphere.Intersects(mob.getHitSphere()))
                                    {
                                        player2Bullets.DISABLE();
                                        mob.dmgHP(player2Bullets.getDmg());
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player2Money += 3*Player2scoremulti;


                                        break;
                                    }
                                }

                                else if (bossMob == true)
                                {
                                    testsphere = (BoundingSphere)player2Bullets.getHitSphere();

                                    if (testsphere.Intersects(mob.getHitSphere()))
                                    {
                                        player2Bullets.DISABLE();
                                        MobType4.bossDmg(player2Bullets.getDmg());
                                        if (mob.IsAlive() == false)
                                            Player2Money += 3*Player2scoremulti;
                                    }

                                    for (int j = 0; j < AllMobs.Count; j++)
                                    {
                                        if (MobType4.checkBossHP() <= 0)
                                        {
                                            bossMob = false;
                                            AllMobs[j].KILL();

                                        }
                                    }
                                }
                            }
                        }

                        // Mobs5  Bullets
                        foreach (Mob mob5 in Mob5)
                        {
                            if (mob5.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player2Bullets.getHitBox();

                                if (testbox.Intersects(mob5.getHitSphere()))
                                {
                                    player2Bullets.DISABLE();
                                    mob5.dmgHP(player2Bullets.getDmg());
                                    if (mob5.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 3*Player2scoremulti;


                                    break;
                                }

                                testsphere = (BoundingSphere)player2Bullets.getHitSphere();

                                if (testsphere.Intersects(mob5.getHitSphere()))
                                {
                                    player2Bullets.DISABLE();
                                    mob5.dmgHP(player2Bullets.getDmg());
                                    if (mob5.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 3*Player2scoremulti;


                                    break;
                                }
                            }
                        }
                    }
                } // End of player 2's foreach bullets loop

                // Remove inactive 2 normal bullets from game list after check potential collisions
                for (int i = 0; i < AllPlayer2Bullets.Count; i++)
                {
                    if (AllPlayer2Bullets[i].IsActive == false)
                    {
                        AllPlayer2Bullets.RemoveAt(i);
                        i--;
                    }
                }



                // Check for bullet collisions and increase ships and mob scores.  Update Player 1 Piercing bullets.
                foreach (PiercingBullet player1PiercingBullets in AllPlayer1PiercingBullets)
                {
                    player1PiercingBullets.Update(updateGameTime);

                    //  Check for potential hits...
                    if (player1PiercingBullets.IsActive == true)
                    {
                        // if player 2 not dead
                        if (player2.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player1PiercingBullets.getHitBox();

                            if (testbox.Intersects(player2.getHitSphere()))
                            {
                                player1PiercingBullets.DISABLE();
                                player2.dmgHP(player1PiercingBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player1PiercingBullets.getHitSphere();

                            if (testsphere.Intersects(player2.getHitSphere()))
                            {
                                player1PiercingBullets.DISABLE();
                                player2.dmgHP(player1PiercingBullets.getDmg());
                                break;
                            }
                        }

                        // Sequential Circuit possible danger
                        foreach (Shield player2AllShields in AllPlayer2Shields)
                        {
                            if (player2AllShields.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player1PiercingBullets.getHitBox();

                                if (testbox.Intersects(player2AllShields.getHitBox()))
                                {
                                    if (player1PiercingBullets.isLastObject(player2AllShields) == true) // If last object hit don't deal damage
                                        break;

                                    player2AllShields.dmgHP(player1PiercingBullets.getDmg());  // Otherwise deal dmg
                                    if (player2AllShields.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 2*Player1scoremulti;


                                    break;
                                }

                                testsphere = (BoundingSphere)player1PiercingBullets.getHitSphere();

                                if (testsphere.Intersects(player2AllShields.getHitBox()))
                                {
                                    if (player1PiercingBullets.isLastObject(player2AllShields) == true)  // If last object hit don't deal damage
                                        break;

                                    player2AllShields.dmgHP(player1PiercingBullets.getDmg());  // Otherwise deal dmg
                                    if (player2AllShields.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 2*Player1scoremulti;


                                    break;
                                }
                            }
                        }

                        // Player 2 NPC Ships
                        foreach (Ship player2NPCShips in AllPlayer2NPCShips)
                        {
                            if (player2NPCShips.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player1PiercingBullets.getHitBox();

                                if (testbox.Intersects(player2NPCShips.getHitSphere()))
                                {
                                    if (player1PiercingBullets.isLastObject(player2NPCShips) == true)  // If last object hit don't deal damage
                                        break;

                                    player2NPCShips.dmgHP(player1PiercingBullets.getDmg());
                                    if (player2NPCShips.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 5*Player1scoremulti;

                                    break;
                                }

                                testsphere = (BoundingSphere)player1PiercingBullets.getHitSphere();

                                if (testsphere.Intersects(player2NPCShips.getHitSphere()))
                                {
                                    if (player1PiercingBullets.isLastObject(player2NPCShips) == true)  // If last object hit don't deal damage
                                        break;

                                    player2NPCShips.dmgHP(player1PiercingBullets.getDmg());  // Otherwise deal dmg
                                    if (player2NPCShips.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 5*Player1scoremulti;


                                    break;
                                }
                            }
                        }

                        // Mobs   MobType4
                        foreach (Mob mob in AllMobs)
                        {
                            if (bossMob == false)
                            {
                                if (mob.IsAlive() == true)
                                {
                                    testbox = (BoundingBox)player1PiercingBullets.getHitBox();

                                    if (testbox.Intersects(mob.getHitSphere()))
                                    {
                                        if (player1PiercingBullets.isLastObject(mob) == true)  // If last object hit don't deal damage
                                            break;

                                        mob.dmgHP(player1PiercingBullets.getDmg());
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player1Money += 3*Player1scoremulti;


                                        break;
                                    }

                                    testsphere = (BoundingSphere)player1PiercingBullets.getHitSphere();

                                    if (testsphere.Intersects(mob.getHitSphere()))
                                    {
                                        if (player1PiercingBullets.isLastObject(mob) == true)  // If last object hit don't deal damage
                                            break;

                                        mob.dmgHP(player1PiercingBullets.getDmg());  // Otherwise deal dmg
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player1Money += 3*Player1scoremulti;


                                        break;
                                    }
                                }
                            }
                            else if (bossMob == true)
                            {
                                testsphere = (BoundingSphere)player1PiercingBullets.getHitSphere();

                                if (testsphere.Intersects(mob.getHitSphere()))
                                {
                                    player1PiercingBullets.DISABLE();
                                    MobType4.bossDmg(player1PiercingBullets.getDmg());
                                    if (MobType4.checkBossHP() <= 0)
                                    {
                                        bossMob = false;
                                        for (int j = 0; j < AllMobs.Count; j++)
                                        {
                                            AllMobs[j].KILL();
                                        }

                                    }

                                    break;
                                }
                            }
                        }
                    }
                } // End of player 1's foreach PIERCING bullets loop

                // Remove inactive 1 Piercing bullets from game list after check potential collisions
                for (int i = 0; i < AllPlayer1PiercingBullets.Count; i++)
                {
                    if (AllPlayer1PiercingBullets[i].IsActive == false)
                    {
                        AllPlayer1PiercingBullets.RemoveAt(i);
                        i--;
                    }
                }



                // Check for bullet collisions and increase ships and mob scores.  Update Player 1 HOMING bullets.
                foreach (Bullet player1HomingBullets in AllPlayer1HomingBullets)
                {
                    player1HomingBullets.Update(updateGameTime);

                    //  Check for potential hits...
                    if (player1HomingBullets.IsActive == true)
                    {
                        // if player 2 not dead
                        if (player2.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player1HomingBullets.getHitBox();

                            if (testbox.Intersects(player2.getHitSphere()))
                            {
                                player1HomingBullets.DISABLE();
                                player2.dmgHP(player1HomingBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player1HomingBullets.getHitSphere();

                            if (testsphere.Intersects(player2.getHitSphere()))
                            {
                                player1HomingBullets.DISABLE();
                                player2.dmgHP(player1HomingBullets.getDmg());
                                break;
                            }
                        }

                        // if Player2AbilityShield deployed, check hit
                        if (Player2AbilityShield != null && Player2AbilityShield.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player1HomingBullets.getHitBox();

                            if (testbox.Intersects(Player2AbilityShield.getHitSphere()))
                            {
                                player1HomingBullets.DISABLE();
                                Player2AbilityShield.dmgHP(player1HomingBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player1HomingBullets.getHitSphere();

                            if (testsphere.Intersects(Player2AbilityShield.getHitSphere()))
                            {
                                player1HomingBullets.DISABLE();
                                Player2AbilityShield.dmgHP(player1HomingBullets.getDmg());
                                break;
                            }
                        }

                        // Sequential Circuit possible danger
                        foreach (Shield player2AllShields in AllPlayer2Shields)
                        {
                            if (player2AllShields.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player1HomingBullets.getHitBox();

                                if (testbox.Intersects(player2AllShields.getHitBox()))
                                {
                                    player1HomingBullets.DISABLE();
                                    player2AllShields.dmgHP(player1HomingBullets.getDmg());
                                    if (player2AllShields.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 2*Player1scoremulti;



                                    break;
                                }

                                testsphere = (BoundingSphere)player1HomingBullets.getHitSphere();

                                if (testsphere.Intersects(player2AllShields.getHitBox()))
                                {
                                    player1HomingBullets.DISABLE();
                                    player2AllShields.dmgHP(player1HomingBullets.getDmg());
                                    if (player2AllShields.IsAlive() == true)
                                        break;
                                    else
                                       Player1Money += 2*Player1scoremulti;


                                    break;
                                }
                            }
                        }

                        // Player 2 NPC Ships
                        foreach (Ship player2NPCShips in AllPlayer2NPCShips)
                        {
                            if (player2NPCShips.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player1HomingBullets.getHitBox();

                                if (testbox.Intersects(player2NPCShips.getHitSphere()))
                                {
                                    player1HomingBullets.DISABLE();
                                    player2NPCShips.dmgHP(player1HomingBullets.getDmg());
                                    if (player2NPCShips.IsAlive() == true)
                                        break;
                                    else
                                        Player1Money += 5*Player1scoremulti;


                                    break;
                                }

                                testsphere = (BoundingSphere)player1HomingBullets.getHitSphere();

                                if (testsphere.Intersects(player2NPCShips.getHitSphere()))
                                {
                                    player1HomingBullets.DISABLE();
                                    player2NPCShips.dmgHP(player1HomingBullets.getDmg());
                                    if (player2NPCShips.IsAlive() == true)
                                        break;
                                    else
                                       Player1Money += 5*Player1scoremulti;


                                    break;
                                }
                            }
                        }

                        // Mobs   MobType4
                        foreach (Mob mob in AllMobs)
                        {
                            if (mob.IsAlive() == true)
                            {
                                if (bossMob == false)
                                {
                                    testbox = (BoundingBox)player1HomingBullets.getHitBox();

                                    if (testbox.Intersects(mob.getHitSphere()))
                                    {
                                        player1HomingBullets.DISABLE();
                                        mob.dmgHP(player1HomingBullets.getDmg());
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player1Money += 3*Player1scoremulti; 


                                        break;
                                    }

                                    testsphere = (BoundingSphere)player1HomingBullets.getHitSphere();

                                    if (testsphere.Intersects(mob.getHitSphere()))
                                    {
                                        player1HomingBullets.DISABLE();
                                        mob.dmgHP(player1HomingBullets.getDmg());
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player1Money += 3*Player1scoremulti; 


                                        break;
                                    }
                                }

                                else if (bossMob == true)
                                {
                                    testsphere = (BoundingSphere)player1HomingBullets.getHitSphere();

                                    if (testsphere.Intersects(mob.getHitSphere()))
                                    {
                                        player1HomingBullets.DISABLE();
                                        MobType4.bossDmg(player1HomingBullets.getDmg());

                                        if (MobType4.checkBossHP() <= 0)
                                        {
                                            bossMob = false;
                                            for (int j = 0; j < AllMobs.Count; j++)
                                            {
                                                AllMobs[j].KILL();
                                            }
                                        }

                                        break;
                                    }
                                }
                            }
                        }
                    }
                } // End of player 1's foreach HOMING bullets loop

                // Remove inactive 1 HOMING bullets from game list after check potential collisions
                for (int i = 0; i < AllPlayer1HomingBullets.Count; i++)
                {
                    if (AllPlayer1HomingBullets[i].IsActive == false)
                    {
                        AllPlayer1HomingBullets.RemoveAt(i);
                        i--;
                    }
                }


                // Check for bullet collisions and increase ships and mob scores.  Update Player 1 Cancel bullets.
                foreach (Bullet player1CancelBullets in AllPlayer1CancelBullets)
                {
                    player1CancelBullets.Update(updateGameTime);

                    //  Check for potential hits...
                    if (player1CancelBullets.IsActive == true)
                    {
                        // if player 2 not dead
                        if (player2.IsAlive() == true)
                        {
                            // 1 possible null check here
                            if (player1CancelBullets.getHitBox() != null)
                            {
                                testbox = (BoundingBox)player1CancelBullets.getHitBox();

                                if (testbox.Intersects(player2.getHitSphere()))
                                {
                                    player1CancelBullets.DISABLE();
                                    player2.dmgHP(player1CancelBullets.getDmg());
                                    break;
                                }
                            }
                            // 2 possible null check here
                            if (player1CancelBullets.getHitSphere() != null)
                            {
                                testsphere = (BoundingSphere)player1CancelBullets.getHitSphere();

                                if (testsphere.Intersects(player2.getHitSphere()))
                                {
                                    player1CancelBullets.DISABLE();
                                    player2.dmgHP(player1CancelBullets.getDmg());
                                    break;
                                }
                            }
                            // 3 If both possible ways fail, means something wrong
                            else
                                throw new Exception();
                        }
                        // Player 2 bullets
                        foreach (Bullet player2Bullets in AllPlayer2Bullets)
                        {
                            if (player2Bullets.IsActive == true)
                            {
                                // 1 possible null check
                                if (player1CancelBullets.getHitBox() != null)
                                {
                                    testbox = (BoundingBox)player1CancelBullets.getHitBox();

                                    if (testbox.Intersects((BoundingSphere)player2Bullets.getHitSphere()))
                                    {
                                        player1CancelBullets.DISABLE();
                                        player2Bullets.DISABLE();
                                        break;
                                    }
                                }
                                // 2 possible null check
                                if (player1CancelBullets.getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)player1CancelBullets.getHitSphere();

                                    if (testsphere.Intersects((BoundingSphere)player2Bullets.getHitSphere()))
                                    {
                                        player1CancelBullets.DISABLE();
                                        player2Bullets.DISABLE();
                                        break;
                                    }
                                }
                                // If both possible ways fail, means something wrong
                                else
                                    throw new Exception();
                            }
                        }

                        //Mob bullets
                        foreach (Bullet mobBullets in AllMobsBullets)
                        {
                            if (mobBullets.IsActive == true)
                            {
                                // 1 possible null check
                                if (player1CancelBullets.getHitBox() != null)
                                {
                                    testbox = (BoundingBox)player1CancelBullets.getHitBox();

                                    if (testbox.Intersects((BoundingSphere)mobBullets.getHitSphere()))
                                    {
                                        player1CancelBullets.DISABLE();
                                        mobBullets.DISABLE();
                                        break;
                                    }
                                }
                                // 2 possible null check
                                if (player1CancelBullets.getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)player1CancelBullets.getHitSphere();

                                    if (testsphere.Intersects((BoundingSphere)mobBullets.getHitSphere()))
                                    {
                                        player1CancelBullets.DISABLE();
                                        mobBullets.DISABLE();
                                        break;
                                    }
                                }
                                // If both possible ways fail, means something wrong
                                else
                                    throw new Exception();
                            }
                        }

                        // if Player2AbilityShield deployed, check hit
                        if (Player2AbilityShield != null && Player2AbilityShield.IsAlive() == true)
                        {
                            // 1 possible null value check
                            if (player1CancelBullets.getHitBox() != null)
                            {
                                testbox = (BoundingBox)player1CancelBullets.getHitBox();

                                if (testbox.Intersects(Player2AbilityShield.getHitSphere()))
                                {
                                    player1CancelBullets.DISABLE();
                                    Player2AbilityShield.dmgHP(player1CancelBullets.getDmg());
                                    break;
                                }
                            }
                            // 2 possible null value check
                            if (player1CancelBullets.getHitSphere() != null)
                            {
                                testsphere = (BoundingSphere)player1CancelBullets.getHitSphere();

                                if (testsphere.Intersects(Player2AbilityShield.getHitSphere()))
                                {
                                    player1CancelBullets.DISABLE();
                                    Player2AbilityShield.dmgHP(player1CancelBullets.getDmg());
                                    break;
                                }
                            }
                            // If both possible ways fail, means something wrong
                            else
                                throw new Exception();
                        }

                        // Sequential Circuit possible danger
                        foreach (Shield player2AllShields in AllPlayer2Shields)
                        {
                            if (player2AllShields.IsAlive() == true)
                            {
                                // 1 possible null check
                                if (player1CancelBullets.getHitBox() != null)
                                {
                                    testbox = (BoundingBox)player1CancelBullets.getHitBox();

                                    if (testbox.Intersects(player2AllShields.getHitBox()))
                                    {
                                        player1CancelBullets.DISABLE();
                                        player2AllShields.dmgHP(player1CancelBullets.getDmg());
                                        if (player2AllShields.IsAlive() == true)
                                            break;
                                        else
                                            Player1Money += 2*Player1scoremulti;


                                        break;
                                    }
                                }
                                // 2 possible null check
                                if (player1CancelBullets.getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)player1CancelBullets.getHitSphere();

                                    if (testsphere.Intersects(player2AllShields.getHitBox()))
                                    {
                                        player1CancelBullets.DISABLE();
                                        player2AllShields.dmgHP(player1CancelBullets.getDmg());
                                        if (player2AllShields.IsAlive() == true)
                                            break;
                                        else
                                            Player1Money += 2*Player1scoremulti;


                                        break;
                                    }
                                }
                                // If both possible ways fail, means something wrong
                                else
                                    throw new Exception();
                            }
                        }

                        // Player 2 NPC Ships
                        foreach (Ship player2NPCShips in AllPlayer2NPCShips)
                        {
                            if (player2NPCShips.IsAlive() == true)
                            {
                                // 1 possible null check
                                if (player1CancelBullets.getHitBox() != null)
                                {
                                    testbox = (BoundingBox)player1CancelBullets.getHitBox();

                                    if (testbox.Intersects(player2NPCShips.getHitSphere()))
                                    {
                                        player1CancelBullets.DISABLE();
                                        player2NPCShips.dmgHP(player1CancelBullets.getDmg());
                                        if (player2NPCShips.IsAlive() == true)
                                            break;
                                        else
                                            Player1Money += 5*Player1scoremulti;


                                        break;
                                    }
                                }
                                // 2 possible null check
                                if (player1CancelBullets.getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)player1CancelBullets.getHitSphere();

                                    if (testsphere.Intersects(player2NPCShips.getHitSphere()))
                                    {
                                        player1CancelBullets.DISABLE();
                                        player2NPCShips.dmgHP(player1CancelBullets.getDmg());
                                        if (player2NPCShips.IsAlive() == true)
                                            break;
                                        else
                                            Player1Money += 5*Player1scoremulti;


                                        break;
                                    }
                                }
                                // If both possible ways fail, means something wrong
                                else
                                    throw new Exception();
                            }
                        }

                        // Mobs   MobType4
                        foreach (Mob mob in AllMobs)
                        {
                            if (mob.IsAlive() == true)
                            {
                                if (bossMob == false)
                                {
                                    // 1 possible null check
                                    if (player1CancelBullets.getHitBox() != null)
                                    {
                                        testbox = (BoundingBox)player1CancelBullets.getHitBox();

                                        if (testbox.Intersects(mob.getHitSphere()))
                                        {
                                            player1CancelBullets.DISABLE();
                                            mob.dmgHP(player1CancelBullets.getDmg());
                                            if (mob.IsAlive() == true)
                                                break;
                                            else
                                                Player1Money += 3*Player1scoremulti;


                                            break;
                                        }
                                    }
                                    // 2 possible null check
                                    if (player1CancelBullets.getHitSphere() != null)
                                    {
                                        testsphere = (BoundingSphere)player1CancelBullets.getHitSphere();

                                        if (testsphere.Intersects(mob.getHitSphere()))
                                        {
                                            player1CancelBullets.DISABLE();
                                            mob.dmgHP(player1CancelBullets.getDmg());
                                            if (mob.IsAlive() == true)
                                                break;
                                            else
                                                Player1Money += 3*Player1scoremulti;


                                            break;
                                        }
                                    }
                                    // If both possible ways fail, means something is wrong
                                    else
                                        throw new Exception();
                                }

                                else if (bossMob == true)
                                {
                                    // 2 possible null check
                                    if (player1CancelBullets.getHitSphere() != null)
                                    {
                                        testsphere = (BoundingSphere)player1CancelBullets.getHitSphere();

                                        if (testsphere.Intersects(mob.getHitSphere()))
                                        {
                                            player1CancelBullets.DISABLE();
                                            MobType4.bossDmg(player1CancelBullets.getDmg());
                                            if (MobType4.checkBossHP() > 0)
                                                break;

                                            else
                                            {
                                                for (int j = 0; j < AllMobs.Count; j++)
                                                {
                                                    if (MobType4.checkBossHP() <= 0)
                                                    {
                                                        bossMob = false;
                                                        AllMobs[j].KILL();
                                                    }
                                                }
                                            }


                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                } // End of player 1's foreach CANCEL bullets loop

                // Remove inactive 1 Cancel bullets from game list after check potential collisions
                for (int i = 0; i < AllPlayer1CancelBullets.Count; i++)
                {
                    if (AllPlayer1CancelBullets[i].IsActive == false)
                    {
                        AllPlayer1CancelBullets.RemoveAt(i);
                        i--;
                    }
                }


                // Check for bullet collisions and increase ships and mob scores.  Update Player 2 Piercing bullets.
                foreach (PiercingBullet player2PiercingBullets in AllPlayer2PiercingBullets)
                {
                    player2PiercingBullets.Update(updateGameTime);

                    //  Check for potential hits...
                    if (player2PiercingBullets.IsActive == true)
                    {
                        // if player 1 not dead
                        if (player1.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player2PiercingBullets.getHitBox();

                            if (testbox.Intersects(player1.getHitSphere()))
                            {
                                player2PiercingBullets.DISABLE();
                                player1.dmgHP(player2PiercingBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player2PiercingBullets.getHitSphere();

                            if (testsphere.Intersects(player1.getHitSphere()))
                            {
                                player2PiercingBullets.DISABLE();
                                player1.dmgHP(player2PiercingBullets.getDmg());
                                break;
                            }
                        }

                        // Sequential Circuit possible danger
                        foreach (Shield player1AllShields in AllPlayer1Shields)
                        {
                            if (player1AllShields.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player2PiercingBullets.getHitBox();

                                if (testbox.Intersects(player1AllShields.getHitBox()))
                                {
                                    if (player2PiercingBullets.isLastObject(player1AllShields) == true) // If last object hit don't deal damage
                                        break;

                                    player1AllShields.dmgHP(player2PiercingBullets.getDmg());  // Otherwise deal dmg
                                    if (player1AllShields.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 2*Player2scoremulti;


                                    break;
                                }

                                testsphere = (BoundingSphere)player2PiercingBullets.getHitSphere();

                                if (testsphere.Intersects(player1AllShields.getHitBox()))
                                {
                                    if (player2PiercingBullets.isLastObject(player1AllShields) == true)  // If last object hit don't deal damage
                                        break;

                                    player1AllShields.dmgHP(player2PiercingBullets.getDmg());  // Otherwise deal dmg
                                    if (player1AllShields.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 2*Player2scoremulti;


                                    break;
                                }
                            }
                        }

                        // Player1 NPC Ships
                        foreach (Ship player1NPCShips in AllPlayer1NPCShips)
                        {
                            if (player1NPCShips.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player2PiercingBullets.getHitBox();

                                if (testbox.Intersects(player1NPCShips.getHitSphere()))
                                {
                                    if (player2PiercingBullets.isLastObject(player1NPCShips) == true)  // If last object hit don't deal damage
                                        break;

                                    player1NPCShips.dmgHP(player2PiercingBullets.getDmg());
                                    if (player1NPCShips.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 5*Player2scoremulti;

                                    break;
                                }

                                testsphere = (BoundingSphere)player2PiercingBullets.getHitSphere();

                                if (testsphere.Intersects(player1NPCShips.getHitSphere()))
                                {
                                    if (player2PiercingBullets.isLastObject(player1NPCShips) == true)  // If last object hit don't deal damage
                                        break;

                                    player1NPCShips.dmgHP(player2PiercingBullets.getDmg());  // Otherwise deal dmg
                                    if (player1NPCShips.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 5*Player2scoremulti;


                                    break;
                                }
                            }
                        }

                        // Mobs   MobType4
                        foreach (Mob mob in AllMobs)
                        {
                            if (bossMob == false)
                            {
                                if (mob.IsAlive() == true)
                                {
                                    testbox = (BoundingBox)player2PiercingBullets.getHitBox();

                                    if (testbox.Intersects(mob.getHitSphere()))
                                    {
                                        if (player2PiercingBullets.isLastObject(mob) == true)  // If last object hit don't deal damage
                                            break;

                                        mob.dmgHP(player2PiercingBullets.getDmg());
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player2Money += 3*Player2scoremulti;


                                        break;
                                    }

                                    testsphere = (BoundingSphere)player2PiercingBullets.getHitSphere();

                                    if (testsphere.Intersects(mob.getHitSphere()))
                                    {
                                        if (player2PiercingBullets.isLastObject(mob) == true)  // If last object hit don't deal damage
                                            break;

                                        mob.dmgHP(player2PiercingBullets.getDmg());  // Otherwise deal dmg
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player2Money += 3*Player2scoremulti;


                                        break;
                                    }
                                }
                            }
                            else if (bossMob == true)
                            {
                                testsphere = (BoundingSphere)player2PiercingBullets.getHitSphere();

                                if (testsphere.Intersects(mob.getHitSphere()))
                                {
                                    player2PiercingBullets.DISABLE();
                                    MobType4.bossDmg(player2PiercingBullets.getDmg());
                                    if (MobType4.checkBossHP() <= 0)
                                    {
                                        bossMob = false;

                                        for (int j = 0; j < AllMobs.Count; j++)
                                        {
                                            AllMobs[j].KILL();
                                        }

                                    }

                                    break;
                                }
                            }
                        }
                    }
                } // End of player 2's foreach PIERCING bullets loop

                // Remove inactive 2 Piercing bullets from game list after check potential collisions
                for (int i = 0; i < AllPlayer2PiercingBullets.Count; i++)
                {
                    if (AllPlayer2PiercingBullets[i].IsActive == false)
                    {
                        AllPlayer2PiercingBullets.RemoveAt(i);
                        i--;
                    }
                }

                // Check for bullet collisions and increase ships and mob scores.  Update Player 2 HOMING bullets.
                foreach (Bullet player2HomingBullets in AllPlayer2HomingBullets)
                {
                    player2HomingBullets.Update(updateGameTime);

                    //  Check for potential hits...
                    if (player2HomingBullets.IsActive == true)
                    {
                        // if player 1 not dead
                        if (player1.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player2HomingBullets.getHitBox();

                            if (testbox.Intersects(player1.getHitSphere()))
                            {
                                player2HomingBullets.DISABLE();
                                player1.dmgHP(player2HomingBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player2HomingBullets.getHitSphere();

                            if (testsphere.Intersects(player1.getHitSphere()))
                            {
                                player2HomingBullets.DISABLE();
                                player1.dmgHP(player2HomingBullets.getDmg());
                                break;
                            }
                        }

                        // if Player1AbilityShield deployed, check hit
                        if (Player1AbilityShield != null && Player1AbilityShield.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player2HomingBullets.getHitBox();

                            if (testbox.Intersects(Player1AbilityShield.getHitSphere()))
                            {
                                player2HomingBullets.DISABLE();
                                Player1AbilityShield.dmgHP(player2HomingBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player2HomingBullets.getHitSphere();

                            if (testsphere.Intersects(Player1AbilityShield.getHitSphere()))
                            {
                                player2HomingBullets.DISABLE();
                                Player1AbilityShield.dmgHP(player2HomingBullets.getDmg());
                                break;
                            }
                        }

                        // Sequential Circuit possible danger
                        foreach (Shield player1AllShields in AllPlayer1Shields)
                        {
                            if (player1AllShields.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player2HomingBullets.getHitBox();

                                if (testbox.Intersects(player1AllShields.getHitBox()))
                                {
                                    player2HomingBullets.DISABLE();
                                    player1AllShields.dmgHP(player2HomingBullets.getDmg());
                                    if (player1AllShields.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 2*Player2scoremulti;


                                    break;
                                }

                                testsphere = (BoundingSphere)player2HomingBullets.getHitSphere();

                                if (testsphere.Intersects(player1AllShields.getHitBox()))
                                {
                                    player2HomingBullets.DISABLE();
                                    player1AllShields.dmgHP(player2HomingBullets.getDmg());
                                    if (player1AllShields.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 2*Player2scoremulti;


                                    break;
                                }
                            }
                        }

                        // Player 1 NPC Ships
                        foreach (Ship player1NPCShips in AllPlayer1NPCShips)
                        {
                            if (player1NPCShips.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player2HomingBullets.getHitBox();

                                if (testbox.Intersects(player1NPCShips.getHitSphere()))
                                {
                                    player2HomingBullets.DISABLE();
                                    player1NPCShips.dmgHP(player2HomingBullets.getDmg());
                                    if (player1NPCShips.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 5*Player2scoremulti;


                                    break;
                                }

                                testsphere = (BoundingSphere)player2HomingBullets.getHitSphere();

                                if (testsphere.Intersects(player1NPCShips.getHitSphere()))
                                {
                                    player2HomingBullets.DISABLE();
                                    player1NPCShips.dmgHP(player2HomingBullets.getDmg());
                                    if (player1NPCShips.IsAlive() == true)
                                        break;
                                    else
                                        Player2Money += 5*Player2scoremulti;


                                    break;
                                }
                            }
                        }

                        // Mobs   MobType4
                        foreach (Mob mob in AllMobs)
                        {
                            if (bossMob == false)
                            {
                                if (mob.IsAlive() == true)
                                {
                                    testbox = (BoundingBox)player2HomingBullets.getHitBox();

                                    if (testbox.Intersects(mob.getHitSphere()))
                                    {
                                        player2HomingBullets.DISABLE();
                                        mob.dmgHP(player2HomingBullets.getDmg());
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player2Money += 3*Player2scoremulti;


                                        break;
                                    }

                                    testsphere = (BoundingSphere)player2HomingBullets.getHitSphere();

                                    if (testsphere.Intersects(mob.getHitSphere()))
                                    {
                                        player2HomingBullets.DISABLE();
                                        mob.dmgHP(player2HomingBullets.getDmg());
                                        if (mob.IsAlive() == true)
                                            break;
                                        else
                                            Player2Money += 3*Player2scoremulti;


                                        break;
                                    }
                                }
                            }
                            else if (bossMob == true)
                            {
                                testsphere = (BoundingSphere)player2HomingBullets.getHitSphere();

                                if (testsphere.Intersects(mob.getHitSphere()))
                                {
                                    player2HomingBullets.DISABLE();
                                    MobType4.bossDmg(player2HomingBullets.getDmg());
                                    if (MobType4.checkBossHP() <= 0)
                                    {
                                        bossMob = false;
                                        for (int j = 0; j < AllMobs.Count; j++)
                                        {
                                            AllMobs[j].KILL();
                                        }
                                    }

                                    break;
                                }
                            }
                        }
                    }
                } // End of player 2's foreach HOMING bullets loop

                // Remove inactive 2 HOMING bullets from game list after check potential collisions
                for (int i = 0; i < AllPlayer2HomingBullets.Count; i++)
                {
                    if (AllPlayer2HomingBullets[i].IsActive == false)
                    {
                        AllPlayer2HomingBullets.RemoveAt(i);
                        i--;
                    }
                }

                // Check for bullet collisions and increase ships and mob scores.  Update Player 2 Cancel bullets.
                foreach (Bullet player2CancelBullets in AllPlayer2CancelBullets)
                {
                    player2CancelBullets.Update(updateGameTime);

                    //  Check for potential hits...
                    if (player2CancelBullets.IsActive == true)
                    {
                        // if player 1 not dead
                        if (player1.IsAlive() == true)
                        {
                            // 1 possible null check
                            if (player2CancelBullets.getHitBox() != null)
                            {
                                testbox = (BoundingBox)player2CancelBullets.getHitBox();

                                if (testbox.Intersects(player1.getHitSphere()))
                                {
                                    player2CancelBullets.DISABLE();
                                    player1.dmgHP(player2CancelBullets.getDmg());
                                    break;
                                }
                            }
                            // 2 possible null check
                            if (player2CancelBullets.getHitSphere() != null)
                            {
                                testsphere = (BoundingSphere)player2CancelBullets.getHitSphere();

                                if (testsphere.Intersects(player1.getHitSphere()))
                                {
                                    player2CancelBullets.DISABLE();
                                    player1.dmgHP(player2CancelBullets.getDmg());
                                    break;
                                }
                            }
                            // If both possible ways fail, means something wrong
                            else
                                throw new Exception();
                        }

                        // Player 1 bullets
                        foreach (Bullet player1Bullets in AllPlayer1Bullets)
                        {
                            if (player1Bullets.IsActive == true)
                            {
                                // 1 possible null check
                                if (player2CancelBullets.getHitBox() != null)
                                {
                                    testbox = (BoundingBox)player2CancelBullets.getHitBox();

                                    if (testbox.Intersects((BoundingSphere)player1Bullets.getHitSphere()))
                                    {
                                        player2CancelBullets.DISABLE();
                                        player1Bullets.DISABLE();
                                        break;
                                    }
                                }
                                // 2 possible null check
                                if (player2CancelBullets.getHitSphere() != null)
                                {
                                        testsphere = (BoundingSphere)player2CancelBullets.getHitSphere();

                                        if (testsphere.Intersects((BoundingSphere)player1Bullets.getHitSphere()))
                                        {
                                            player2CancelBullets.DISABLE();
                                            player1Bullets.DISABLE();
                                            break;
                                        }
                                }
                                // If both possible ways fail, means something wrong
                                else
                                    throw new Exception();
                            }
                        }

                        // Mob bullets
                        foreach (Bullet mobBullets in AllMobsBullets)
                        {
                            if (mobBullets.IsActive == true)
                            {
                                // 1 possible null check
                                if (player2CancelBullets.getHitBox() != null)
                                {
                                    testbox = (BoundingBox)player2CancelBullets.getHitBox();

                                    if (testbox.Intersects((BoundingSphere)mobBullets.getHitSphere()))
                                    {
                                        player2CancelBullets.DISABLE();
                                        mobBullets.DISABLE();
                                        break;
                                    }
                                }
                                // 2 possible null check
                                if (player2CancelBullets.getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)player2CancelBullets.getHitSphere();

                                    if (testsphere.Intersects((BoundingSphere)mobBullets.getHitSphere()))
                                    {
                                        player2CancelBullets.DISABLE();
                                        mobBullets.DISABLE();
                                        break;
                                    }
                                }
                                // If both possible ways fail, means something wrong
                                else
                                    throw new Exception();
                            }
                        }


                        // if Player1AbilityShield deployed, check hit
                        if (Player1AbilityShield != null && Player1AbilityShield.IsAlive() == true)
                        {
                            // 1 possible null value check
                            if (player2CancelBullets.getHitBox() != null)
                            {
                                testbox = (BoundingBox)player2CancelBullets.getHitBox();

                                if (testbox.Intersects(Player1AbilityShield.getHitSphere()))
                                {
                                    player2CancelBullets.DISABLE();
                                    Player1AbilityShield.dmgHP(player2CancelBullets.getDmg());
                                    break;
                                }
                            }
                            // 2 possible null value check
                            if (player2CancelBullets.getHitSphere() != null)
                            {
                                testsphere = (BoundingSphere)player2CancelBullets.getHitSphere();

                                if (testsphere.Intersects(Player1AbilityShield.getHitSphere()))
                                {
                                    player2CancelBullets.DISABLE();
                                    Player1AbilityShield.dmgHP(player2CancelBullets.getDmg());
                                    break;
                                }
                            }
                            // If both possible ways fail, means something wrong
                            else
                                throw new Exception();
                        }

                        // Sequential Circuit possible danger
                        foreach (Shield player1AllShields in AllPlayer1Shields)
                        {
                            if (player1AllShields.IsAlive() == true)
                            {
                                // 1 possible null check
                                if (player2CancelBullets.getHitBox() != null)
                                {
                                    testbox = (BoundingBox)player2CancelBullets.getHitBox();

                                    if (testbox.Intersects(player1AllShields.getHitBox()))
                                    {
                                        player2CancelBullets.DISABLE();
                                        player1AllShields.dmgHP(player2CancelBullets.getDmg());
                                        if (player1AllShields.IsAlive() == true)
                                            break;
                                        else
                                            Player2Money += 2*Player2scoremulti;


                                        break;
                                    }
                                }
                                // 2 possible null check
                                if (player2CancelBullets.getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)player2CancelBullets.getHitSphere();

                                    if (testsphere.Intersects(player1AllShields.getHitBox()))
                                    {
                                        player2CancelBullets.DISABLE();
                                        player1AllShields.dmgHP(player2CancelBullets.getDmg());
                                        if (player1AllShields.IsAlive() == true)
                                            break;
                                        else
                                            Player2Money += 2*Player2scoremulti;


                                        break;
                                    }
                                }
                                // If both possible ways fail, means something wrong
                                else
                                    throw new Exception();
                            }
                        }

                        // Player 1 NPC Ships
                        foreach (Ship player1NPCShips in AllPlayer1NPCShips)
                        {
                            if (player1NPCShips.IsAlive() == true)
                            {
                                // 1 possible null check
                                if (player2CancelBullets.getHitBox() != null)
                                {
                                    testbox = (BoundingBox)player2CancelBullets.getHitBox();

                                    if (testbox.Intersects(player1NPCShips.getHitSphere()))
                                    {
                                        player2CancelBullets.DISABLE();
                                        player1NPCShips.dmgHP(player2CancelBullets.getDmg());
                                        if (player1NPCShips.IsAlive() == true)
                                            break;
                                        else
                                            Player2Money += 5*Player2scoremulti;


                                        break;
                                    }
                                }
                                // 2 possible null check
                                if (player2CancelBullets.getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)player2CancelBullets.getHitSphere();

                                    if (testsphere.Intersects(player1NPCShips.getHitSphere()))
                                    {
                                        player2CancelBullets.DISABLE();
                                        player1NPCShips.dmgHP(player2CancelBullets.getDmg());  // Otherwise deal dmg
                                        if (player1NPCShips.IsAlive() == true)
                                            break;
                                        else
                                            Player2Money += 5*Player2scoremulti;


                                        break;
                                    }
                                }
                                // If both possible ways fail, means something wrong
                                else
                                    throw new Exception();
                            }
                        }

                        // Mobs   MobType4
                        foreach (Mob mob in AllMobs)
                        {
                            if (bossMob == false)
                            {
                                if (mob.IsAlive() == true)
                                {
                                    // 1 possible null check
                                    if (player2CancelBullets.getHitBox() != null)
                                    {
                                        testbox = (BoundingBox)player2CancelBullets.getHitBox();

                                        if (testbox.Intersects(mob.getHitSphere()))
                                        {
                                            player2CancelBullets.DISABLE();
                                            mob.dmgHP(player2CancelBullets.getDmg());
                                            if (mob.IsAlive() == true)
                                                break;
                                            else
                                                Player2Money += 3*Player2scoremulti;


                                            break;
                                        }
                                    }
                                    // 2 possible null check
                                    if (player2CancelBullets.getHitSphere() != null)
                                    {

                                        testsphere = (BoundingSphere)player2CancelBullets.getHitSphere();

                                        if (testsphere.Intersects(mob.getHitSphere()))
                                        {
                                            player2CancelBullets.DISABLE();
                                            mob.dmgHP(player2CancelBullets.getDmg());
                                            if (mob.IsAlive() == true)
                                                break;
                                            else
                                                Player2Money += 3*Player2scoremulti;


                                            break;
                                        }
                                    }
                                    // If both possible ways fail, means something is wrong
                                    else
                                        throw new Exception();
                                }
                            }

                            else if (bossMob == true)
                            {
                                testsphere = (BoundingSphere)player2CancelBullets.getHitSphere();

                                if (testsphere.Intersects(mob.getHitSphere()))
                                {
                                    player2CancelBullets.DISABLE();
                                    MobType4.bossDmg(player2CancelBullets.getDmg());
                                    if (MobType4.checkBossHP() <= 0)
                                    {
                                        bossMob = false;

                                        for (int j = 0; j < AllMobs.Count; j++)
                                        {
                                            AllMobs[j].KILL();
                                        }
                                    }


                                    break;
                                }
                            }
                        }
                    }
                } // End of player 2's foreach CANCEL bullets loop

                // Remove inactive 2 Cancel bullets from game list after check potential collisions
                for (int i = 0; i < AllPlayer2CancelBullets.Count; i++)
                {
                    if (AllPlayer2CancelBullets[i].IsActive == false)
                    {
                        AllPlayer2CancelBullets.RemoveAt(i);
                        i--;
                    }
                }

                // Check for bullet collisions with Player 1 and Player 2.  Update Player 1 NPC Ships bullets.
                foreach (Bullet player1NPCBullets in AllPlayer1NPCBullets)
                {
                    player1NPCBullets.Update(updateGameTime);

                    //  Check for potential hits...
                    if (player1NPCBullets.IsActive == true)
                    {
                        // if Player 2 not dead
                        if (player2.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player1NPCBullets.getHitBox();

                            if (testbox.Intersects(player2.getHitSphere()))
                            {
                                player1NPCBullets.DISABLE();
                                player2.dmgHP(player1NPCBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player1NPCBullets.getHitSphere();

                            if (testsphere.Intersects(player2.getHitSphere()))
                            {
                                player1NPCBullets.DISABLE();
                                player2.dmgHP(player1NPCBullets.getDmg());
                                break;
                            }
                        }

                        // if Player2AbilityShield deployed, check hit
                        if (Player2AbilityShield != null && Player2AbilityShield.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player1NPCBullets.getHitBox();

                            if (testbox.Intersects(Player2AbilityShield.getHitSphere()))
                            {
                                player1NPCBullets.DISABLE();
                                Player2AbilityShield.dmgHP(player1NPCBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player1NPCBullets.getHitSphere();

                            if (testsphere.Intersects(Player2AbilityShield.getHitSphere()))
                            {
                                player1NPCBullets.DISABLE();
                                Player2AbilityShield.dmgHP(player1NPCBullets.getDmg());
                                break;
                            }
                        }

                        // Sequential Circuit possible danger
                        foreach (Shield player2AllShields in AllPlayer2Shields)
                        {
                            if (player2AllShields.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player1NPCBullets.getHitBox();

                                if (testbox.Intersects(player2AllShields.getHitBox()))
                                {
                                    player1NPCBullets.DISABLE();
                                    player2AllShields.dmgHP(player1NPCBullets.getDmg());
                                    break;
                                }

                                testsphere = (BoundingSphere)player1NPCBullets.getHitSphere();

                                if (testsphere.Intersects(player2AllShields.getHitBox()))
                                {
                                    player1NPCBullets.DISABLE();
                                    player2AllShields.dmgHP(player1NPCBullets.getDmg());
                                    break;
                                }
                            }
                        }

                        // Player 2 NPC Ships
                        foreach (Ship player2NPCShips in AllPlayer2NPCShips)
                        {
                            if (player2NPCShips.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player1NPCBullets.getHitBox();

                                if (testbox.Intersects(player2NPCShips.getHitSphere()))
                                {
                                    player1NPCBullets.DISABLE();
                                    player2NPCShips.dmgHP(player1NPCBullets.getDmg());
                                    break;
                                }

                                testsphere = (BoundingSphere)player1NPCBullets.getHitSphere();

                                if (testsphere.Intersects(player2NPCShips.getHitSphere()))
                                {
                                    player1NPCBullets.DISABLE();
                                    player2NPCShips.dmgHP(player1NPCBullets.getDmg());
                                    break;
                                }
                            }
                        }

                        // Mobs
                        foreach (Mob mob in AllMobs)
                        {
                            if (mob.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player1NPCBullets.getHitBox();

                                if (testbox.Intersects(mob.getHitSphere()))
                                {
                                    player1NPCBullets.DISABLE();
                                    mob.dmgHP(player1NPCBullets.getDmg());
                                    break;
                                }

                                testsphere = (BoundingSphere)player1NPCBullets.getHitSphere();

                                if (testsphere.Intersects(mob.getHitSphere()))
                                {
                                    player1NPCBullets.DISABLE();
                                    mob.dmgHP(player1NPCBullets.getDmg());
                                    break;
                                }
                            }
                        }
                    }
                } // End of player 1 Ship bullets loop

                // Remove inactive Player 1 NPC ship bullets from game list after check potential collisions
                for (int i = 0; i < AllPlayer1NPCBullets.Count; i++)
                {
                    if (AllPlayer1NPCBullets[i].IsActive == false)
                    {
                        AllPlayer1NPCBullets.RemoveAt(i);
                        i--;
                    }
                }

                // Check for bullet collisions with Player 1 and Player 2.  Update Player 2 NPC Ships bullets.
                foreach (Bullet player2NPCBullets in AllPlayer2NPCBullets)
                {
                    player2NPCBullets.Update(updateGameTime);

                    //  Check for potential hits...
                    if (player2NPCBullets.IsActive == true)
                    {
                        // if player 1 not dead
                        if (player1.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player2NPCBullets.getHitBox();

                            if (testbox.Intersects(player1.getHitSphere()))
                            {
                                player2NPCBullets.DISABLE();
                                player1.dmgHP(player2NPCBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player2NPCBullets.getHitSphere();

                            if (testsphere.Intersects(player1.getHitSphere()))
                            {
                                player2NPCBullets.DISABLE();
                                player1.dmgHP(player2NPCBullets.getDmg());
                                break;
                            }
                        }

                        // if Player1AbilityShield deployed, check hit
                        if (Player1AbilityShield != null && Player1AbilityShield.IsAlive() == true)
                        {
                            testbox = (BoundingBox)player2NPCBullets.getHitBox();

                            if (testbox.Intersects(Player1AbilityShield.getHitSphere()))
                            {
                                player2NPCBullets.DISABLE();
                                Player1AbilityShield.dmgHP(player2NPCBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)player2NPCBullets.getHitSphere();

                            if (testsphere.Intersects(Player1AbilityShield.getHitSphere()))
                            {
                                player2NPCBullets.DISABLE();
                                Player1AbilityShield.dmgHP(player2NPCBullets.getDmg());
                                break;
                            }
                        }

                        // Sequential Circuit possible danger
                        foreach (Shield player1AllShields in AllPlayer1Shields)
                        {
                            if (player1AllShields.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player2NPCBullets.getHitBox();

                                if (testbox.Intersects(player1AllShields.getHitBox()))
                                {
                                    player2NPCBullets.DISABLE();
                                    player1AllShields.dmgHP(player2NPCBullets.getDmg());
                                    break;
                                }

                                testsphere = (BoundingSphere)player2NPCBullets.getHitSphere();

                                if (testsphere.Intersects(player1AllShields.getHitBox()))
                                {
                                    player2NPCBullets.DISABLE();
                                    player1AllShields.dmgHP(player2NPCBullets.getDmg());
                                    break;
                                }
                            }
                        }

                        // Player 1 NPC Ships
                        foreach (Ship player1NPCShips in AllPlayer1NPCShips)
                        {
                            if (player1NPCShips.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player2NPCBullets.getHitBox();

                                if (testbox.Intersects(player1NPCShips.getHitSphere()))
                                {
                                    player2NPCBullets.DISABLE();
                                    player1NPCShips.dmgHP(player2NPCBullets.getDmg());
                                    break;
                                }

                                testsphere = (BoundingSphere)player2NPCBullets.getHitSphere();

                                if (testsphere.Intersects(player1NPCShips.getHitSphere()))
                                {
                                    player2NPCBullets.DISABLE();
                                    player1NPCShips.dmgHP(player2NPCBullets.getDmg());
                                    break;
                                }
                            }
                        }

                        // Mobs
                        foreach (Mob mob in AllMobs)
                        {
                            if (mob.IsAlive() == true)
                            {
                                testbox = (BoundingBox)player2NPCBullets.getHitBox();

                                if (testbox.Intersects(mob.getHitSphere()))
                                {
                                    player2NPCBullets.DISABLE();
                                    mob.dmgHP(player2NPCBullets.getDmg());
                                    break;
                                }

                                testsphere = (BoundingSphere)player2NPCBullets.getHitSphere();

                                if (testsphere.Intersects(mob.getHitSphere()))
                                {
                                    player2NPCBullets.DISABLE();
                                    mob.dmgHP(player2NPCBullets.getDmg());
                                    break;
                                }
                            }
                        }
                    }
                } // End of player 2 Ships bullets loop

                // Remove inactive Player 2 NPC ship bullets from game list after check potential collisions
                for (int i = 0; i < AllPlayer2NPCBullets.Count; i++)
                {
                    if (AllPlayer2NPCBullets[i].IsActive == false)
                    {
                        AllPlayer2NPCBullets.RemoveAt(i);
                        i--;
                    }
                }

                // Check for bullet collisions with both players.  Update Mob bullets.
                foreach (Bullet mobBullets in AllMobsBullets)
                {
                    mobBullets.Update(updateGameTime);
                    if (mobBullets.IsActive == false)
                        continue;


                    // if Player 1 not dead
                    if (player1.IsAlive() == true)
                    {
                        testbox = (BoundingBox)mobBullets.getHitBox();

                        if (testbox.Intersects(player1.getHitSphere()))
                        {
                            mobBullets.DISABLE();
                            player1.dmgHP(mobBullets.getDmg());
                            break;
                        }

                        testsphere = (BoundingSphere)mobBullets.getHitSphere();

                        if (testsphere.Intersects(player1.getHitSphere()))
                        {
                            mobBullets.DISABLE();
                            player1.dmgHP(mobBullets.getDmg());
                            break;
                        }
                    }

                    // if Player 2 not dead
                    if (player2.IsAlive() == true)
                    {
                        testbox = (BoundingBox)mobBullets.getHitBox();

                        if (testbox.Intersects(player2.getHitSphere()))
                        {
                            mobBullets.DISABLE();
                            player2.dmgHP(mobBullets.getDmg());
                            break;
                        }

                        testsphere = (BoundingSphere)mobBullets.getHitSphere();

                        if (testsphere.Intersects(player2.getHitSphere()))
                        {
                            mobBullets.DISABLE();
                            player2.dmgHP(mobBullets.getDmg());
                            break;
                        }
                    }

                    // if Player1AbilityShield deployed, check hit
                    if (Player1AbilityShield != null && Player1AbilityShield.IsAlive() == true)
                    {
                        testbox = (BoundingBox)mobBullets.getHitBox();

                        if (testbox.Intersects(Player1AbilityShield.getHitSphere()))
                        {
                            mobBullets.DISABLE();
                            Player1AbilityShield.dmgHP(mobBullets.getDmg());
                            break;
                        }

                        testsphere = (BoundingSphere)mobBullets.getHitSphere();

                        if (testsphere.Intersects(Player1AbilityShield.getHitSphere()))
                        {
                            mobBullets.DISABLE();
                            Player1AbilityShield.dmgHP(mobBullets.getDmg());
                            break;
                        }
                    }

                    // if Player2AbilityShield deployed, check hit
                    if (Player2AbilityShield != null && Player2AbilityShield.IsAlive() == true)
                    {
                        testbox = (BoundingBox)mobBullets.getHitBox();

                        if (testbox.Intersects(Player2AbilityShield.getHitSphere()))
                        {
                            mobBullets.DISABLE();
                            Player2AbilityShield.dmgHP(mobBullets.getDmg());
                            break;
                        }

                        testsphere = (BoundingSphere)mobBullets.getHitSphere();

                        if (testsphere.Intersects(Player2AbilityShield.getHitSphere()))
                        {
                            mobBullets.DISABLE();
                            Player2AbilityShield.dmgHP(mobBullets.getDmg());
                            break;
                        }
                    }

                    // Sequential Hit is dangerous
                    // Player 1 Shields
                    foreach (Shield player1AllShields in AllPlayer1Shields)
                    {
                        if (player1AllShields.IsAlive() == true)
                        {
                            testbox = (BoundingBox)mobBullets.getHitBox();

                            if (testbox.Intersects(player1AllShields.getHitBox()))
                            {
                                mobBullets.DISABLE();
                                player1AllShields.dmgHP(mobBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)mobBullets.getHitSphere();

                            if (testsphere.Intersects(player1AllShields.getHitBox()))
                            {
                                mobBullets.DISABLE();
                                player1AllShields.dmgHP(mobBullets.getDmg());
                                break;
                            }
                        }
                    }

                    // Player 2 Shields
                    foreach (Shield player2AllShields in AllPlayer2Shields)
                    {
                        if (player2AllShields.IsAlive() == true)
                        {
                            testbox = (BoundingBox)mobBullets.getHitBox();

                            if (testbox.Intersects(player2AllShields.getHitBox()))
                            {
                                mobBullets.DISABLE();
                                player2AllShields.dmgHP(mobBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)mobBullets.getHitSphere();

                            if (testsphere.Intersects(player2AllShields.getHitBox()))
                            {
                                mobBullets.DISABLE();
                                player2AllShields.dmgHP(mobBullets.getDmg());
                                break;
                            }
                        }
                    }

                    // Player 1 NPC Ships
                    foreach (Ship player1NPCShips in AllPlayer1NPCShips)
                    {
                        if (player1NPCShips.IsAlive() == true)
                        {
                            testbox = (BoundingBox)mobBullets.getHitBox();

                            if (testbox.Intersects(player1NPCShips.getHitSphere()))
                            {
                                mobBullets.DISABLE();
                                player1NPCShips.dmgHP(mobBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)mobBullets.getHitSphere();

                            if (testsphere.Intersects(player1NPCShips.getHitSphere()))
                            {
                                mobBullets.DISABLE();
                                player1NPCShips.dmgHP(mobBullets.getDmg());
                                break;
                            }
                        }
                    }

                    // Player 2 NPC Ships
                    foreach (Ship player2NPCShips in AllPlayer2NPCShips)
                    {
                        if (player2NPCShips.IsAlive() == true)
                        {
                            testbox = (BoundingBox)mobBullets.getHitBox();

                            if (testbox.Intersects(player2NPCShips.getHitSphere()))
                            {
                                mobBullets.DISABLE();
                                player2NPCShips.dmgHP(mobBullets.getDmg());
                                break;
                            }

                            testsphere = (BoundingSphere)mobBullets.getHitSphere();

                            if (testsphere.Intersects(player2NPCShips.getHitSphere()))
                            {
                                mobBullets.DISABLE();
                                player2NPCShips.dmgHP(mobBullets.getDmg());
                                break;
                            }
                        }
                    }
                } // End of Mob bullets loop

                // Remove inactive Mob bullets from game list after check potential collisions
                for (int i = 0; i < AllMobsBullets.Count; i++)
                {
                    if (AllMobsBullets[i].IsActive == false)
                    {
                        AllMobsBullets.RemoveAt(i);
                        i--;
                    }
                }

                //Kill All Mob5 and Vessels
                if (bossMob == false)
                {
                    if (MobType5.destroyMob == true)
                    {
                        MobType5.destroyMob = false;

                        for (int j = 0; j < AllMobs.Count; j++)
                        {
                            AllMobs[j].KILL();
                        }

                        foreach (Ship player1NPCShips in AllPlayer1NPCShips)
                        {
                            player1NPCShips.dmgHP(100000000);
                        }
                        foreach (Ship player2NPCShips in AllPlayer2NPCShips)
                        {
                            player2NPCShips.dmgHP(100000000);
                        }

                        foreach (Shield player1AllShields in AllPlayer1Shields)
                        {
                            player1AllShields.dmgHP(999999999);
                        }
                        foreach (Shield player2AllShields in AllPlayer2Shields)
                        {
                            player2AllShields.dmgHP(999999999);
                        }

                        Player1Money = 0;
                        Player2Money = 0;

                        player1.EnergyReset();
                        player2.EnergyReset();
                    }
                }

                //Kill All Mob5 Vessels and Boss

                else if (bossMob == true)
                {
                    if (MobType5.destroyMob == true)
                    {
                        MobType5.destroyMob = false;

                        MobType4.nuclearBoss();

                        foreach (Ship player1NPCShips in AllPlayer1NPCShips)
                        {
                            player1NPCShips.dmgHP(100000000);
                        }
                        foreach (Ship player2NPCShips in AllPlayer2NPCShips)
                        {
                            player2NPCShips.dmgHP(100000000);
                        }

                        foreach (Shield player1AllShields in AllPlayer1Shields)
                        {
                            player1AllShields.dmgHP(999999999);
                        }
                        foreach (Shield player2AllShields in AllPlayer2Shields)
                        {
                            player2AllShields.dmgHP(999999999);
                        }
                        Player1Money = 0;
                        Player2Money = 0;

                        player1.EnergyReset();
                        player2.EnergyReset();
                    }
                }

                UpgradeLevelText();
                UpgradePlayerWeaponAndMoney();

                if (ScreenManager.IsMusicOn == true)
                {
                    UpdateGameMusic(gameTime);
                }

                // Update shop outside of game logic update.  
                UpdateShop();

                // Update particle system
                ParticleManager.UpdateAllParticleSystems((float)gameTime.ElapsedGameTime.TotalSeconds);

                #region GameOver Code

                // If Player destroyed, Game Over... use ship list instead.  If outer shield junk, ship takes damage
                if (PlayerShip.gameEnd == true)
                {
                    // Display a message box telling the player they destroyed their opponent in x...
                    if (player1.IsAlive() == false && player2.IsAlive() == true)
                    {
                        // Display a message box to the player concerning a winner.
                        GameOverPopup gameOverPopup = new GameOverPopup(
                            "Player 2 Win!", //title below players
                            2 //player that won, 1 or 2, 3 for draw
                        );
                        gameOverPopup.Accepted += ConfirmExitMessageBoxAccepted; //when accepted menu entry
                        ScreenManager.AddScreen(gameOverPopup, null);//add the game over screen

                    }
                    else if (player2.IsAlive() == false && player1.IsAlive() == true)
                    {
                        // Display a message box to the player concerning a winner.
                        GameOverPopup gameOverPopup = new GameOverPopup(
                            "Player 1 Win!", //title
                            1 //player that won
                        );
                        gameOverPopup.Accepted += ConfirmExitMessageBoxAccepted; //when accepted menu entry
                        ScreenManager.AddScreen(gameOverPopup, null);//add the game over screen

                    }
                    else if (player2.IsAlive() == false && player1.IsAlive() == false)
                    {
                        // Display a message box to the player concerning a winner.
                        GameOverPopup gameOverPopup = new GameOverPopup(
                            "Game Draw!", //title
                            3 //player that won
                        );
                        gameOverPopup.Accepted += ConfirmExitMessageBoxAccepted; //when accepted menu entry
                        ScreenManager.AddScreen(gameOverPopup, null);//add the game over screen
                    }
                } // End of  if Player disable

                #endregion

                #endregion
            } //Closes out Game Update Code
        }

        #endregion



    } // End of Game Screen
} //End of Crisis Namespace
