/*
 * Advances one frame of a two-player match. It scales the frame's elapsed time by gametimefactor,
 * sets what each player may do from the instructions and start-countdown state, and moves the
 * camera, floor, players, shields, helper ships and mobs. It then resolves every bullet list
 * against its targets in a fixed order. Each bullet list is walked once to move and test its
 * bullets, and again to drop inactive ones, so a bullet disabled by a later list stays in its own
 * list until that list's next removal pass. Afterwards it handles the MobType5 wipe flag,
 * upgrades, music, shop and particles, and opens a result popup once PlayerShip.gameEnd is set.
 */
using System;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using DPSF;

namespace Crisis
{
    internal partial class Game1 : GameScreen
    {
        // Updates the screen.
        // Passed to you is the current game time, whether or not the screen
        // is active and whether is it is just hidden by a multi screen
        // component on top of it.
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                   bool coveredByOtherScreen)

        {
            // The base screen always receives false for coveredByOtherScreen, whatever the caller
            // passed. The real value is still used just below to fade pauseAlpha in or out. From
            // an overlay value of 0, a fully covered screen reaches 1 after 32 updates in steps of
            // 1/32, and an uncovered one falls back at the same rate; Math.Min and Math.Max clamp
            // it to the range 0 to 1.
            base.Update(gameTime, otherScreenHasFocus, false);

            // Builds a scaled clock for gameplay. Total time is kept, and elapsed ticks are
            // multiplied by gametimefactor and truncated to a whole tick. At 60 updates per second
            // the elapsed time is about 166,667 ticks, so a factor of 0.5 gives 83,333 ticks and
            // everything updated with newGameTime moves at half speed, while a factor of 1 leaves
            // the time unchanged. The music and the particle systems further down are given the
            // unscaled gameTime instead.
            GameTime newGameTime = new GameTime(gameTime.TotalGameTime, TimeSpan.FromTicks((long)(gameTime.ElapsedGameTime.Ticks * gametimefactor)));

            // If the screen is even slightly hidden,
            // make sure the pause overlay is fully faded in.
            if (coveredByOtherScreen)
                pauseAlpha = Math.Min(pauseAlpha + 1f / 32, 1);

            // Screen is either the foreground screen, or it is only
            // hidden by a child like the pause menu. In either case
            // we want to fade the pause overlay back out again.
            else
                pauseAlpha = Math.Max(pauseAlpha - 1f / 32, 0);

            // Allow the screen to update itself
            if (IsActive)
            {
                // The three branches write the same ten permission flags in a priority order: the
                // instructions screen wins over the countdown, and the countdown wins over normal
                // play. All ten flags are rewritten on every active update, so each branch's
                // settings last only as long as its condition holds.
                if (showinstructions)
                {
                    // While the instructions are shown, both players are frozen. They cannot move,
                    // fire, fire equipment, use an ability or use the shop. The countdown timer is
                    // not decremented in this branch, so the countdown only starts once
                    // showinstructions turns false.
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
                else if (startgametimer > TimeSpan.Zero)
                {
                    // The countdown uses the raw elapsed time, so gametimefactor never stretches
                    // or shrinks it. The timer can go below zero by up to one frame. This branch
                    // has just locked shooting, so shooting unlocks on the next update. The 5 second
                    // timer at 60 updates per second lasts about 300 frames.
                    startgametimer -= (gameTime.ElapsedGameTime);
                    // During the countdown both players may already move, but every kind of attack
                    // and the shop stay locked for both. Because movement is open, players can
                    // reposition before the first shot is allowed.
                    player1.CanMove = true;
                    player2.CanMove = true;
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
                    // Normal play opens every permission for both players at once. Nothing here
                    // separates the players, so both sides always gain their rights in the same
                    // update.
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

                    // The mob spawner is called only from this branch, so it does not run while
                    // the instructions are shown or during the countdown. It receives the scaled
                    // clock, so gametimefactor also changes how fast its timing runs.
                    UpdateMobSpawner(newGameTime);
                }

                // The camera and the floor advance before any player, ship or mob on the scaled
                // clock. They run in every phase, including while the instructions are shown.
                GameCamera.Update(newGameTime);
                gamefloor.Update(newGameTime);

                // Player 1 is updated before the firing sounds are checked, and player 2 only
                // after them. The sound check for player 2 therefore sees its shoot timer from
                // before player 2's own update in this frame.
                player1.Update(newGameTime);

                // Firing sounds are chosen only while sound is on. With sound off none of the
                // HasCounterHit calls in this block are made, including the two equipment-timer
                // calls at its end.
                if (this.ScreenManager.IsSoundOn ==true)
                {
                    // HasCounterHit is evaluated first, so it is called even when CanShoot is
                    // false. A sound plays only when both are true, which means no firing sound
                    // during the instructions or the countdown.
                    if (player1.shoottimer.HasCounterHit() && player1.CanShoot == true)
                    {
                        // Each of the three ship kinds has its own firing sound. A ship of any
                        // other kind plays nothing. The sound effects are shared fields, so the
                        // same instances also serve player 2.
                        if (Player1Ship == Game1.PlayerShips.HailShip)
                        {
                            playershoot1.Play();
                        }
                        else if (Player1Ship == Game1.PlayerShips.ShockWaveShip)
                        {
                            playershoot2.Play();
                        }
                        else if (Player1Ship == Game1.PlayerShips.DoubleHelixShip)
                        {
                            playershoot3.Play();
                        }
                    }

                    // Player 2 uses the same three sounds, keyed by Player2Ship, so two players on
                    // the same ship kind play the same effect.
                    if (player2.shoottimer.HasCounterHit() == true && player2.CanShoot == true)
                    {
                        if (Player2Ship == Game1.PlayerShips.HailShip)
                        {
                            playershoot1.Play();
                        }
                        else if (Player2Ship == Game1.PlayerShips.ShockWaveShip)
                        {
                            playershoot2.Play();
                        }
                        else if (Player2Ship == Game1.PlayerShips.DoubleHelixShip)
                        {
                            playershoot3.Play();
                        }
                    }
                    // The equipment shoot timers are polled with their results discarded and no
                    // sound attached. These polls sit inside the sound block, so they happen only
                    // while sound is on.
                    player1.Equipment1.shoottimer.HasCounterHit();

                    player2.Equipment1.shoottimer.HasCounterHit();

                }
                // Player 2 advances here, after player 1 and the sound checks. Every collision
                // test below therefore uses both players after their movement for this frame.
                player2.Update(newGameTime);
                // Both sides' shields advance on the scaled clock before any collision test. They
                // are updated whether alive or not, and dead ones are skipped later by IsAlive
                // checks instead of being removed here.
                foreach (Shield shield in AllPlayer1Shields)
                {
                    shield.Update(newGameTime);
                }
                foreach (Shield shield in AllPlayer2Shields)
                {
                    shield.Update(newGameTime);
                }

                // Helper ships are updated whether alive or not. Only a living ship is tested
                // against the mobs, and nothing in this loop removes ships from the list.
                foreach (Ship NPCship in AllPlayer1NPCShips)
                {
                    NPCship.Update(newGameTime);

                    if (NPCship.IsAlive())
                    {
                        // A living helper ship that touches a mob trades with it: both take 999
                        // damage. Every overlapping mob in AllMobs is hit, and dead mobs are
                        // removed later by the mob loop, not here.
                        for (int j = 0; j < AllMobs.Count; j++)
                        {
                            // testsphere is a shared field reused by every test in this method.
                            // Here it is reloaded with the same ship's sphere on each pass over
                            // the mobs.
                            testsphere = NPCship.getHitSphere();
                            if (testsphere.Intersects(AllMobs[j].getHitSphere()))
                            {
                                NPCship.dmgHP(999);
                                AllMobs[j].dmgHP(999);
                            }
                        }
                    }
                }

                // Player 2's helper ships get the same treatment against the same AllMobs list.
                // Mobs in Mob5 are not tested by helper ships in either loop.
                foreach (Ship NPCship in AllPlayer2NPCShips)
                {
                    NPCship.Update(newGameTime);

                    if (NPCship.IsAlive())
                    {
                        for (int j = 0; j < AllMobs.Count; j++)
                        {
                            testsphere = NPCship.getHitSphere();
                            if (testsphere.Intersects(AllMobs[j].getHitSphere()))
                            {
                                NPCship.dmgHP(999);
                                AllMobs[j].dmgHP(999);
                            }
                        }
                    }
                }


                // Mobs are walked by index because inactive ones are removed during the walk. Each
                // mob moves first and is then tested against both players. A mob touching a player
                // takes 9999 damage and the player takes 5.
                for (int i = 0; i < AllMobs.Count; i++)
                {
                    AllMobs[i].Update(newGameTime);

                    testsphere = player1.getHitSphere();
                    if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                    {
                        // A mob touching both players in the same update is damaged twice, and
                        // each player loses 5 HP.
                        AllMobs[i].dmgHP(9999);
                        player1.dmgHP(5);
                    }

                    testsphere = player2.getHitSphere();
                    if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                    {
                        AllMobs[i].dmgHP(9999);
                        player2.dmgHP(5);
                    }

                    // Removal is decided by IsActive, not by IsAlive.
                    if (AllMobs[i].IsActive == false)
                    {
                        // RemoveAt(i--) steps the index back so the element that slides into slot
                        // i is not skipped. With mobs [A, B, C] and B inactive at i = 1, B is
                        // removed and i becomes 0. The loop's i++ brings it back to 1, and C, now
                        // at index 1, is updated next.
                        AllMobs.RemoveAt(i--);
                    }
                }

                // Mob5 entries follow the same rules as AllMobs: move, take 9999 and deal 5 on
                // touching a player, and are removed once inactive. This list is walked after
                // AllMobs, so its mobs move after the others in each update.
                for (int i = 0; i < Mob5.Count; i++)
                {
                    Mob5[i].Update(newGameTime);

                    testsphere = player1.getHitSphere();
                    if (testsphere.Intersects(Mob5[i].getHitSphere()))
                    {
                        Mob5[i].dmgHP(9999);
                        player1.dmgHP(5);
                    }

                    testsphere = player2.getHitSphere();
                    if (testsphere.Intersects(Mob5[i].getHitSphere()))
                    {
                        Mob5[i].dmgHP(9999);
                        player2.dmgHP(5);
                    }

                    if (Mob5[i].IsActive == false)
                    {
                        Mob5.RemoveAt(i--);
                    }
                }

                //---------------Bullet---------------------

                //------------Player1 attack---------------
                for (int j = 0; j < AllPlayer1Bullets.Count; j++)
                {
                    // Each player 1 bullet moves before it is tested. A bullet whose Update leaves
                    // it inactive fails the IsActive check, is not tested, and is dropped in the
                    // removal pass below.
                    AllPlayer1Bullets[j].Update(newGameTime);

                    if (AllPlayer1Bullets[j].IsActive == true)
                    {
                        // Tests run in a fixed order: player 2, player 2's ability shield, player
                        // 2's shields, player 2's helper ships, AllMobs, then Mob5. Against each
                        // target the bullet's hit box is tried first and its hit sphere second, so
                        // an overlap of either shape counts as a hit.
                        if (player2.IsAlive() == true)
                        {
                            // Both hit shapes are cast without a null check here, so every bullet
                            // in this list must supply both a box and a sphere. The cancel bullets
                            // further down check each shape for null first.
                            testbox = (BoundingBox)AllPlayer1Bullets[j].getHitBox();
                            if (testbox.Intersects(player2.getHitSphere()))
                            {
                                AllPlayer1Bullets[j].DISABLE();
                                // Damage to player 2 pays no money. Only shields, helper ships and
                                // mobs destroyed by this bullet add to Player1Money.
                                player2.dmgHP(AllPlayer1Bullets[j].getDmg());
                                break;
                            }
                            // The sphere test is reached only when the box test missed, because a
                            // box hit leaves through break.
                            testsphere = (BoundingSphere)AllPlayer1Bullets[j].getHitSphere();

                            if (testsphere.Intersects(player2.getHitSphere()))
                            {
                                AllPlayer1Bullets[j].DISABLE();
                                player2.dmgHP(AllPlayer1Bullets[j].getDmg());
                                break;
                            }
                        }
                        // The ability shield field may be null, so it is checked before IsAlive is
                        // read; && stops at null and never calls IsAlive on it. A hit on the
                        // ability shield pays nothing, even if it destroys the shield.
                        if (Player2AbilityShield != null && Player2AbilityShield.IsAlive() == true)
                        {
                            testbox = (BoundingBox)AllPlayer1Bullets[j].getHitBox();
                            if (testbox.Intersects(Player2AbilityShield.getHitSphere()))
                            {
                                AllPlayer1Bullets[j].DISABLE();
                                Player2AbilityShield.dmgHP(AllPlayer1Bullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllPlayer1Bullets[j].getHitSphere();

                            if (testsphere.Intersects(Player2AbilityShield.getHitSphere()))
                            {
                                AllPlayer1Bullets[j].DISABLE();
                                Player2AbilityShield.dmgHP(AllPlayer1Bullets[j].getDmg());
                                break;
                            }
                        }
                        // Shields are matched box to box and sphere to box using the shield's hit
                        // box, while every other target offers a hit sphere. Only living shields
                        // are tested, and break stops this loop at the first shield hit.
                        for (int i = 0; i < AllPlayer2Shields.Count; i++)
                        {
                            if (AllPlayer2Shields[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1Bullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer2Shields[i].getHitBox()))
                                {
                                    AllPlayer1Bullets[j].DISABLE();
                                    AllPlayer2Shields[i].dmgHP(AllPlayer1Bullets[j].getDmg());
                                    // Money is paid only when this hit is the one that leaves the
                                    // shield dead. Earlier hits that only wear it down pay
                                    // nothing. A shield is worth 2 times Player1scoremulti, so
                                    // with a multiplier of 3 a kill adds 6.
                                    if (AllPlayer2Shields[i].IsAlive() == false)
                                    {
                                        Player1Money += 2 * Player1scoremulti;
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1Bullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer2Shields[i].getHitBox()))
                                {
                                    AllPlayer1Bullets[j].DISABLE();
                                    AllPlayer2Shields[i].dmgHP(AllPlayer1Bullets[j].getDmg());
                                    if (AllPlayer2Shields[i].IsAlive() == false)
                                    {
                                        Player1Money += 2 * Player1scoremulti;
                                    }
                                    break;
                                }
                            }

                        }

                        // Player 2's helper ships are the most valuable target. Only living ones
                        // are tested, and the first one hit ends this scan.
                        for (int i = 0; i < AllPlayer2NPCShips.Count; i++)
                        {
                            if (AllPlayer2NPCShips[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1Bullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer1Bullets[j].DISABLE();
                                    AllPlayer2NPCShips[i].dmgHP(AllPlayer1Bullets[j].getDmg());
                                    if (AllPlayer2NPCShips[i].IsAlive() == false)
                                    {
                                        // A destroyed helper ship pays 5 times the multiplier:
                                        // with Player1scoremulti at 2, one kill adds 10.
                                        Player1Money += 5 * Player1scoremulti;
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1Bullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer1Bullets[j].DISABLE();
                                    AllPlayer2NPCShips[i].dmgHP(AllPlayer1Bullets[j].getDmg());
                                    if (AllPlayer2NPCShips[i].IsAlive() == false)
                                    {
                                        Player1Money += 5 * Player1scoremulti;
                                    }
                                    break;
                                }
                            }
                        }
                        // AllMobs kills pay 3 times the multiplier, so a multiplier of 1 gives 3
                        // and a multiplier of 4 gives 12. A mob already dead but still in the list
                        // is skipped by the IsAlive test and pays nothing twice.
                        for (int i = 0; i < AllMobs.Count; i++)
                        {
                            if (AllMobs[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1Bullets[j].getHitBox();
                                if (testbox.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer1Bullets[j].DISABLE();
                                    AllMobs[i].dmgHP(AllPlayer1Bullets[j].getDmg());
                                    if (AllMobs[i].IsAlive() == false)
                                    {
                                        Player1Money += 3 * Player1scoremulti;
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1Bullets[j].getHitSphere();

                                if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer1Bullets[j].DISABLE();
                                    AllMobs[i].dmgHP(AllPlayer1Bullets[j].getDmg());
                                    if (AllMobs[i].IsAlive() == false)
                                    {
                                        Player1Money += 3 * Player1scoremulti;
                                    }
                                    break;
                                }
                            }
                        }
                        // Mob5 entries pay the same 3 times the multiplier as AllMobs. Of all the
                        // bullet lists in this method, only the two regular-bullet lists test
                        // Mob5.
                        for (int i = 0; i < Mob5.Count; i++)
                        {
                            if (Mob5[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1Bullets[j].getHitBox();
                                if (testbox.Intersects(Mob5[i].getHitSphere()))
                                {
                                    AllPlayer1Bullets[j].DISABLE();
                                    Mob5[i].dmgHP(AllPlayer1Bullets[j].getDmg());
                                    if (Mob5[i].IsAlive() == false)
                                    {
                                        Player1Money += 3 * Player1scoremulti;
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1Bullets[j].getHitSphere();

                                if (testsphere.Intersects(Mob5[i].getHitSphere()))
                                {
                                    AllPlayer1Bullets[j].DISABLE();
                                    Mob5[i].dmgHP(AllPlayer1Bullets[j].getDmg());
                                    if (Mob5[i].IsAlive() == false)
                                    {
                                        Player1Money += 3 * Player1scoremulti;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                // A separate pass drops inactive bullets after all tests, so indices stay stable
                // during the collision loops above. A player 1 bullet disabled later in this
                // update, for example by a player 2 cancel bullet, stays here until this pass runs
                // on the next update.
                for (int j = 0; j < AllPlayer1Bullets.Count; j++)
                {
                    if (AllPlayer1Bullets[j].IsActive == false)
                    {

                        // This uses the same step-back removal as the mob loop. For an empty list
                        // the loop body never runs.
                        AllPlayer1Bullets.RemoveAt(j--);

                    }
                }

                //------------Player1 attack---------------
                //-------------------------------------------------------------------
                //------------Player2 attack---------------

                for (int j = 0; j < AllPlayer2Bullets.Count; j++)
                {
                    // Player 2's regular bullets mirror player 1's. They target player 1, player
                    // 1's ability shield, shields and helper ships, then AllMobs and Mob5. Kills
                    // credit Player2Money scaled by Player2scoremulti.
                    AllPlayer2Bullets[j].Update(newGameTime);

                    if (AllPlayer2Bullets[j].IsActive == true)
                    {
                        // Player 1 is tested only while alive, so a dead player 1 no longer
                        // absorbs bullets. The shots then pass on to the shields, helper ships and
                        // mobs behind.
                        if (player1.IsAlive() == true)
                        {
                            testbox = (BoundingBox)AllPlayer2Bullets[j].getHitBox();
                            if (testbox.Intersects(player1.getHitSphere()))
                            {
                                AllPlayer2Bullets[j].DISABLE();
                                player1.dmgHP(AllPlayer2Bullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllPlayer2Bullets[j].getHitSphere();

                            if (testsphere.Intersects(player1.getHitSphere()))
                            {
                                AllPlayer2Bullets[j].DISABLE();
                                player1.dmgHP(AllPlayer2Bullets[j].getDmg());
                                break;
                            }
                        }
                        // This is the same null-then-alive test as for player 1's bullets, written
                        // as two nested ifs. A null Player1AbilityShield simply skips the block.
                        if (Player1AbilityShield != null)
                        {
                            if (Player1AbilityShield.IsAlive() == true)
                            {
                                testbox = (BoundingBox)AllPlayer2Bullets[j].getHitBox();
                                if (testbox.Intersects(Player1AbilityShield.getHitSphere()))
                                {
                                    AllPlayer2Bullets[j].DISABLE();
                                    Player1AbilityShield.dmgHP(AllPlayer2Bullets[j].getDmg());
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2Bullets[j].getHitSphere();

                                if (testsphere.Intersects(Player1AbilityShield.getHitSphere()))
                                {
                                    AllPlayer2Bullets[j].DISABLE();
                                    Player1AbilityShield.dmgHP(AllPlayer2Bullets[j].getDmg());
                                    break;
                                }
                            }
                        }

                        // A player 1 shield destroyed by this bullet pays 2 times
                        // Player2scoremulti to player 2. With a multiplier of 1, that is 2.
                        for (int i = 0; i < AllPlayer1Shields.Count; i++)
                        {
                            if (AllPlayer1Shields[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2Bullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer1Shields[i].getHitBox()))
                                {
                                    AllPlayer2Bullets[j].DISABLE();
                                    AllPlayer1Shields[i].dmgHP(AllPlayer2Bullets[j].getDmg());
                                    if (AllPlayer1Shields[i].IsAlive() == false)
                                    {

                                        Player2Money += 2 * Player2scoremulti;

                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2Bullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer1Shields[i].getHitBox()))
                                {
                                    AllPlayer2Bullets[j].DISABLE();
                                    AllPlayer1Shields[i].dmgHP(AllPlayer2Bullets[j].getDmg());
                                    if (AllPlayer1Shields[i].IsAlive() == false)
                                    {
                                        Player2Money += 2 * Player2scoremulti;

                                    }
                                    break;
                                }
                            }

                        }

                        // Each player 1 helper ship destroyed by player 2 pays 5 times
                        // Player2scoremulti. Dead ships still in the list are skipped.
                        for (int i = 0; i < AllPlayer1NPCShips.Count; i++)
                        {
                            if (AllPlayer1NPCShips[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2Bullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer2Bullets[j].DISABLE();
                                    AllPlayer1NPCShips[i].dmgHP(AllPlayer2Bullets[j].getDmg());
                                    if (AllPlayer1NPCShips[i].IsAlive() == false)
                                    {
                                        Player2Money += 5 * Player2scoremulti;
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2Bullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer2Bullets[j].DISABLE();
                                    AllPlayer1NPCShips[i].dmgHP(AllPlayer2Bullets[j].getDmg());
                                    if (AllPlayer1NPCShips[i].IsAlive() == false)
                                    {
                                        Player2Money += 5 * Player2scoremulti;
                                    }
                                    break;
                                }
                            }
                        }
                        // Mobs in AllMobs are shared targets, so either player can score the kill.
                        // The player whose bullet lands the final hit takes the 3 times multiplier
                        // reward.
                        for (int i = 0; i < AllMobs.Count; i++)
                        {
                            if (AllMobs[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2Bullets[j].getHitBox();
                                if (testbox.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer2Bullets[j].DISABLE();
                                    AllMobs[i].dmgHP(AllPlayer2Bullets[j].getDmg());
                                    if (AllMobs[i].IsAlive() == false)
                                    {
                                        Player2Money += 3 * Player2scoremulti;
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2Bullets[j].getHitSphere();

                                if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer2Bullets[j].DISABLE();
                                    AllMobs[i].dmgHP(AllPlayer2Bullets[j].getDmg());
                                    if (AllMobs[i].IsAlive() == false)
                                    {
                                        Player2Money += 3 * Player2scoremulti;
                                    }
                                    break;
                                }
                            }
                        }
                        // Mob5 kills by player 2 pay 3 times Player2scoremulti. A Mob5 entry hit
                        // by both players in one update pays whoever's bullet leaves it dead.
                        for (int i = 0; i < Mob5.Count; i++)
                        {
                            if (Mob5[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2Bullets[j].getHitBox();
                                if (testbox.Intersects(Mob5[i].getHitSphere()))
                                {
                                    AllPlayer2Bullets[j].DISABLE();
                                    Mob5[i].dmgHP(AllPlayer2Bullets[j].getDmg());
                                    if (Mob5[i].IsAlive() == false)
                                    {
                                        Player2Money += 3 * Player2scoremulti;
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2Bullets[j].getHitSphere();

                                if (testsphere.Intersects(Mob5[i].getHitSphere()))
                                {
                                    AllPlayer2Bullets[j].DISABLE();
                                    Mob5[i].dmgHP(AllPlayer2Bullets[j].getDmg());
                                    if (Mob5[i].IsAlive() == false)
                                    {
                                        Player2Money += 3 * Player2scoremulti;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                // This pass runs before any cancel bullet is processed. Player 2 bullets disabled
                // by player 1 cancel bullets later in this update are therefore removed on the
                // next update instead.
                for (int j = 0; j < AllPlayer2Bullets.Count; j++)
                {
                    if (AllPlayer2Bullets[j].IsActive == false)
                    {
                        AllPlayer2Bullets.RemoveAt(j--);
                    }
                }

                //------------Player2 attack---------------
                //------------------------------------------------------------------------

                //---------------PiercingBullet---------------------

                //------------Player1 attack---------------
                for (int j = 0; j < AllPlayer1PiercingBullets.Count; j++)
                {
                    // Piercing bullets are used up only by the opposing player. Touching player 2
                    // disables the bullet, but shields, helper ships and mobs take damage while
                    // the bullet stays active. Piercing bullets test neither player 2's ability
                    // shield nor Mob5.
                    AllPlayer1PiercingBullets[j].Update(newGameTime);

                    if (AllPlayer1PiercingBullets[j].IsActive == true)
                    {
                        // A piercing bullet that reaches player 2 is disabled at once and deals
                        // its damage. No money is paid for hits on the player.
                        if (player2.IsAlive() == true)
                        {
                            testbox = (BoundingBox)AllPlayer1PiercingBullets[j].getHitBox();
                            if (testbox.Intersects(player2.getHitSphere()))
                            {
                                AllPlayer1PiercingBullets[j].DISABLE();
                                player2.dmgHP(AllPlayer1PiercingBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllPlayer1PiercingBullets[j].getHitSphere();

                            if (testsphere.Intersects(player2.getHitSphere()))
                            {
                                AllPlayer1PiercingBullets[j].DISABLE();
                                player2.dmgHP(AllPlayer1PiercingBullets[j].getDmg());
                                break;
                            }
                        }

                        // Piercing hits on shields never call DISABLE, so the bullet keeps flying
                        // after the hit.
                        for (int i = 0; i < AllPlayer2Shields.Count; i++)
                        {
                            if (AllPlayer2Shields[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1PiercingBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer2Shields[i].getHitBox()))
                                {
                                    // Damage and money apply only when isLastObject returns false
                                    // for this shield. The cast to PiercingBullet requires every
                                    // entry in this list to be a PiercingBullet.
                                    if (((PiercingBullet)AllPlayer1PiercingBullets[j]).isLastObject(AllPlayer2Shields[i]) == false)
                                    {
                                        AllPlayer2Shields[i].dmgHP(AllPlayer1PiercingBullets[j].getDmg());
                                        if (AllPlayer2Shields[i].IsAlive() == false)
                                        {
                                            Player1Money += 2 * Player1scoremulti;
                                        }

                                    }
                                    // break runs whether or not damage was dealt. The bullet
                                    // handles at most one shield per update and then goes on to
                                    // the helper-ship and mob scans.
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1PiercingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer2Shields[i].getHitBox()))
                                {
                                    if (((PiercingBullet)AllPlayer1PiercingBullets[j]).isLastObject(AllPlayer2Shields[i]) == false)
                                    {
                                        AllPlayer2Shields[i].dmgHP(AllPlayer1PiercingBullets[j].getDmg());
                                        if (AllPlayer2Shields[i].IsAlive() == false)
                                        {
                                            Player1Money += 2 * Player1scoremulti;

                                        }

                                    }
                                    break;
                                }
                            }

                        }

                        // Player 2's helper ships are pierced under the same isLastObject rule. A
                        // kill pays 5 times Player1scoremulti, and the bullet stays active
                        // afterwards.
                        for (int i = 0; i < AllPlayer2NPCShips.Count; i++)
                        {
                            if (AllPlayer2NPCShips[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1PiercingBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                                {
                                    if (((PiercingBullet)AllPlayer1PiercingBullets[j]).isLastObject(AllPlayer2NPCShips[i]) == false)
                                    {
                                        AllPlayer2NPCShips[i].dmgHP(AllPlayer1PiercingBullets[j].getDmg());
                                        if (AllPlayer2NPCShips[i].IsAlive() == false)
                                        {
                                            Player1Money += 5 * Player1scoremulti;
                                        }
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1PiercingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                                {
                                    if (((PiercingBullet)AllPlayer1PiercingBullets[j]).isLastObject(AllPlayer2NPCShips[i]) == false)
                                    {
                                        AllPlayer2NPCShips[i].dmgHP(AllPlayer1PiercingBullets[j].getDmg());
                                        if (AllPlayer2NPCShips[i].IsAlive() == false)
                                        {
                                            Player1Money += 5 * Player1scoremulti;
                                        }

                                    }
                                    break;
                                }
                            }
                        }
                        // In one update a single piercing bullet can damage one shield, one helper
                        // ship and one mob, one from each group. Each group's scan stops at its
                        // first overlap. Mob kills pay 3 times the multiplier.
                        for (int i = 0; i < AllMobs.Count; i++)
                        {
                            if (AllMobs[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1PiercingBullets[j].getHitBox();
                                if (testbox.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    if (((PiercingBullet)AllPlayer1PiercingBullets[j]).isLastObject(AllMobs[i]) == false)
                                    {
                                        AllMobs[i].dmgHP(AllPlayer1PiercingBullets[j].getDmg());
                                        if (AllMobs[i].IsAlive() == false)
                                        {
                                            Player1Money += 3 * Player1scoremulti;

                                        }
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1PiercingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    if (((PiercingBullet)AllPlayer1PiercingBullets[j]).isLastObject(AllMobs[i]) == false)
                                    {
                                        AllMobs[i].dmgHP(AllPlayer1PiercingBullets[j].getDmg());
                                        if (AllMobs[i].IsAlive() == false)
                                        {
                                            Player1Money += 3 * Player1scoremulti;

                                        }
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                // Hits on shields, helper ships and mobs never disable a piercing bullet, so those
                // hits alone never remove it from this list.
                for (int j = 0; j < AllPlayer1PiercingBullets.Count; j++)
                {
                    if (AllPlayer1PiercingBullets[j].IsActive == false)
                    {

                        AllPlayer1PiercingBullets.RemoveAt(j--);

                    }
                }

                //------------HomingBullet---------------------
                //--------Player1 attack
                for (int j = 0; j < AllPlayer1HomingBullets.Count; j++)
                {
                    // Homing bullets follow the regular-bullet rules: they are disabled on a hit,
                    // try box then sphere, and pay the same money. They skip Mob5. Player 1's
                    // homing list is processed after player 1's piercing list and before player
                    // 1's cancel list.
                    AllPlayer1HomingBullets[j].Update(newGameTime);

                    if (AllPlayer1HomingBullets[j].IsActive == true)
                    {
                        // A homing bullet that touches a living player 2 is disabled and passes
                        // its damage to dmgHP. No money is paid for this hit.
                        if (player2.IsAlive() == true)
                        {
                            testbox = (BoundingBox)AllPlayer1HomingBullets[j].getHitBox();
                            if (testbox.Intersects(player2.getHitSphere()))
                            {
                                AllPlayer1HomingBullets[j].DISABLE();
                                player2.dmgHP(AllPlayer1HomingBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllPlayer1HomingBullets[j].getHitSphere();

                            if (testsphere.Intersects(player2.getHitSphere()))
                            {
                                AllPlayer1HomingBullets[j].DISABLE();
                                player2.dmgHP(AllPlayer1HomingBullets[j].getDmg());
                                break;
                            }
                        }
                        // Player 2's ability shield absorbs homing bullets like regular ones, once
                        // the null check and the alive check have both passed.
                        if (Player2AbilityShield != null)
                        {
                            if (Player2AbilityShield.IsAlive() == true)
                            {
                                testbox = (BoundingBox)AllPlayer1HomingBullets[j].getHitBox();
                                if (testbox.Intersects(Player2AbilityShield.getHitSphere()))
                                {
                                    AllPlayer1HomingBullets[j].DISABLE();
                                    Player2AbilityShield.dmgHP(AllPlayer1HomingBullets[j].getDmg());
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1HomingBullets[j].getHitSphere();

                                if (testsphere.Intersects(Player2AbilityShield.getHitSphere()))
                                {
                                    AllPlayer1HomingBullets[j].DISABLE();
                                    Player2AbilityShield.dmgHP(AllPlayer1HomingBullets[j].getDmg());
                                    break;
                                }
                            }
                        }

                        // A homing hit that finishes a player 2 shield pays 2 times
                        // Player1scoremulti. The bullet is disabled either way.
                        for (int i = 0; i < AllPlayer2Shields.Count; i++)
                        {
                            if (AllPlayer2Shields[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1HomingBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer2Shields[i].getHitBox()))
                                {
                                    AllPlayer1HomingBullets[j].DISABLE();
                                    AllPlayer2Shields[i].dmgHP(AllPlayer1HomingBullets[j].getDmg());
                                    if (AllPlayer2Shields[i].IsAlive() == false)
                                    {

                                        Player1Money += 2 * Player1scoremulti;

                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1HomingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer2Shields[i].getHitBox()))
                                {
                                    AllPlayer1HomingBullets[j].DISABLE();
                                    AllPlayer2Shields[i].dmgHP(AllPlayer1HomingBullets[j].getDmg());
                                    if (AllPlayer2Shields[i].IsAlive() == false)
                                    {
                                        Player1Money += 2 * Player1scoremulti;

                                    }
                                    break;
                                }
                            }

                        }

                        // Helper-ship kills by homing bullets pay 5 times the multiplier, the same
                        // as regular bullets.
                        for (int i = 0; i < AllPlayer2NPCShips.Count; i++)
                        {
                            if (AllPlayer2NPCShips[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1HomingBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer1HomingBullets[j].DISABLE();
                                    AllPlayer2NPCShips[i].dmgHP(AllPlayer1HomingBullets[j].getDmg());
                                    if (AllPlayer2NPCShips[i].IsAlive() == false)
                                    {
                                        Player1Money += 5 * Player1scoremulti;
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1HomingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer1HomingBullets[j].DISABLE();
                                    AllPlayer2NPCShips[i].dmgHP(AllPlayer1HomingBullets[j].getDmg());
                                    if (AllPlayer2NPCShips[i].IsAlive() == false)
                                    {
                                        Player1Money += 5 * Player1scoremulti;
                                    }
                                    break;
                                }
                            }
                        }
                        // Only AllMobs is tested here, so Mob5 entries cannot be hit by player 1's
                        // homing bullets.
                        for (int i = 0; i < AllMobs.Count; i++)
                        {
                            if (AllMobs[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1HomingBullets[j].getHitBox();
                                if (testbox.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer1HomingBullets[j].DISABLE();
                                    AllMobs[i].dmgHP(AllPlayer1HomingBullets[j].getDmg());
                                    if (AllMobs[i].IsAlive() == false)
                                    {
                                        Player1Money += 3 * Player1scoremulti;
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1HomingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer1HomingBullets[j].DISABLE();
                                    AllMobs[i].dmgHP(AllPlayer1HomingBullets[j].getDmg());
                                    if (AllMobs[i].IsAlive() == false)
                                    {
                                        Player1Money += 3 * Player1scoremulti;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                // Disabled homing bullets leave the list here, in the same update as their hit.
                for (int j = 0; j < AllPlayer1HomingBullets.Count; j++)
                {
                    if (AllPlayer1HomingBullets[j].IsActive == false)
                    {

                        AllPlayer1HomingBullets.RemoveAt(j--);

                    }
                }

                //------------CancelBullet---------------------
                //--------Player1 attack---------(Player1 Bullet will not collide with Player1 CancelBullet)----------
                for (int j = 0; j < AllPlayer1CancelBullets.Count; j++)
                {
                    // Cancel bullets can knock out enemy shots as well as damage targets. Either
                    // hit shape may be missing, so each is null-checked and only the shapes
                    // present are tested. A cancel bullet with neither shape hits nothing.
                    AllPlayer1CancelBullets[j].Update(newGameTime);

                    if (AllPlayer1CancelBullets[j].IsActive == true)
                    {
                        if (player2.IsAlive() == true)
                        {
                            // If only the sphere exists the box test is skipped and the sphere
                            // test below decides. If only the box exists the sphere test is
                            // skipped.
                            if (AllPlayer1CancelBullets[j].getHitBox() != null)
                            {
                                testbox = (BoundingBox)AllPlayer1CancelBullets[j].getHitBox();
                                if (testbox.Intersects(player2.getHitSphere()))
                                {
                                    AllPlayer1CancelBullets[j].DISABLE();
                                    player2.dmgHP(AllPlayer1CancelBullets[j].getDmg());
                                    break;
                                }
                            }
                            if (AllPlayer1CancelBullets[j].getHitSphere() != null)
                            {
                                testsphere = (BoundingSphere)AllPlayer1CancelBullets[j].getHitSphere();

                                if (testsphere.Intersects(player2.getHitSphere()))
                                {
                                    AllPlayer1CancelBullets[j].DISABLE();
                                    player2.dmgHP(AllPlayer1CancelBullets[j].getDmg());
                                    break;
                                }
                            }
                        }
                        // Only player 2's regular bullets can be cancelled; player 2's piercing,
                        // homing and helper-ship bullets are not tested. Both bullets are disabled
                        // and no money is paid. The enemy bullet's sphere is cast without a null
                        // check, and inactive enemy bullets are skipped.
                        for (int i = 0; i < AllPlayer2Bullets.Count; i++)
                        {
                            if (AllPlayer2Bullets[i].IsActive == true)
                            {
                                if (AllPlayer1CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer1CancelBullets[j].getHitBox();
                                    if (testbox.Intersects((BoundingSphere)AllPlayer2Bullets[i].getHitSphere()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        AllPlayer2Bullets[i].DISABLE();
                                        break;
                                    }
                                }
                                if (AllPlayer1CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer1CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects((BoundingSphere)AllPlayer2Bullets[i].getHitSphere()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        AllPlayer2Bullets[i].DISABLE();
                                        break;
                                    }
                                }
                            }
                        }
                        // Mob bullets are cancelled the same way, with no money paid. Both
                        // players' cancel lists test AllMobsBullets, so either player can cancel
                        // mob shots.
                        for (int i = 0; i < AllMobsBullets.Count; i++)
                        {
                            if (AllMobsBullets[i].IsActive == true)
                            {
                                if (AllPlayer1CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer1CancelBullets[j].getHitBox();
                                    if (testbox.Intersects((BoundingSphere)AllMobsBullets[i].getHitSphere()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        AllMobsBullets[i].DISABLE();
                                        break;
                                    }
                                }
                                if (AllPlayer1CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer1CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects((BoundingSphere)AllMobsBullets[i].getHitSphere()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        AllMobsBullets[i].DISABLE();
                                        break;
                                    }
                                }
                            }
                        }
                        // After cancelling, the cancel bullet can still strike player 2's ability
                        // shield, shields, helper ships and mobs. Each of these tests is guarded
                        // by the same null checks on its shapes.
                        if (Player2AbilityShield != null)
                        {
                            if (Player2AbilityShield.IsAlive() == true)
                            {
                                if (AllPlayer1CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer1CancelBullets[j].getHitBox();
                                    if (testbox.Intersects(Player2AbilityShield.getHitSphere()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        Player2AbilityShield.dmgHP(AllPlayer1CancelBullets[j].getDmg());
                                        break;
                                    }
                                }
                                if (AllPlayer1CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer1CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects(Player2AbilityShield.getHitSphere()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        Player2AbilityShield.dmgHP(AllPlayer1CancelBullets[j].getDmg());
                                        break;
                                    }
                                }
                            }
                        }

                        // A shield destroyed by a cancel bullet pays 2 times Player1scoremulti,
                        // the same as other bullet kinds.
                        for (int i = 0; i < AllPlayer2Shields.Count; i++)
                        {
                            if (AllPlayer2Shields[i].IsAlive())
                            {
                                if (AllPlayer1CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer1CancelBullets[j].getHitBox();
                                    if (testbox.Intersects(AllPlayer2Shields[i].getHitBox()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        AllPlayer2Shields[i].dmgHP(AllPlayer1CancelBullets[j].getDmg());
                                        if (AllPlayer2Shields[i].IsAlive() == false)
                                        {

                                            Player1Money += 2 * Player1scoremulti;

                                        }
                                        break;
                                    }
                                }
                                if (AllPlayer1CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer1CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects(AllPlayer2Shields[i].getHitBox()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        AllPlayer2Shields[i].dmgHP(AllPlayer1CancelBullets[j].getDmg());
                                        if (AllPlayer2Shields[i].IsAlive() == false)
                                        {
                                            Player1Money += 2 * Player1scoremulti;

                                        }
                                        break;
                                    }
                                }
                            }

                        }

                        // Helper-ship kills by cancel bullets pay 5 times the multiplier.
                        for (int i = 0; i < AllPlayer2NPCShips.Count; i++)
                        {
                            if (AllPlayer2NPCShips[i].IsAlive())
                            {
                                if (AllPlayer1CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer1CancelBullets[j].getHitBox();
                                    if (testbox.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        AllPlayer2NPCShips[i].dmgHP(AllPlayer1CancelBullets[j].getDmg());
                                        if (AllPlayer2NPCShips[i].IsAlive() == false)
                                        {
                                            Player1Money += 5 * Player1scoremulti;
                                        }
                                        break;
                                    }
                                }
                                if (AllPlayer1CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer1CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        AllPlayer2NPCShips[i].dmgHP(AllPlayer1CancelBullets[j].getDmg());
                                        if (AllPlayer2NPCShips[i].IsAlive() == false)
                                        {
                                            Player1Money += 5 * Player1scoremulti;
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        // Mob kills by cancel bullets pay 3 times the multiplier. Mob5 is not
                        // tested.
                        for (int i = 0; i < AllMobs.Count; i++)
                        {
                            if (AllMobs[i].IsAlive())
                            {
                                if (AllPlayer1CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer1CancelBullets[j].getHitBox();
                                    if (testbox.Intersects(AllMobs[i].getHitSphere()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        AllMobs[i].dmgHP(AllPlayer1CancelBullets[j].getDmg());
                                        if (AllMobs[i].IsAlive() == false)
                                        {
                                            Player1Money += 3 * Player1scoremulti;
                                        }
                                        break;
                                    }
                                }
                                if (AllPlayer1CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer1CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                                    {
                                        AllPlayer1CancelBullets[j].DISABLE();
                                        AllMobs[i].dmgHP(AllPlayer1CancelBullets[j].getDmg());
                                        if (AllMobs[i].IsAlive() == false)
                                        {
                                            Player1Money += 3 * Player1scoremulti;
                                        }
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
                // Player 1's cancel bullets disabled in this update leave the list here. The enemy
                // bullets they disabled stay in their lists until those lists' next removal pass.
                for (int j = 0; j < AllPlayer1CancelBullets.Count; j++)
                {
                    if (AllPlayer1CancelBullets[j].IsActive == false)
                    {

                        AllPlayer1CancelBullets.RemoveAt(j--);

                    }
                }

                //---------------PiercingBullet---------------------
                //------------Player2 attack---------------

                for (int j = 0; j < AllPlayer2PiercingBullets.Count; j++)
                {
                    // Player 2's piercing bullets mirror player 1's. They are disabled only by
                    // striking player 1, their damage is gated by isLastObject, and they run no
                    // ability-shield or Mob5 test. They run after player 1's cancel bullets, which
                    // never target piercing bullets.
                    AllPlayer2PiercingBullets[j].Update(newGameTime);

                    if (AllPlayer2PiercingBullets[j].IsActive == true)
                    {
                        // A living player 1 stops a piercing bullet outright, unlike every other
                        // target for this bullet kind.
                        if (player1.IsAlive() == true)
                        {
                            testbox = (BoundingBox)AllPlayer2PiercingBullets[j].getHitBox();
                            if (testbox.Intersects(player1.getHitSphere()))
                            {
                                AllPlayer2PiercingBullets[j].DISABLE();
                                player1.dmgHP(AllPlayer2PiercingBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllPlayer2PiercingBullets[j].getHitSphere();

                            if (testsphere.Intersects(player1.getHitSphere()))
                            {
                                AllPlayer2PiercingBullets[j].DISABLE();
                                player1.dmgHP(AllPlayer2PiercingBullets[j].getDmg());
                                break;
                            }
                        }

                        for (int i = 0; i < AllPlayer1Shields.Count; i++)
                        {
                            if (AllPlayer1Shields[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2PiercingBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer1Shields[i].getHitBox()))
                                {
                                    // Player 2 earns 2 times Player2scoremulti when a pierce
                                    // finishes a player 1 shield. A hit that isLastObject rejects
                                    // neither damages nor pays, but still ends the shield scan
                                    // through break.
                                    if (((PiercingBullet)AllPlayer2PiercingBullets[j]).isLastObject(AllPlayer1Shields[i]) == false)
                                    {
                                        AllPlayer1Shields[i].dmgHP(AllPlayer2PiercingBullets[j].getDmg());
                                        if (AllPlayer1Shields[i].IsAlive() == false)
                                        {
                                            Player2Money += 2 * Player2scoremulti;
                                        }

                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2PiercingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer1Shields[i].getHitBox()))
                                {
                                    if (((PiercingBullet)AllPlayer2PiercingBullets[j]).isLastObject(AllPlayer1Shields[i]) == false)
                                    {
                                        AllPlayer1Shields[i].dmgHP(AllPlayer2PiercingBullets[j].getDmg());
                                        if (AllPlayer1Shields[i].IsAlive() == false)
                                        {
                                            Player2Money += 2 * Player2scoremulti;

                                        }

                                    }
                                    break;
                                }
                            }

                        }

                        // Player 1's helper ships are pierced under the same rule. Kills pay 5
                        // times Player2scoremulti.
                        for (int i = 0; i < AllPlayer1NPCShips.Count; i++)
                        {
                            if (AllPlayer1NPCShips[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2PiercingBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                                {
                                    if (((PiercingBullet)AllPlayer2PiercingBullets[j]).isLastObject(AllPlayer1NPCShips[i]) == false)
                                    {
                                        AllPlayer1NPCShips[i].dmgHP(AllPlayer2PiercingBullets[j].getDmg());
                                        if (AllPlayer1NPCShips[i].IsAlive() == false)
                                        {
                                            Player2Money += 5 * Player2scoremulti;
                                        }
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2PiercingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                                {
                                    if (((PiercingBullet)AllPlayer2PiercingBullets[j]).isLastObject(AllPlayer1NPCShips[i]) == false)
                                    {
                                        AllPlayer1NPCShips[i].dmgHP(AllPlayer2PiercingBullets[j].getDmg());
                                        if (AllPlayer1NPCShips[i].IsAlive() == false)
                                        {
                                            Player2Money += 5 * Player2scoremulti;
                                        }

                                    }
                                    break;
                                }
                            }
                        }
                        // Piercing mob kills by player 2 pay 3 times Player2scoremulti. The bullet
                        // stays active afterwards.
                        for (int i = 0; i < AllMobs.Count; i++)
                        {
                            if (AllMobs[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2PiercingBullets[j].getHitBox();
                                if (testbox.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    if (((PiercingBullet)AllPlayer2PiercingBullets[j]).isLastObject(AllMobs[i]) == false)
                                    {
                                        AllMobs[i].dmgHP(AllPlayer2PiercingBullets[j].getDmg());
                                        if (AllMobs[i].IsAlive() == false)
                                        {
                                            Player2Money += 3 * Player2scoremulti;
                                        }
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2PiercingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    if (((PiercingBullet)AllPlayer2PiercingBullets[j]).isLastObject(AllMobs[i]) == false)
                                    {
                                        AllMobs[i].dmgHP(AllPlayer2PiercingBullets[j].getDmg());
                                        if (AllMobs[i].IsAlive() == false)
                                        {
                                            Player2Money += 3 * Player2scoremulti;

                                        }
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                // As with player 1's piercing list, only disabled bullets are removed. Bullets
                // that pierced something stay in the list.
                for (int j = 0; j < AllPlayer2PiercingBullets.Count; j++)
                {
                    if (AllPlayer2PiercingBullets[j].IsActive == false)
                    {
                        AllPlayer2PiercingBullets.RemoveAt(j--);
                    }
                }

                //------------HomingBullet---------------------
                //--------Player2 attack----------------------
                for (int j = 0; j < AllPlayer2HomingBullets.Count; j++)
                {
                    // Player 2's homing bullets mirror player 1's homing rules, with player 1's
                    // side as the target and Player2Money as the reward.
                    AllPlayer2HomingBullets[j].Update(newGameTime);

                    if (AllPlayer2HomingBullets[j].IsActive == true)
                    {
                        if (player1.IsAlive() == true)
                        {
                            testbox = (BoundingBox)AllPlayer2HomingBullets[j].getHitBox();
                            if (testbox.Intersects(player1.getHitSphere()))
                            {
                                AllPlayer2HomingBullets[j].DISABLE();
                                player1.dmgHP(AllPlayer2HomingBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllPlayer2HomingBullets[j].getHitSphere();

                            if (testsphere.Intersects(player1.getHitSphere()))
                            {
                                AllPlayer2HomingBullets[j].DISABLE();
                                player1.dmgHP(AllPlayer2HomingBullets[j].getDmg());
                                break;
                            }
                        }
                        // Player 1's ability shield absorbs the bullet only when it exists and is
                        // alive. No money is paid for damaging it.
                        if (Player1AbilityShield != null)
                        {
                            if (Player1AbilityShield.IsAlive() == true)
                            {
                                testbox = (BoundingBox)AllPlayer2HomingBullets[j].getHitBox();
                                if (testbox.Intersects(Player1AbilityShield.getHitSphere()))
                                {
                                    AllPlayer2HomingBullets[j].DISABLE();
                                    Player1AbilityShield.dmgHP(AllPlayer2HomingBullets[j].getDmg());
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2HomingBullets[j].getHitSphere();

                                if (testsphere.Intersects(Player1AbilityShield.getHitSphere()))
                                {
                                    AllPlayer2HomingBullets[j].DISABLE();
                                    Player1AbilityShield.dmgHP(AllPlayer2HomingBullets[j].getDmg());
                                    break;
                                }
                            }
                        }

                        // Shield kills pay 2 times Player2scoremulti; with a multiplier of 2, that
                        // is 4.
                        for (int i = 0; i < AllPlayer1Shields.Count; i++)
                        {
                            if (AllPlayer1Shields[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2HomingBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer1Shields[i].getHitBox()))
                                {
                                    AllPlayer2HomingBullets[j].DISABLE();
                                    AllPlayer1Shields[i].dmgHP(AllPlayer2HomingBullets[j].getDmg());
                                    if (AllPlayer1Shields[i].IsAlive() == false)
                                    {

                                        Player2Money += 2 * Player2scoremulti;

                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2HomingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer1Shields[i].getHitBox()))
                                {
                                    AllPlayer2HomingBullets[j].DISABLE();
                                    AllPlayer1Shields[i].dmgHP(AllPlayer2HomingBullets[j].getDmg());
                                    if (AllPlayer1Shields[i].IsAlive() == false)
                                    {
                                        Player2Money += 2 * Player2scoremulti;

                                    }
                                    break;
                                }
                            }

                        }

                        // Helper-ship kills pay 5 times Player2scoremulti.
                        for (int i = 0; i < AllPlayer1NPCShips.Count; i++)
                        {
                            if (AllPlayer1NPCShips[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2HomingBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer2HomingBullets[j].DISABLE();
                                    AllPlayer1NPCShips[i].dmgHP(AllPlayer2HomingBullets[j].getDmg());
                                    if (AllPlayer1NPCShips[i].IsAlive() == false)
                                    {
                                        Player2Money += 5 * Player2scoremulti;
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2HomingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer2HomingBullets[j].DISABLE();
                                    AllPlayer1NPCShips[i].dmgHP(AllPlayer2HomingBullets[j].getDmg());
                                    if (AllPlayer1NPCShips[i].IsAlive() == false)
                                    {
                                        Player2Money += 5 * Player2scoremulti;
                                    }
                                    break;
                                }
                            }
                        }
                        // Mob kills pay 3 times Player2scoremulti. Mob5 is skipped, as in every
                        // homing list.
                        for (int i = 0; i < AllMobs.Count; i++)
                        {
                            if (AllMobs[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2HomingBullets[j].getHitBox();
                                if (testbox.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer2HomingBullets[j].DISABLE();
                                    AllMobs[i].dmgHP(AllPlayer2HomingBullets[j].getDmg());
                                    if (AllMobs[i].IsAlive() == false)
                                    {
                                        Player2Money += 3 * Player2scoremulti;
                                    }
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2HomingBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer2HomingBullets[j].DISABLE();
                                    AllMobs[i].dmgHP(AllPlayer2HomingBullets[j].getDmg());
                                    if (AllMobs[i].IsAlive() == false)
                                    {
                                        Player2Money += 3 * Player2scoremulti;
                                    }
                                    break;
                                }
                            }
                        }

                    }
                }
                // Player 2's homing bullets disabled in this update are removed here.
                for (int j = 0; j < AllPlayer2HomingBullets.Count; j++)
                {
                    if (AllPlayer2HomingBullets[j].IsActive == false)
                    {
                        AllPlayer2HomingBullets.RemoveAt(j--);
                    }
                }

                //------------CancelBullet---------------------
                //---------Player2 attack--------------(Player2 Bullet will not collide with Player2 CancelBullet)------
                for (int j = 0; j < AllPlayer2CancelBullets.Count; j++)
                {
                    // Player 2's cancel bullets run after every player 1 list has been walked and
                    // pruned. A player 1 bullet cancelled here still sits, inactive, in
                    // AllPlayer1Bullets until the next update's removal pass.
                    AllPlayer2CancelBullets[j].Update(newGameTime);

                    if (AllPlayer2CancelBullets[j].IsActive == true)
                    {
                        // Both hit shapes are null-checked before the cast, as in player 1's
                        // cancel list.
                        if (player1.IsAlive() == true)
                        {
                            if (AllPlayer2CancelBullets[j].getHitBox() != null)
                            {
                                testbox = (BoundingBox)AllPlayer2CancelBullets[j].getHitBox();
                                if (testbox.Intersects(player1.getHitSphere()))
                                {
                                    AllPlayer2CancelBullets[j].DISABLE();
                                    player1.dmgHP(AllPlayer2CancelBullets[j].getDmg());
                                    break;
                                }
                            }
                            if (AllPlayer2CancelBullets[j].getHitSphere() != null)
                            {
                                testsphere = (BoundingSphere)AllPlayer2CancelBullets[j].getHitSphere();

                                if (testsphere.Intersects(player1.getHitSphere()))
                                {
                                    AllPlayer2CancelBullets[j].DISABLE();
                                    player1.dmgHP(AllPlayer2CancelBullets[j].getDmg());
                                    break;
                                }
                            }
                        }
                        // Only player 1's regular bullets can be cancelled. Player 1's piercing,
                        // homing, cancel and helper-ship bullets are not tested. Both bullets are
                        // disabled and nothing is paid.
                        for (int i = 0; i < AllPlayer1Bullets.Count; i++)
                        {
                            if (AllPlayer1Bullets[i].IsActive == true)
                            {
                                if (AllPlayer2CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer2CancelBullets[j].getHitBox();
                                    if (testbox.Intersects((BoundingSphere)AllPlayer1Bullets[i].getHitSphere()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        AllPlayer1Bullets[i].DISABLE();
                                        break;
                                    }
                                }
                                if (AllPlayer2CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer2CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects((BoundingSphere)AllPlayer1Bullets[i].getHitSphere()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        AllPlayer1Bullets[i].DISABLE();
                                        break;
                                    }
                                }
                            }
                        }
                        // Mob bullets cancelled here are skipped by the mob bullet loop below,
                        // since it runs later in this same update.
                        for (int i = 0; i < AllMobsBullets.Count; i++)
                        {
                            if (AllMobsBullets[i].IsActive == true)
                            {
                                if (AllPlayer2CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer2CancelBullets[j].getHitBox();
                                    if (testbox.Intersects((BoundingSphere)AllMobsBullets[i].getHitSphere()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        AllMobsBullets[i].DISABLE();
                                        break;
                                    }
                                }
                                if (AllPlayer2CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer2CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects((BoundingSphere)AllMobsBullets[i].getHitSphere()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        AllMobsBullets[i].DISABLE();
                                        break;
                                    }
                                }
                            }
                        }
                        // After cancelling, player 2's cancel bullet can still damage player 1's
                        // ability shield, shields, helper ships and mobs.
                        if (Player1AbilityShield != null)
                        {
                            if (Player1AbilityShield.IsAlive() == true)
                            {
                                if (AllPlayer2CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer2CancelBullets[j].getHitBox();
                                    if (testbox.Intersects(Player1AbilityShield.getHitSphere()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        Player1AbilityShield.dmgHP(AllPlayer2CancelBullets[j].getDmg());
                                        break;
                                    }
                                }
                                if (AllPlayer2CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer2CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects(Player1AbilityShield.getHitSphere()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        Player1AbilityShield.dmgHP(AllPlayer2CancelBullets[j].getDmg());
                                        break;
                                    }
                                }
                            }
                        }
                        // A player 1 shield destroyed by a player 2 cancel bullet pays 2 times
                        // Player2scoremulti.
                        for (int i = 0; i < AllPlayer1Shields.Count; i++)
                        {
                            if (AllPlayer1Shields[i].IsAlive())
                            {
                                if (AllPlayer2CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer2CancelBullets[j].getHitBox();
                                    if (testbox.Intersects(AllPlayer1Shields[i].getHitBox()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        AllPlayer1Shields[i].dmgHP(AllPlayer2CancelBullets[j].getDmg());
                                        if (AllPlayer1Shields[i].IsAlive() == false)
                                        {

                                            Player2Money += 2 * Player2scoremulti;

                                        }
                                        break;
                                    }
                                }
                                if (AllPlayer2CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer2CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects(AllPlayer1Shields[i].getHitBox()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        AllPlayer1Shields[i].dmgHP(AllPlayer2CancelBullets[j].getDmg());
                                        if (AllPlayer1Shields[i].IsAlive() == false)
                                        {
                                            Player2Money += 2 * Player2scoremulti;

                                        }
                                        break;
                                    }
                                }
                            }

                        }

                        // Helper-ship kills pay 5 times Player2scoremulti.
                        for (int i = 0; i < AllPlayer1NPCShips.Count; i++)
                        {
                            if (AllPlayer1NPCShips[i].IsAlive())
                            {
                                if (AllPlayer2CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer2CancelBullets[j].getHitBox();
                                    if (testbox.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        AllPlayer1NPCShips[i].dmgHP(AllPlayer2CancelBullets[j].getDmg());
                                        if (AllPlayer1NPCShips[i].IsAlive() == false)
                                        {
                                            Player2Money += 5 * Player2scoremulti;
                                        }
                                        break;
                                    }
                                }
                                if (AllPlayer2CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer2CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        AllPlayer1NPCShips[i].dmgHP(AllPlayer2CancelBullets[j].getDmg());
                                        if (AllPlayer1NPCShips[i].IsAlive() == false)
                                        {
                                            Player2Money += 5 * Player2scoremulti;
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        // Mob kills pay 3 times Player2scoremulti. Mob5 is not tested.
                        for (int i = 0; i < AllMobs.Count; i++)
                        {
                            if (AllMobs[i].IsAlive())
                            {
                                if (AllPlayer2CancelBullets[j].getHitBox() != null)
                                {
                                    testbox = (BoundingBox)AllPlayer2CancelBullets[j].getHitBox();
                                    if (testbox.Intersects(AllMobs[i].getHitSphere()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        AllMobs[i].dmgHP(AllPlayer2CancelBullets[j].getDmg());
                                        if (AllMobs[i].IsAlive() == false)
                                        {
                                            Player2Money += 3 * Player2scoremulti;
                                        }
                                        break;
                                    }
                                }
                                if (AllPlayer2CancelBullets[j].getHitSphere() != null)
                                {
                                    testsphere = (BoundingSphere)AllPlayer2CancelBullets[j].getHitSphere();

                                    if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                                    {
                                        AllPlayer2CancelBullets[j].DISABLE();
                                        AllMobs[i].dmgHP(AllPlayer2CancelBullets[j].getDmg());
                                        if (AllMobs[i].IsAlive() == false)
                                        {
                                            Player2Money += 3 * Player2scoremulti;
                                        }
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
                // Player 2's cancel bullets disabled in this update are removed here.
                for (int j = 0; j < AllPlayer2CancelBullets.Count; j++)
                {
                    if (AllPlayer2CancelBullets[j].IsActive == false)
                    {
                        AllPlayer2CancelBullets.RemoveAt(j--);
                    }
                }


                //--------CancelBullet----------


                //-------------NPCbullets---------------------

                //------------Player1NPC attack---------------

                for (int j = 0; j < AllPlayer1NPCBullets.Count; j++)
                {
                    // Bullets from player 1's helper ships hit the same kinds of target as player
                    // 1's regular bullets, except Mob5. No kill by them pays money, because there
                    // is no IsAlive check after dmgHP and no change to Player1Money.
                    AllPlayer1NPCBullets[j].Update(newGameTime);

                    if (AllPlayer1NPCBullets[j].IsActive == true)
                    {
                        // Player 2 is tested only while alive, box first, then sphere.
                        if (player2.IsAlive() == true)
                        {
                            testbox = (BoundingBox)AllPlayer1NPCBullets[j].getHitBox();
                            if (testbox.Intersects(player2.getHitSphere()))
                            {
                                AllPlayer1NPCBullets[j].DISABLE();
                                player2.dmgHP(AllPlayer1NPCBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllPlayer1NPCBullets[j].getHitSphere();

                            if (testsphere.Intersects(player2.getHitSphere()))
                            {
                                AllPlayer1NPCBullets[j].DISABLE();
                                player2.dmgHP(AllPlayer1NPCBullets[j].getDmg());
                                break;
                            }
                        }
                        // Player 2's ability shield can absorb helper-ship bullets once it exists
                        // and is alive.
                        if (Player2AbilityShield != null)
                        {
                            if (Player2AbilityShield.IsAlive() == true)
                            {
                                testbox = (BoundingBox)AllPlayer1NPCBullets[j].getHitBox();
                                if (testbox.Intersects(Player2AbilityShield.getHitSphere()))
                                {
                                    AllPlayer1NPCBullets[j].DISABLE();
                                    Player2AbilityShield.dmgHP(AllPlayer1NPCBullets[j].getDmg());
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1NPCBullets[j].getHitSphere();

                                if (testsphere.Intersects(Player2AbilityShield.getHitSphere()))
                                {
                                    AllPlayer1NPCBullets[j].DISABLE();
                                    Player2AbilityShield.dmgHP(AllPlayer1NPCBullets[j].getDmg());
                                    break;
                                }
                            }
                        }
                        // Player 2's shields take the damage here but pay nothing when they break.
                        for (int i = 0; i < AllPlayer2Shields.Count; i++)
                        {
                            if (AllPlayer2Shields[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1NPCBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer2Shields[i].getHitBox()))
                                {
                                    AllPlayer1NPCBullets[j].DISABLE();
                                    AllPlayer2Shields[i].dmgHP(AllPlayer1NPCBullets[j].getDmg());
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1NPCBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer2Shields[i].getHitBox()))
                                {
                                    AllPlayer1NPCBullets[j].DISABLE();
                                    AllPlayer2Shields[i].dmgHP(AllPlayer1NPCBullets[j].getDmg());
                                    break;
                                }
                            }

                        }

                        // Helper ships on opposite sides can shoot each other down without either
                        // player earning money.
                        for (int i = 0; i < AllPlayer2NPCShips.Count; i++)
                        {
                            if (AllPlayer2NPCShips[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1NPCBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer1NPCBullets[j].DISABLE();
                                    AllPlayer2NPCShips[i].dmgHP(AllPlayer1NPCBullets[j].getDmg());
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1NPCBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer1NPCBullets[j].DISABLE();
                                    AllPlayer2NPCShips[i].dmgHP(AllPlayer1NPCBullets[j].getDmg());
                                    break;
                                }
                            }
                        }
                        // Helper-ship bullets can kill mobs in AllMobs without paying money. Mob5
                        // is never tested.
                        for (int i = 0; i < AllMobs.Count; i++)
                        {
                            if (AllMobs[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer1NPCBullets[j].getHitBox();
                                if (testbox.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer1NPCBullets[j].DISABLE();

                                    AllMobs[i].dmgHP(AllPlayer1NPCBullets[j].getDmg());
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer1NPCBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer1NPCBullets[j].DISABLE();
                                    AllMobs[i].dmgHP(AllPlayer1NPCBullets[j].getDmg());
                                    break;
                                }
                            }
                        }

                    }
                }
                // Disabled helper-ship bullets from player 1's side are removed here.
                for (int j = 0; j < AllPlayer1NPCBullets.Count; j++)
                {
                    if (AllPlayer1NPCBullets[j].IsActive == false)
                    {

                        AllPlayer1NPCBullets.RemoveAt(j--);

                    }
                }

                //------------Player1NPC attack---------------
                //--------------------------------------------
                //------------Player2NPC attack---------------

                for (int j = 0; j < AllPlayer2NPCBullets.Count; j++)
                {
                    // Bullets from player 2's helper ships mirror the player 1 helper-ship rules:
                    // they target player 1's side and AllMobs and pay no money.
                    AllPlayer2NPCBullets[j].Update(newGameTime);

                    if (AllPlayer2NPCBullets[j].IsActive == true)
                    {
                        if (player1.IsAlive() == true)
                        {
                            testbox = (BoundingBox)AllPlayer2NPCBullets[j].getHitBox();
                            if (testbox.Intersects(player1.getHitSphere()))
                            {
                                AllPlayer2NPCBullets[j].DISABLE();
                                player1.dmgHP(AllPlayer2NPCBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllPlayer2NPCBullets[j].getHitSphere();

                            if (testsphere.Intersects(player1.getHitSphere()))
                            {
                                AllPlayer2NPCBullets[j].DISABLE();
                                player1.dmgHP(AllPlayer2NPCBullets[j].getDmg());
                                break;
                            }
                        }
                        // A null Player1AbilityShield skips this block.
                        if (Player1AbilityShield != null)
                        {
                            if (Player1AbilityShield.IsAlive() == true)
                            {
                                testbox = (BoundingBox)AllPlayer2NPCBullets[j].getHitBox();
                                if (testbox.Intersects(Player1AbilityShield.getHitSphere()))
                                {
                                    AllPlayer2NPCBullets[j].DISABLE();
                                    Player1AbilityShield.dmgHP(AllPlayer2NPCBullets[j].getDmg());
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2NPCBullets[j].getHitSphere();

                                if (testsphere.Intersects(Player1AbilityShield.getHitSphere()))
                                {
                                    AllPlayer2NPCBullets[j].DISABLE();
                                    Player1AbilityShield.dmgHP(AllPlayer2NPCBullets[j].getDmg());
                                    break;
                                }
                            }
                        }
                        // Player 1's shields are matched with their hit box, as everywhere in this
                        // method.
                        for (int i = 0; i < AllPlayer1Shields.Count; i++)
                        {
                            if (AllPlayer1Shields[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2NPCBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer1Shields[i].getHitBox()))
                                {
                                    AllPlayer2NPCBullets[j].DISABLE();
                                    AllPlayer1Shields[i].dmgHP(AllPlayer2NPCBullets[j].getDmg());
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2NPCBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer1Shields[i].getHitBox()))
                                {
                                    AllPlayer2NPCBullets[j].DISABLE();
                                    AllPlayer1Shields[i].dmgHP(AllPlayer2NPCBullets[j].getDmg());
                                    break;
                                }
                            }

                        }

                        // Damage to player 1's helper ships pays nothing.
                        for (int i = 0; i < AllPlayer1NPCShips.Count; i++)
                        {
                            if (AllPlayer1NPCShips[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2NPCBullets[j].getHitBox();
                                if (testbox.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer2NPCBullets[j].DISABLE();
                                    AllPlayer1NPCShips[i].dmgHP(AllPlayer2NPCBullets[j].getDmg());
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2NPCBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                                {
                                    AllPlayer2NPCBullets[j].DISABLE();
                                    AllPlayer1NPCShips[i].dmgHP(AllPlayer2NPCBullets[j].getDmg());
                                    break;
                                }
                            }
                        }
                        // Mob kills pay nothing here either.
                        for (int i = 0; i < AllMobs.Count; i++)
                        {
                            if (AllMobs[i].IsAlive())
                            {
                                testbox = (BoundingBox)AllPlayer2NPCBullets[j].getHitBox();
                                if (testbox.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer2NPCBullets[j].DISABLE();

                                    AllMobs[i].dmgHP(AllPlayer2NPCBullets[j].getDmg());
                                    break;
                                }
                                testsphere = (BoundingSphere)AllPlayer2NPCBullets[j].getHitSphere();

                                if (testsphere.Intersects(AllMobs[i].getHitSphere()))
                                {
                                    AllPlayer2NPCBullets[j].DISABLE();
                                    AllMobs[i].dmgHP(AllPlayer2NPCBullets[j].getDmg());
                                    break;
                                }
                            }
                        }

                    }


                }
                // Disabled helper-ship bullets from player 2's side are removed here.
                for (int j = 0; j < AllPlayer2NPCBullets.Count; j++)
                {
                    if (AllPlayer2NPCBullets[j].IsActive == false)
                    {
                        AllPlayer2NPCBullets.RemoveAt(j--);
                    }
                }

                //------------Player2NPC attack---------------
                //-------------------------------------------------

                //-----------MobsBullets----------

                for (int j = 0; j < AllMobsBullets.Count; j++)
                {
                    // Mob bullets hit both players, both ability shields, all shields and all
                    // helper ships. No money is paid for anything they destroy. A bullet cancelled
                    // earlier in this update hits nothing.
                    AllMobsBullets[j].Update(newGameTime);
                    // The continue skips inactive bullets here, where the other bullet loops wrap
                    // their tests in an if. The effect is the same.
                    if (AllMobsBullets[j].IsActive == false)
                        continue;
                    // Mob bullets test both players, player 1 first. Each player is tested only
                    // while alive, and the bullet is disabled on the first player it touches.
                    if (player1.IsAlive() == true)
                    {
                        testbox = (BoundingBox)AllMobsBullets[j].getHitBox();
                        if (testbox.Intersects(player1.getHitSphere()))
                        {
                            AllMobsBullets[j].DISABLE();
                            player1.dmgHP(AllMobsBullets[j].getDmg());
                            break;
                        }
                        testsphere = (BoundingSphere)AllMobsBullets[j].getHitSphere();

                        if (testsphere.Intersects(player1.getHitSphere()))
                        {
                            AllMobsBullets[j].DISABLE();
                            player1.dmgHP(AllMobsBullets[j].getDmg());
                            break;
                        }
                    }
                    if (player2.IsAlive() == true)
                    {
                        testbox = (BoundingBox)AllMobsBullets[j].getHitBox();
                        if (testbox.Intersects(player2.getHitSphere()))
                        {
                            AllMobsBullets[j].DISABLE();
                            player2.dmgHP(AllMobsBullets[j].getDmg());
                            break;
                        }
                        testsphere = (BoundingSphere)AllMobsBullets[j].getHitSphere();

                        if (testsphere.Intersects(player2.getHitSphere()))
                        {
                            AllMobsBullets[j].DISABLE();
                            player2.dmgHP(AllMobsBullets[j].getDmg());
                            break;
                        }
                    }
                    // Both ability shields can absorb mob bullets. Each is checked for null before
                    // IsAlive is read.
                    if (Player1AbilityShield != null)
                    {
                        if (Player1AbilityShield.IsAlive() == true)
                        {
                            testbox = (BoundingBox)AllMobsBullets[j].getHitBox();
                            if (testbox.Intersects(Player1AbilityShield.getHitSphere()))
                            {
                                AllMobsBullets[j].DISABLE();
                                Player1AbilityShield.dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllMobsBullets[j].getHitSphere();

                            if (testsphere.Intersects(Player1AbilityShield.getHitSphere()))
                            {
                                AllMobsBullets[j].DISABLE();
                                Player1AbilityShield.dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                        }
                    }
                    if (Player2AbilityShield != null)
                    {
                        if (Player2AbilityShield.IsAlive() == true)
                        {
                            testbox = (BoundingBox)AllMobsBullets[j].getHitBox();
                            if (testbox.Intersects(Player2AbilityShield.getHitSphere()))
                            {
                                AllMobsBullets[j].DISABLE();
                                Player2AbilityShield.dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllMobsBullets[j].getHitSphere();

                            if (testsphere.Intersects(Player2AbilityShield.getHitSphere()))
                            {
                                AllMobsBullets[j].DISABLE();
                                Player2AbilityShield.dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                        }
                    }
                    // Shields on both sides are matched with their hit box and take the damage
                    // only.
                    for (int i = 0; i < AllPlayer1Shields.Count; i++)
                    {
                        if (AllPlayer1Shields[i].IsAlive())
                        {
                            testbox = (BoundingBox)AllMobsBullets[j].getHitBox();
                            if (testbox.Intersects(AllPlayer1Shields[i].getHitBox()))
                            {
                                AllMobsBullets[j].DISABLE();
                                AllPlayer1Shields[i].dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllMobsBullets[j].getHitSphere();

                            if (testsphere.Intersects(AllPlayer1Shields[i].getHitBox()))
                            {
                                AllMobsBullets[j].DISABLE();
                                AllPlayer1Shields[i].dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                        }

                    }
                    // Player 2's shields come after player 1's, so a mob bullet touching shields
                    // from both sides hits player 1's first.
                    for (int i = 0; i < AllPlayer2Shields.Count; i++)
                    {
                        if (AllPlayer2Shields[i].IsAlive())
                        {
                            testbox = (BoundingBox)AllMobsBullets[j].getHitBox();
                            if (testbox.Intersects(AllPlayer2Shields[i].getHitBox()))
                            {
                                AllMobsBullets[j].DISABLE();
                                AllPlayer2Shields[i].dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllMobsBullets[j].getHitSphere();

                            if (testsphere.Intersects(AllPlayer2Shields[i].getHitBox()))
                            {
                                AllMobsBullets[j].DISABLE();
                                AllPlayer2Shields[i].dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                        }

                    }
                    // Helper ships on both sides can be hit by mob bullets. Mob bullets never test
                    // mobs.
                    for (int i = 0; i < AllPlayer1NPCShips.Count; i++)
                    {
                        if (AllPlayer1NPCShips[i].IsAlive())
                        {
                            testbox = (BoundingBox)AllMobsBullets[j].getHitBox();
                            if (testbox.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                            {
                                AllMobsBullets[j].DISABLE();
                                AllPlayer1NPCShips[i].dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllMobsBullets[j].getHitSphere();

                            if (testsphere.Intersects(AllPlayer1NPCShips[i].getHitSphere()))
                            {
                                AllMobsBullets[j].DISABLE();
                                AllPlayer1NPCShips[i].dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                        }
                    }
                    for (int i = 0; i < AllPlayer2NPCShips.Count; i++)
                    {
                        if (AllPlayer2NPCShips[i].IsAlive())
                        {
                            testbox = (BoundingBox)AllMobsBullets[j].getHitBox();
                            if (testbox.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                            {
                                AllMobsBullets[j].DISABLE();
                                AllPlayer2NPCShips[i].dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                            testsphere = (BoundingSphere)AllMobsBullets[j].getHitSphere();

                            if (testsphere.Intersects(AllPlayer2NPCShips[i].getHitSphere()))
                            {
                                AllMobsBullets[j].DISABLE();
                                AllPlayer2NPCShips[i].dmgHP(AllMobsBullets[j].getDmg());
                                break;
                            }
                        }
                    }
                }
                // This pass runs after both cancel lists and the mob bullet loop. Mob bullets
                // disabled by a cancel or by a hit in this update are therefore removed in this
                // same update.
                for (int j = 0; j < AllMobsBullets.Count; j++)
                {
                    if (AllMobsBullets[j].IsActive == false)
                    {

                        AllMobsBullets.RemoveAt(j--);

                    }
                }


                // destroyMob is read through the MobType5 type, so it is a static flag. It is
                // cleared before the wipe, so each time it is set the wipe runs once, on the next
                // active update.
                if (MobType5.destroyMob == true)
                {
                    MobType5.destroyMob = false;
                    // Every mob in AllMobs is killed through KILL. Entries in Mob5 are not
                    // touched.
                    for (int i = 0; i < AllMobs.Count; i++)
                    {
                        AllMobs[i].KILL();
                    }
                    // Helper ships and shields on both sides are not killed directly. Instead they
                    // take fixed damage amounts of 100,000,000 for ships and 1,000,000,000 for
                    // shields.
                    foreach (Ship NPCship in AllPlayer1NPCShips)
                    {
                        NPCship.dmgHP(100000000);
                    }
                    foreach (Ship NPCship in AllPlayer2NPCShips)
                    {
                        NPCship.dmgHP(100000000);
                    }
                    foreach (Shield shield in AllPlayer1Shields)
                    {
                        shield.dmgHP(1000000000);
                    }
                    foreach (Shield shield in AllPlayer2Shields)
                    {
                        shield.dmgHP(1000000000);
                    }
                    // Both players lose all their money, whoever earned it. Their energy is reset
                    // through EnergyReset.
                    Player1Money = 0;
                    Player2Money = 0;

                    player1.EnergyReset();
                    player2.EnergyReset();
                }





                // Level text and weapon-and-money upgrades run after every money change in this
                // update, including the wipe above.
                UpgradeLevelText();
                UpgradePlayerWeaponAndMoney();


                // Music advances only while music is on, and it is given the unscaled gameTime
                // rather than newGameTime.
                if (this.ScreenManager.IsMusicOn)
                {
                    UpdateGameMusic(gameTime);
                }
                // The shop is updated on every active update, in every phase.
                UpdateShop();



                // Particles advance by the raw elapsed seconds as a float, about 0.0167 at 60
                // updates per second. This does not depend on gametimefactor.
                ParticleManager.UpdateAllParticleSystems((float)gameTime.ElapsedGameTime.TotalSeconds);

                // gameEnd is read through the PlayerShip type, so it is a static flag. The outcome
                // depends on which players are dead. If gameEnd is set while both players are
                // alive, no popup is added.
                if (PlayerShip.gameEnd == true)
                {
                    // Player 1 dead and player 2 alive means player 2 wins, and the popup gets 2.
                    // Player 2 dead and player 1 alive gets 1, and both dead is a draw that gets
                    // 3.
                    if (player1.IsAlive() == false && player2.IsAlive() == true)
                    {
                        GameOverPopup gameOverPopup = new GameOverPopup("Player 2 Win!", 2);
                        // Each popup's Accepted event is routed to ConfirmExitMessageBoxAccepted,
                        // and the popup is pushed onto the screen manager.
                        gameOverPopup.Accepted += ConfirmExitMessageBoxAccepted;
                        ScreenManager.AddScreen(gameOverPopup, null);
                    }
                    else if (player2.IsAlive() == false && player1.IsAlive() == true)
                    {
                        GameOverPopup gameOverPopup = new GameOverPopup("Player 1 Win!", 1);
                        gameOverPopup.Accepted += ConfirmExitMessageBoxAccepted;
                        ScreenManager.AddScreen(gameOverPopup, null);
                    }
                    else if (player2.IsAlive() == false && player1.IsAlive() == false)
                    {
                        GameOverPopup gameOverPopup = new GameOverPopup("Game Draw!", 3);
                        gameOverPopup.Accepted += ConfirmExitMessageBoxAccepted;
                        ScreenManager.AddScreen(gameOverPopup, null);
                    }
                }
            }
        }
    }
}
