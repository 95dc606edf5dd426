/*
 * Holds the gameplay screen's shop cursor and purchase logic, the per-player effects of crisis
 * (weapon level, score multiplier and level text), and background music selection. Shop calls take
 * a PlayerIndex and compare it with PlayerControlIndex[0] and then [1], so each controller acts
 * only on its own player's current shop item field. ShopBuy then hands that selection to a
 * BuyRestore method along with the player number 1 or 2. The crisis methods read getCrisis() from
 * both players on every call and overwrite BulletLevel, the score multipliers and the level text
 * fields from fixed thresholds. UpdateGameMusic must be called every frame with the game time,
 * because it counts down a shared timer and only switches tracks when that timer runs out.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Crisis
{
    /// <summary>
    /// This is the main gameplay screen class.
    /// </summary>
    partial class Game2 : GameScreen
    {
        /// <summary>
        /// Shop entries. ShopPrev and ShopNext only ever assign the two tower items, RearPod and
        /// the Front, Circle and Triangle drones, and they leave any other value where it is, while
        /// ShopBuy still handles every value except None.
        /// </summary>
        private enum ShopItemList
        {
            FrontTower,
            BackTower,
            CircleDrone,
            TriangleDrone,
            SideDrone,
            LineDrone,
            FrontDrone,
            RearPod,
            ArmandaPod,
            None
        }

        /// <summary>
        /// Steps the player's selection backwards around its ring. Towers go FrontTower, BackTower,
        /// RearPod and back; drones go CircleDrone, FrontDrone, TriangleDrone and back. A
        /// PlayerIndex that matches neither control slot does nothing, and if both slots hold the
        /// same index only player 1 moves, because slot 0 is checked first and returns.
        /// </summary>
        public void ShopPrev(PlayerIndex player)
        {
            if (player == PlayerControlIndex[0])
            {
                switch (P1currentshopitem)
                {
                    case ShopItemList.FrontTower:
                        P1currentshopitem = ShopItemList.BackTower;
                        break;
                    case ShopItemList.BackTower:
                        P1currentshopitem = ShopItemList.RearPod;
                        break;
                    case ShopItemList.RearPod:
                        P1currentshopitem = ShopItemList.FrontTower;
                        break;
                    case ShopItemList.CircleDrone:
                        P1currentshopitem = ShopItemList.FrontDrone;
                        break;
                    case ShopItemList.TriangleDrone:
                        P1currentshopitem = ShopItemList.CircleDrone;
                        break;
                    case ShopItemList.FrontDrone:
                        P1currentshopitem = ShopItemList.TriangleDrone;
                        break;
                }
                return;
            }
            // Player 2's branch mirrors player 1's case for case, so both must be edited together
            // to keep the two cursors behaving alike.
            if (player == PlayerControlIndex[1])
            {
                switch (P2currentshopitem)
                {
                    case ShopItemList.FrontTower:
                        P2currentshopitem = ShopItemList.BackTower;
                        break;
                    case ShopItemList.BackTower:
                        P2currentshopitem = ShopItemList.RearPod;
                        break;
                    case ShopItemList.RearPod:
                        P2currentshopitem = ShopItemList.FrontTower;
                        break;
                    case ShopItemList.CircleDrone:
                        P2currentshopitem = ShopItemList.FrontDrone;
                        break;
                    case ShopItemList.TriangleDrone:
                        P2currentshopitem = ShopItemList.CircleDrone;
                        break;
                    case ShopItemList.FrontDrone:
                        P2currentshopitem = ShopItemList.TriangleDrone;
                        break;
                }
                return;
            }
        }
        /// <summary>
        /// Goes the opposite way around the same rings as ShopPrev, so a Prev followed by a Next
        /// returns to the starting item. For example, FrontTower goes to RearPod, then BackTower,
        /// then FrontTower again.
        /// </summary>
        public void ShopNext(PlayerIndex player)
        {
            if (player == PlayerControlIndex[0])
            {
                switch (P1currentshopitem)
                {
                    case ShopItemList.FrontTower:
                        P1currentshopitem = ShopItemList.RearPod;
                        break;
                    case ShopItemList.RearPod:
                        P1currentshopitem = ShopItemList.BackTower;
                        break;
                    case ShopItemList.BackTower:
                        P1currentshopitem = ShopItemList.FrontTower;
                        break;
                    case ShopItemList.FrontDrone:
                        P1currentshopitem = ShopItemList.CircleDrone;
                        break;
                    case ShopItemList.CircleDrone:
                        P1currentshopitem = ShopItemList.TriangleDrone;
                        break;
                    case ShopItemList.TriangleDrone:
                        P1currentshopitem = ShopItemList.FrontDrone;
                        break;
                }
                return;
            }
            if (player == PlayerControlIndex[1])
            {
                switch (P2currentshopitem)
                {
                    case ShopItemList.FrontTower:
                        P2currentshopitem = ShopItemList.RearPod;
                        break;
                    case ShopItemList.RearPod:
                        P2currentshopitem = ShopItemList.BackTower;
                        break;
                    case ShopItemList.BackTower:
                        P2currentshopitem = ShopItemList.FrontTower;
                        break;
                    case ShopItemList.FrontDrone:
                        P2currentshopitem = ShopItemList.CircleDrone;
                        break;
                    case ShopItemList.CircleDrone:
                        P2currentshopitem = ShopItemList.TriangleDrone;
                        break;
                    case ShopItemList.TriangleDrone:
                        P2currentshopitem = ShopItemList.FrontDrone;
                        break;
                }
                return;
            }
        }
        /// <summary>
        /// Passes the player number 1 or 2 rather than the PlayerIndex, so the BuyRestore methods
        /// work on player numbers. A selection of None has no case and buys nothing.
        /// </summary>
        public void ShopBuy(PlayerIndex player)
        {
            if (player == PlayerControlIndex[0])
            {
                switch (P1currentshopitem)
                {
                    case ShopItemList.FrontTower:
                        BuyRestoreFrontTower(1);
                        break;
                    case ShopItemList.BackTower:
                        BuyRestoreBackTower(1);
                        break;
                    case ShopItemList.CircleDrone:
                        BuyRestoreCircleDrone(1);
                        break;
                    case ShopItemList.TriangleDrone:
                        BuyRestoreTriangleDrone(1);
                        break;
                    case ShopItemList.SideDrone:
                        BuyRestoreSideDrone(1);
                        break;
                    case ShopItemList.LineDrone:
                        BuyRestoreLineDrone(1);
                        break;
                    case ShopItemList.FrontDrone:
                        BuyRestoreFrontDrone(1);
                        break;
                    case ShopItemList.RearPod:
                        BuyRestoreRearPods(1);
                        break;
                    case ShopItemList.ArmandaPod:
                        BuyRestoreArmandaPods(1);
                        break;
                }
                return;
            }
            if (player == PlayerControlIndex[1])
            {
                switch (P2currentshopitem)
                {
                    case ShopItemList.FrontTower:
                        BuyRestoreFrontTower(2);
                        break;
                    case ShopItemList.BackTower:
                        BuyRestoreBackTower(2);
                        break;
                    case ShopItemList.CircleDrone:
                        BuyRestoreCircleDrone(2);
                        break;
                    case ShopItemList.TriangleDrone:
                        BuyRestoreTriangleDrone(2);
                        break;
                    case ShopItemList.SideDrone:
                        BuyRestoreSideDrone(2);
                        break;
                    case ShopItemList.LineDrone:
                        BuyRestoreLineDrone(2);
                        break;
                    case ShopItemList.FrontDrone:
                        BuyRestoreFrontDrone(2);
                        break;
                    case ShopItemList.RearPod:
                        BuyRestoreRearPods(2);
                        break;
                    case ShopItemList.ArmandaPod:
                        BuyRestoreArmandaPods(2);
                        break;
                }
                return;
            }
        }
        //--------------------------------------------------------------------------------------------------------------------------------------------------
        //                                                Variables
        //--------------------------------------------------------------------------------------------------------------------------------------------------
        public static bool bossMob = false;
        /// <summary>
        /// Ship choices; the constructor casts the menu's int to this, so HailShip = 0,
        /// ShockWaveShip = 1, DoubleHelixShip = 2.
        /// </summary>
        private enum PlayerShips
        {
            HailShip,
            ShockWaveShip,
            DoubleHelixShip
        }
        /// <summary>
        /// Weapon choices, cast from the menu's int: Equipment1 = 0, Equipment2 = 1, Equipment3 = 2.
        /// </summary>
        private enum PlayerEquipment
        {
            Equipment1,
            Equipment2,
            Equipment3
        }
        
        //Level Seperation
        public static Rectangle GameBounds = new Rectangle(0, 0, 10000, 5625);
        /// <summary>
        /// The three sectors split the 10000-wide world into the x ranges 0 to 4000, 4000 to 6000
        /// and 6000 to 10000, each 4500 tall. That leaves the bottom 1125 units of GameBounds
        /// outside every sector.
        /// </summary>
        public static Rectangle LeftSector = new Rectangle(0, 0, 4000, 4500);
        public static Rectangle MiddleSector = new Rectangle(4000, 0, 2000, 4500);
        public static Rectangle RightSector = new Rectangle(6000, 0, 4000, 4500);
        /// <summary>
        /// MiddleSector.Center.X is 5000, so this covers x 4000 to 5000 over the full 5625 height.
        /// It reads MiddleSector and GameBounds, which works because static initializers in one
        /// file run in textual order and both are declared above.
        /// </summary>
        public static Rectangle LeftMobSector = new Rectangle(MiddleSector.Center.X - MiddleSector.Width / 2, 0, MiddleSector.Width / 2, GameBounds.Height);
        /// <summary>
        /// Starts at the middle sector's centre, x 5000, and covers the right half of it, 5000 to
        /// 6000, at full game height.
        /// </summary>
        public static Rectangle RightMobSector = new Rectangle(MiddleSector.Center.X, 0, MiddleSector.Width / 2, GameBounds.Height);

        // Events
        public static List<HP> ALLHPBAR = new List<HP>();

        /// <summary>
        /// Sets each player's bullet level and score multiplier from their crisis, using strict
        /// greater-than thresholds checked from highest to lowest. Above 0.8 gives level 4 and 2x,
        /// above 0.6 gives 3 and 1.5x, above 0.4 gives 2 and 1.25x, and anything else gives 1 and
        /// 1x. A crisis of exactly 0.8 therefore falls to level 3.
        /// </summary>
        private void UpgradePlayerWeaponAndMoney()
        {
            //Player 1
            if (player1.getCrisis() > 0.8f)
            {
                player1.BulletLevel = 4;
                Player1scoremulti = 2.0f;
            }
            else if (player1.getCrisis() > 0.6f)
            {
                player1.BulletLevel = 3;
                Player1scoremulti = 1.5f;
            }
            else if (player1.getCrisis() > 0.4f)
            {
                player1.BulletLevel = 2;
                Player1scoremulti = 1.25f;
            }
            else
            {
                // Also reached for a crisis of zero or below, so every branch path assigns both
                // values and nothing is left from a previous call.
                player1.BulletLevel = 1;
                Player1scoremulti = 1f;
            }
            //Player 2
            if (player2.getCrisis() > 0.8f)
            {
                player2.BulletLevel = 4;
                Player2scoremulti = 2.0f;
            }
            else if (player2.getCrisis() > 0.6f)
            {
                player2.BulletLevel = 3;
                Player2scoremulti = 1.5f;
            }
            else if (player2.getCrisis() > 0.4f)
            {
                player2.BulletLevel = 2;
                Player2scoremulti = 1.25f;
            }
            else
            {
                player2.BulletLevel = 1;
                Player2scoremulti = 1f;
            }
        }

        /// <summary>
        /// Picks level text in 0.2 steps, checked from highest to lowest. Above 1 gives LevelText5,
        /// down to LevelText0 at 0.2 or below; for example, a crisis of 0.5 lands on LevelText2.
        /// </summary>
        private void UpgradeLevelText()
        {
            // Player 1's crisis drives P2LevelText here, and player 2's crisis drives P1LevelText
            // below, so each text field tracks the other player's crisis.
            if (player1.getCrisis() > 1f)
            {
                P2LevelText = LevelText5;
            }
            else if (player1.getCrisis() > 0.8f)
            {
                P2LevelText = LevelText4;
            }
            else if (player1.getCrisis() > 0.6f)
            { 
            
                P2LevelText = LevelText3;
            }
            else if (player1.getCrisis() > 0.4f)
            {
                P2LevelText = LevelText2;
            }
            else if (player1.getCrisis() > 0.2f)
            {
                P2LevelText = LevelText1;
            }
            else 
            {
                P2LevelText = LevelText0;
            }
                if (player2.getCrisis() > 1f)
                {
                    P1LevelText = LevelText5;
                }
                else if (player2.getCrisis() > 0.8f)
                {
                    P1LevelText = LevelText4;
                }
                else if (player2.getCrisis() > 0.6f)
                {
                    P1LevelText = LevelText3;
                }
                else if (player2.getCrisis() > 0.4f)
                {
                    P1LevelText = LevelText2;
                }
                else if (player2.getCrisis() > 0.2f)
                {
                    P1LevelText = LevelText1;
                }
                else
                {
                    P1LevelText = LevelText0;
                }
        }

        /// <summary>
        /// Counts gamemusictimer down by each frame's elapsed time. Only when it reaches zero or
        /// below does it reset, stop every track and start the one chosen from both players'
        /// crisis. Tracks therefore change only at period boundaries, and the chosen track restarts
        /// each period even if it is unchanged.
        /// </summary>
        private void UpdateGameMusic(GameTime gameTime)
        {
            gamemusictimer -= gameTime.ElapsedGameTime;
            if (gamemusictimer <= TimeSpan.Zero)
            {
                // Resets to the full duration rather than adding it, so any overshoot past zero is
                // dropped.
                gamemusictimer = gamemusicduration;
                foreach (var gameMusic in gamemusic)
                {
                    // Every track is stopped first so that only the newly chosen one is playing
                    // after the switch.
                    gameMusic.Stop();
                }
                // Each player's crisis contributes whole 0.2 steps, truncated by the int cast. For
                // example, crisis values of 0.5 and 0.3 give 2 + 1 = 3, which selects
                // gamemusic[1].
                int music = 0;
                music += (int)(player1.getCrisis()/0.2f);
                music += (int)(player2.getCrisis()/0.2f);
                switch (music)
                {
                    // Each track covers two summed steps, so gamemusic needs at least five entries
                    // for these indexes.
                    case 0:
                    case 1:
                        gamemusic[0].Play();
                        break;
                    case 2:
                    case 3:
                        gamemusic[1].Play();
                        break;
                    case 4:
                    case 5:
                        gamemusic[2].Play();
                        break;
                    case 6:
                    case 7:
                        gamemusic[3].Play();
                        break;
                    case 8:
                    case 9:
                    // Sums above 9 also land here; for example, two players at crisis 1.3 give 6 +
                    // 6 = 12.
                    default:
                       gamemusic[4].Play();
                        break;
                }

            }
        }


        #region Event Handlers
        /// <summary>
        /// Event handler for when the user has confirmed they want to leave the game.
        /// </summary>
        private void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Stops every game track before leaving, so none of them carries over into the main
            // menu.
            foreach (var gameMusic in gamemusic)
            {
                gameMusic.Stop(true);
            }
            // 메모리 비우기
            Game1.ALLHPBAR.Clear();
            // Runs last, so the music is already stopped and the shared HP bar list emptied before
            // the menu screen is loaded.
            LoadingScreen.Load(ScreenManager, true, null, new MainMenuScreen());
        }
        #endregion
    }

    /// <summary>
    /// Declared at namespace level, outside Game2, so other types in Crisis can use it directly.
    /// Its values run from one = 0 to five = 4.
    /// </summary>
    enum SpaceScene
    {
        one,
        two,
        three,
        four,
        five
    };
}
