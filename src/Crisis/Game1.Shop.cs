/*
 * Runs the in-match shop for two players, and scales weapons, score, level text and music to each
 * player's crisis value. A shop trigger opens a defence or offence group of three items. ShopPrev
 * and ShopNext cycle the selection inside that group, and ShopBuy passes the selection to a
 * purchase routine. UpdateShop rebuilds the highlight textures and selection rectangle from those
 * flags each call. The methods share the per-player fields of the game class, and
 * PlayerControlIndex[0] and [1] decide which controller acts as player 1 and which as player 2.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Crisis;

#endregion

namespace Crisis
{
    partial class Game1 : GameScreen
    {

        /// <summary>
        /// Items a player can have selected in the shop. None means neither shop trigger is held,
        /// so the switches in UpdateShop, ShopPrev, ShopNext and ShopBuy match no case and do
        /// nothing for that player.
        /// </summary>
        enum ShopItemList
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
        /// The constructor casts plain ints to this enum, so member order fixes the mapping: 0 is
        /// Equipment1, 1 is Equipment2, 2 is Equipment3, so member order must stay stable.
        /// </summary>
        enum PlayerEquipment
        {
            Equipment1,
            Equipment2,
            Equipment3,
        }

        /// <summary>
        /// Same int-to-enum mapping as PlayerEquipment: 0 is HailShip, 1 is ShockWaveShip, 2 is
        /// DoubleHelixShip. Reordering or inserting members changes which ship a caller's number selects.
        /// </summary>
        enum PlayerShips
        {
            /// <summary>
            /// Order must stay stable for the same reason as PlayerEquipment.
            /// </summary>
            HailShip,
            ShockWaveShip,
            DoubleHelixShip
        }

        /// <summary>
        /// Playfield is 10000 by 5625 world units. The three sectors below split its width
        /// 4000/2000/4000 and cover only the top 4500 units of its height.
        /// </summary>
        public static Microsoft.Xna.Framework.Rectangle GameBounds = new Rectangle(0, 0, 10000, 5625);
        public static Microsoft.Xna.Framework.Rectangle LeftSector = new Rectangle(0, 0, 4000, 4500);
        public static Microsoft.Xna.Framework.Rectangle MiddleSector = new Rectangle(4000, 0, 2000, 4500);
        public static Microsoft.Xna.Framework.Rectangle RightSector = new Rectangle(6000, 0, 4000, 4500);

        /// <summary>
        /// Derived from MiddleSector and GameBounds, so it must stay declared after them: static
        /// initializers in one file run in text order. MiddleSector.Center.X is 4000 + 2000/2 =
        /// 5000, so this is x 4000, width 1000, the left half of the middle sector, over the full
        /// 5625 height.
        /// </summary>
        public static Rectangle LeftMobSector = new Rectangle(MiddleSector.Center.X - MiddleSector.Width / 2, 0, MiddleSector.Width / 2, GameBounds.Height);
        /// <summary>
        /// The right half of the middle sector: starts at x 5000, width 1000, full playfield
        /// height.
        /// </summary>
        public static Rectangle RightMobSector = new Rectangle(MiddleSector.Center.X, 0, MiddleSector.Width / 2, GameBounds.Height);

        /// <summary>
        /// Static, so it outlives any one game screen. ConfirmExitMessageBoxAccepted clears it
        /// before returning to the menu, so entries from one match are not carried into the next.
        /// </summary>
        public static List<HP> ALLHPBAR = new List<HP>();

        /// <summary>
        /// Charges once to restore every pod of the given player, and only if at least one pod is
        /// down. Any value other than 1 is treated as player 2.
        /// </summary>
        public void BuyRestoreArmandaPods(int player)
        {
            // Starts true and is ANDed with each pod's state, so one dead pod makes it false. With
            // an empty pod list it stays true and nothing is bought.
            bool allalive = true;
            if (player == 1)
            {
                foreach (ArmandaPod pod in Player1ArmandaPods)
                {
                    allalive = allalive && pod.IsAlive();
                }
                // Funds must cover the full price. With 300 money and a price of 250, the purchase
                // goes through and leaves 50. With 200 money, nothing changes and no money is
                // taken.
                if (!allalive && Player1Money >= ShopItemPrice[ShopItemList.ArmandaPod])
                {
                    Player1Money -= ShopItemPrice[ShopItemList.ArmandaPod];
                    // Restore is called on every pod, alive or not, once the single charge is
                    // paid.
                    foreach (ArmandaPod pod in Player1ArmandaPods)
                    {
                        pod.Restore();
                    }
                }
            }
            else
            {
                foreach (ArmandaPod pod in Player2ArmandaPods)
                {
                    allalive = allalive && pod.IsAlive();
                }
                if (!allalive && Player2Money >= ShopItemPrice[ShopItemList.ArmandaPod])
                {
                    Player2Money -= ShopItemPrice[ShopItemList.ArmandaPod];
                    foreach (ArmandaPod pod in Player2ArmandaPods)
                    {
                        pod.Restore();
                    }
                }
            }
        }

        /// <summary>
        /// Meant to run once per update. It first resets both players' six slots to the base
        /// textures, then lights the open group, then places the selection rectangle. Without the
        /// reset, a group stays highlighted after its trigger is released.
        /// </summary>
        public void UpdateShop()
        {
            P1ShopItem1BgTex = ShopItemBaseTex;
            P1ShopItem2BgTex = ShopItemBaseTex;
            P1ShopItem3BgTex = ShopItemBaseTex;
            P1ShopItem4BgTex = ShopItemBaseTex;
            P1ShopItem5BgTex = ShopItemBaseTex;
            P1ShopItem6BgTex = ShopItemBaseTex;
            P1ShopItem1ChargeTex = ShopItemChargeBaseTex;
            P1ShopItem2ChargeTex = ShopItemChargeBaseTex;
            P1ShopItem3ChargeTex = ShopItemChargeBaseTex;
            // Slots 4 to 6 (offence) use the second charge texture set, and slots 1 to 3 (defence)
            // use the first.
            P1ShopItem4ChargeTex = ShopItemChargeBaseTex2;
            P1ShopItem5ChargeTex = ShopItemChargeBaseTex2;
            P1ShopItem6ChargeTex = ShopItemChargeBaseTex2;
            // A zero-size rectangle hides the selection highlight unless a switch case below
            // replaces it.
            P1ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(0, 0, 0, 0);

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
            P2ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(0, 0, 0, 0);

            // Slots 1 to 3 are the defence group. Because of the else-if, defence wins the
            // highlight when both triggers are held.
            if (isP1UsingDefence == true)
            {
                P1ShopItem1BgTex = ShopItemSelectTex;
                P1ShopItem2BgTex = ShopItemSelectTex;
                P1ShopItem3BgTex = ShopItemSelectTex;
                P1ShopItem1ChargeTex = ShopItemChargeSelectTex;
                P1ShopItem2ChargeTex = ShopItemChargeSelectTex;
                P1ShopItem3ChargeTex = ShopItemChargeSelectTex;
            }
            else if(isP1UsingOffence == true)
            {
                P1ShopItem4BgTex = ShopItemSelectTex;
                P1ShopItem5BgTex = ShopItemSelectTex;
                P1ShopItem6BgTex = ShopItemSelectTex;
                P1ShopItem4ChargeTex = ShopItemChargeSelectTex2;
                P1ShopItem5ChargeTex = ShopItemChargeSelectTex2;
                P1ShopItem6ChargeTex = ShopItemChargeSelectTex2;
            }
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
            // Slot order is FrontDrone, CircleDrone, TriangleDrone, FrontTower, RearPod, BackTower
            // for slots 1 to 6. The rectangle sits 2 pixels left of and 1 pixel above the slot and
            // takes the highlight texture's size. None and the items not in a slot match no case,
            // so the rectangle keeps the zero size set above.
            switch (P1currentshopitem)
            {
                case ShopItemList.FrontDrone:
                    P1ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P1ShopItem1Rect.X - 2, P1ShopItem1Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P1BigShopItemTex = P1BigShopItem1TextTex;
                    break;
                case ShopItemList.CircleDrone:
                    P1ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P1ShopItem2Rect.X - 2, P1ShopItem2Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P1BigShopItemTex = P1BigShopItem2TextTex;
                    break;
                case ShopItemList.TriangleDrone:
                    P1ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P1ShopItem3Rect.X - 2, P1ShopItem3Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P1BigShopItemTex = P1BigShopItem3TextTex;
                    break;
                case ShopItemList.FrontTower:
                    P1ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P1ShopItem4Rect.X - 2, P1ShopItem4Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P1BigShopItemTex = P1BigShopItem4TextTex;
                    break;
                case ShopItemList.RearPod:
                    P1ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P1ShopItem5Rect.X - 2, P1ShopItem5Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P1BigShopItemTex = P1BigShopItem5TextTex;
                    break;
                case ShopItemList.BackTower:
                    P1ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P1ShopItem6Rect.X - 2, P1ShopItem6Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P1BigShopItemTex = P1BigShopItem6TextTex;
                    break;
            }
            switch (P2currentshopitem)
            {
                case ShopItemList.FrontDrone:
                    P2ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P2ShopItem1Rect.X - 2, P2ShopItem1Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P2BigShopItemTex = P2BigShopItem1TextTex;
                    break;
                case ShopItemList.CircleDrone:
                    P2ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P2ShopItem2Rect.X - 2, P2ShopItem2Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P2BigShopItemTex = P2BigShopItem2TextTex;
                    break;
                case ShopItemList.TriangleDrone:
                    P2ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P2ShopItem3Rect.X - 2, P2ShopItem3Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P2BigShopItemTex = P2BigShopItem3TextTex;
                    break;
                case ShopItemList.FrontTower:
                    P2ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P2ShopItem4Rect.X - 2, P2ShopItem4Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P2BigShopItemTex = P2BigShopItem4TextTex;
                    break;
                case ShopItemList.RearPod:
                    P2ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P2ShopItem5Rect.X - 2, P2ShopItem5Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P2BigShopItemTex = P2BigShopItem5TextTex;
                    break;
                case ShopItemList.BackTower:
                    P2ShopSelectRect = new Microsoft.Xna.Framework.Rectangle(P2ShopItem6Rect.X - 2, P2ShopItem6Rect.Y - 1, ShopItemHighLightTex.Width, ShopItemHighLightTex.Height);
                    P2BigShopItemTex = P2BigShopItem6TextTex;
                    break;
            }

            // Runs after the switches, so on the call where both triggers are found released, the
            // rectangle is still placed for the last item. From the next call on, None leaves it
            // at zero size.
            if (isP1UsingDefence == false && isP1UsingOffence == false) { P1currentshopitem = ShopItemList.None; }

            if (isP2UsingDefence == false && isP2UsingOffence == false) { P2currentshopitem = ShopItemList.None; }
        }

        /// <summary>
        /// trigger true is the held state of the defence button. The selection jumps to FrontDrone
        /// only on the change from not held to held, so a held trigger keeps whatever
        /// ShopPrev/ShopNext chose. A PlayerIndex matching neither control slot is ignored.
        /// </summary>
        public void ShopUseDefence(PlayerIndex player, bool trigger)
        {
            if (player == PlayerControlIndex[0]) 
            {
                if (trigger == true) { if (isP1UsingDefence == false) { P1currentshopitem = ShopItemList.FrontDrone; isP1UsingDefence = true; } }
                else { isP1UsingDefence = false; }
            }
            else if (player == PlayerControlIndex[1]) 
            {
                if (trigger == true) { if (isP2UsingDefence == false) { P2currentshopitem = ShopItemList.FrontDrone; isP2UsingDefence = true; } }
                else { isP2UsingDefence = false; }
            }
        }

        /// <summary>
        /// Same pattern as ShopUseDefence for the offence group: on the press edge the selection
        /// goes to FrontTower, and on release only the flag is cleared.
        /// </summary>
        public void ShopUseOffence(PlayerIndex player, bool trigger)
        {
            if (player == PlayerControlIndex[0])
            {
                if (trigger == true) { if (isP1UsingOffence == false) { P1currentshopitem = ShopItemList.FrontTower; isP1UsingOffence = true; } }
                else { isP1UsingOffence = false; }
            }
            else if (player == PlayerControlIndex[1])
            {
                if (trigger == true) { if (isP2UsingOffence == false) { P2currentshopitem = ShopItemList.FrontTower; isP2UsingOffence = true; } }
                else { isP2UsingOffence = false; }
            }
        }

        /// <summary>
        /// Cycles backward within the current group and wraps: FrontDrone goes to TriangleDrone,
        /// FrontTower goes to BackTower. When the selection is None, nothing changes, so this has
        /// no effect while no trigger is held.
        /// </summary>
        public void ShopPrev(PlayerIndex player)
        {
            if (player == PlayerControlIndex[0])
            {
                switch (P1currentshopitem)
                {
                    case ShopItemList.FrontDrone:
                        P1currentshopitem = ShopItemList.TriangleDrone;
                        break;
                    case ShopItemList.CircleDrone:
                        P1currentshopitem = ShopItemList.FrontDrone;
                        break;
                    case ShopItemList.TriangleDrone:
                        P1currentshopitem = ShopItemList.CircleDrone;
                        break;
                    case ShopItemList.FrontTower:
                        P1currentshopitem = ShopItemList.BackTower;
                        break;
                    case ShopItemList.RearPod:
                        P1currentshopitem = ShopItemList.FrontTower;
                        break;
                    case ShopItemList.BackTower:
                        P1currentshopitem = ShopItemList.RearPod;
                        break;
                }
    
            }
            else if (player == PlayerControlIndex[1])
            {
                switch (P2currentshopitem)
                {
                    case ShopItemList.FrontDrone:
                        P2currentshopitem = ShopItemList.TriangleDrone;
                        break;
                    case ShopItemList.CircleDrone:
                        P2currentshopitem = ShopItemList.FrontDrone;
                        break;
                    case ShopItemList.TriangleDrone:
                        P2currentshopitem = ShopItemList.CircleDrone;
                        break;
                    case ShopItemList.FrontTower:
                        P2currentshopitem = ShopItemList.BackTower;
                        break;
                    case ShopItemList.RearPod:
                        P2currentshopitem = ShopItemList.FrontTower;
                        break;
                    case ShopItemList.BackTower:
                        P2currentshopitem = ShopItemList.RearPod;
                        break;
                  }
            }
        }

        /// <summary>
        /// Cycles forward and wraps: FrontDrone, CircleDrone, TriangleDrone, then back to
        /// FrontDrone; FrontTower, RearPod, BackTower, then back to FrontTower. The two groups
        /// never cross into each other.
        /// </summary>
        public void ShopNext(PlayerIndex player)
        {
            if (player == PlayerControlIndex[0])
            {
                switch (P1currentshopitem)
                {
                    case ShopItemList.FrontDrone:
                        P1currentshopitem = ShopItemList.CircleDrone;
                        break;
                    case ShopItemList.CircleDrone:
                        P1currentshopitem = ShopItemList.TriangleDrone;
                        break;
                    case ShopItemList.TriangleDrone:
                        P1currentshopitem = ShopItemList.FrontDrone;
                        break;
                    case ShopItemList.FrontTower:
                        P1currentshopitem = ShopItemList.RearPod;
                        break;
                    case ShopItemList.RearPod:
                        P1currentshopitem = ShopItemList.BackTower;
                        break;
                    case ShopItemList.BackTower:
                        P1currentshopitem = ShopItemList.FrontTower;
                        break;
                }
            }
            else if (player == PlayerControlIndex[1])
            {
                switch (P2currentshopitem)
                {
                    case ShopItemList.FrontDrone:
                        P2currentshopitem = ShopItemList.CircleDrone;
                        break;
                    case ShopItemList.CircleDrone:
                        P2currentshopitem = ShopItemList.TriangleDrone;
                        break;
                    case ShopItemList.TriangleDrone:
                        P2currentshopitem = ShopItemList.FrontDrone;
                        break;
                    case ShopItemList.FrontTower:
                        P2currentshopitem = ShopItemList.RearPod;
                        break;
                    case ShopItemList.RearPod:
                        P2currentshopitem = ShopItemList.BackTower;
                        break;
                    case ShopItemList.BackTower:
                        P2currentshopitem = ShopItemList.FrontTower;
                        break;
                }
            }
        }

        /// <summary>
        /// Turns the controller into player number 1 or 2 and sends the current selection to its
        /// BuyRestore routine. With None selected no case matches, so buying is only possible while
        /// a shop trigger is held.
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
            }
            else if(player == PlayerControlIndex[1])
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
            }
        }

        /// <summary>
        /// Maps each player's crisis value to bullet level and score multiplier with strict
        /// greater-than thresholds. For example, crisis 0.7 gives level 3 and multiplier 1.5, and
        /// exactly 0.8 also gives level 3, because 0.8 is not greater than 0.8. Values of 0.4 or
        /// below fall to level 1 with multiplier 1.
        /// </summary>
        private void UpgradePlayerWeaponAndMoney()
        {
            if (player1.getCrisis() > 0.8f)
            {
                player1.BulletLevel = 4;
                Player1scoremulti = 2;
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
                player1.BulletLevel = 1;
                Player1scoremulti = 1;
            }

            if (player2.getCrisis() > 0.8f)
            {
                player2.BulletLevel = 4;
                Player2scoremulti = 2;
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
                Player2scoremulti = 1;
            }
        }

        /// <summary>
        /// Picks one of six level texts in steps of 0.2, with anything above 1 getting LevelText5.
        /// Player 1's crisis sets P2LevelText and player 2's crisis sets P1LevelText. Exactly 0.2
        /// still gives LevelText0.
        /// </summary>
        private void UpgradeLevelText()
        {
            if (player1.getCrisis() > 1)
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

            if (player2.getCrisis() > 1)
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
        /// Counts down gamemusictimer by elapsed game time. When it runs out, it reloads the full
        /// duration, stops every track, and starts one track chosen from both players' crisis. Any
        /// time that overran zero is dropped, not carried into the next period.
        /// </summary>
        private void UpdateGameMusic(GameTime gameTime)
        {

            gamemusictimer -= gameTime.ElapsedGameTime;
            if (gamemusictimer <= TimeSpan.Zero)
            {
                gamemusictimer = gamemusicduration;

                foreach (var ins in gamemusic)
                {
                    ins.Stop();
                }

                int music = 0;

                // Each player adds the number of whole 0.2 steps in their crisis. For example, 0.5
                // adds 2 and 0.3 adds 1, giving 3, which plays gamemusic[1].
                music += (int)(player1.getCrisis() / 0.2f);
                music += (int)(player2.getCrisis() / 0.2f);

                // Pairs of sums share a track, so gamemusic must hold at least five entries. Sums
                // of 10 or more (possible when a crisis exceeds 1) reach default and play the last
                // track.
                switch (music)
                {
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
                    default:
                        gamemusic[4].Play();
                        break;
                }

            }
        }

        /// <summary>
        /// Signature matches MessageBoxScreen.Accepted, so it can run when an exit confirmation is
        /// accepted. Music is stopped and the static HP bar list emptied before the menu loads,
        /// since neither belongs to this screen's lifetime.
        /// </summary>
        private void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            foreach (var inst in gamemusic)
            {
                inst.Stop(true);
            }
            ALLHPBAR.Clear();
            LoadingScreen.Load(ScreenManager, true, null, new MainMenuScreen());
        }
    }
}
