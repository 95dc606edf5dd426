/*
 * Builds one match when the screen loads. It takes the graphics device and sprite batch from the
 * screen manager and loads every model and UI texture through a ContentManager kept in a screen
 * field. It then places the floor and both player ships, and equips each ship according to the
 * Player1Ship/Player2Ship and Player1Equipment/Player2Equipment choices. Bullet lists are created
 * before the ships and launchers that receive them, and each group of shields, towers and drones
 * gets fresh lists just before its spawn method runs. Most UI rectangles are fixed screen
 * positions sized from the texture they draw, sounds come from the screen manager's shared
 * dictionary, and the game clock is reset last.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Crisis
{
    partial class Game2 : GameScreen
    {
        #region Game Content

        /// <summary>
        /// The order of the regions below matters: sectors must exist before anything is placed,
        /// models before the objects built from them, and lists before the objects that are handed
        /// those lists.
        /// </summary>
        public override void LoadContent()
        {
            graphicsDevice = ScreenManager.GraphicsDevice;
            spriteBatch = ScreenManager.SpriteBatch;
            // A ContentManager is created only when none exists yet, so a repeated LoadContent
            // call reuses the same manager. It is built on the game's service provider and
            // resolves asset names under the Content folder, so "Game/GameSphere" maps to
            // Content/Game/GameSphere.
            if((content == null))
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }
            // Runs before any sector rectangle is read; MiddleSector, LeftSector and RightSector
            // are used further down for placement, homing targets and movement bounds.
            SetupViewportandCamera();
            // The sphere loaded here becomes the floor object, which is built only after all other
            // content has loaded.
            Backgroundmodel = content.Load<Model>("Game/GameSphere");
            //LoadPlayerModelsTexture
            #region TrippleModel
            Player1Ship1model = content.Load<Model>("Game/player/Ship1_Red");
            // Each ship, bullet, launcher and launcher-bullet model comes as a red copy for player
            // 1 and a blue copy for player 2. The switches further down use the chosen ship and
            // equipment to pick one of each per player.
            Player1Ship2model = content.Load<Model>("Game/player/Ship2_Red");
            Player1Ship3model = content.Load<Model>("Game/player/Ship3_Red");
            Player2Ship1model = content.Load<Model>("Game/player/Ship1_Blue");
            Player2Ship2model = content.Load<Model>("Game/player/Ship2_Blue");
            Player2Ship3model = content.Load<Model>("Game/player/Ship3_Blue");

            Player1Bullet1model = content.Load<Model>("Game/player/Ship1_Bullet_Red");
            Player1Bullet2model = content.Load<Model>("Game/player/Ship2_Bullet_Red");
            Player1Bullet3model = content.Load<Model>("Game/player/Ship3_Bullet_Red");
            Player2Bullet1model = content.Load<Model>("Game/player/Ship1_Bullet_Blue");
            Player2Bullet2model = content.Load<Model>("Game/player/Ship2_Bullet_Blue");
            Player2Bullet3model = content.Load<Model>("Game/player/Ship3_Bullet_Blue");

            Player1Equip1model = content.Load<Model>("Game/player/Equip1LauncherRed");
            Player1Equip2model = content.Load<Model>("Game/player/Equip2LauncherRed");
            Player1Equip3model = content.Load<Model>("Game/player/Equip3LauncherRed");
            Player2Equip1model = content.Load<Model>("Game/player/Equip1LauncherBlue");
            Player2Equip2model = content.Load<Model>("Game/player/Equip2LauncherBlue");
            Player2Equip3model = content.Load<Model>("Game/player/Equip3LauncherBlue");

            Player1EquipBullet1model = content.Load<Model>("Game/player/Equip1BulletRed");
            Player1EquipBullet2model = content.Load<Model>("Game/player/Equip2BulletRed");
            Player1EquipBullet3model = content.Load<Model>("Game/player/Equip3BulletRed");
            Player2EquipBullet1model = content.Load<Model>("Game/player/Equip1BulletBlue");
            Player2EquipBullet2model = content.Load<Model>("Game/player/Equip2BulletBlue");
            Player2EquipBullet3model = content.Load<Model>("Game/player/Equip3BulletBlue");

            Player1AbilityShieldModel = content.Load<Model>("Game/player/AbilityShield_Red");
            Player2AbilityShieldModel = content.Load<Model>("Game/player/AbilityShield_Blue");
            // These silver shield assets have the same names as the line-drone models below. A
            // ContentManager returns its cached asset for a repeated name, so both pairs of fields
            // end up holding the same Model instances.
            Player1ShieldSilverRedmodel = content.Load<Model>("Game/drone/ShieldSliverRed");
            Player2ShieldSilverBluemodel = content.Load<Model>("Game/drone/ShieldSliverBlue");
            Player1TowerRedmodel = content.Load<Model>("Game/tower/Turret_Red");
            Player2TowerBluemodel = content.Load<Model>("Game/tower/Turret_Blue");
            Player1TowerRedBulletmodel = content.Load<Model>("Game/tower/TowerBullet_Red");
            Player2TowerBlueBulletmodel = content.Load<Model>("Game/tower/TowerBullet_Blue");
            //Drones
            Player1CircleDronesModel = content.Load<Model>("Game/drone/ShieldOrangeRed");
            Player2CircleDronesModel = content.Load<Model>("Game/drone/ShieldOrangeBlue");
            Player1TriangleDronesModel = content.Load<Model>("Game/drone/ShieldYellowRed");
            Player2TriangleDronesModel = content.Load<Model>("Game/drone/ShieldYellowBlue");
            Player1SideDronesModel = content.Load<Model>("Game/drone/ShieldGreenRed");
            Player2SideDronesModel = content.Load<Model>("Game/drone/ShieldGreenBlue");
            Player1LineDronesModel = content.Load<Model>("Game/drone/ShieldSliverRed");
            Player2LineDronesModel = content.Load<Model>("Game/drone/ShieldSliverBlue");
            Player1FrontDronesModel = content.Load<Model>("Game/drone/ShieldWhiteRed");
            Player2FrontDronesModel = content.Load<Model>("Game/drone/ShieldWhiteBlue");
            Player1BackPodModel = content.Load<Model>("Game/drone/RedPlayerPod");
            Player2BackPodModel = content.Load<Model>("Game/drone/BluePlayerPod");

            Player1ArmandaPodModel = content.Load<Model>("Game/drone/RedMobilePod");
            Player2ArmandaPodModel = content.Load<Model>("Game/drone/BlueMobilePod");
            #endregion

            #region Mob

            // Mob types 1, 2, 3 and 5 each have a single model, while Mob4 has ten separate
            // models, loaded in order from part 1 to part 10.
            Mob1model = content.Load<Model>("Game/mob/Enemy 1");
            Mob2model = content.Load<Model>("Game/mob/Enemy 2");
            Mob3model = content.Load<Model>("Game/mob/Enemy 3");

            Mob4model1 = content.Load<Model>("Game/mob/WormPart 1");
            Mob4model2 = content.Load<Model>("Game/mob/WormPart 2");
            Mob4model3 = content.Load<Model>("Game/mob/WormPart 3");
            Mob4model4 = content.Load<Model>("Game/mob/WormPart 4");
            Mob4model5 = content.Load<Model>("Game/mob/WormPart 5");
            Mob4model6 = content.Load<Model>("Game/mob/WormPart 6");
            Mob4model7 = content.Load<Model>("Game/mob/WormPart 7");
            Mob4model8 = content.Load<Model>("Game/mob/WormPart 8");
            Mob4model9 = content.Load<Model>("Game/mob/WormPart 9");
            Mob4model10 = content.Load<Model>("Game/mob/WormPart 10");
            
            Mob5model = content.Load<Model>("Game/mob/Enemy 5");
            // A single bullet model is loaded for all mobs, alongside the single AllMobsBullets
            // list created further down.
            MobBullet1model = content.Load<Model>("Game/mob/MobBullet");



            #endregion

            #region UI
            instructiontex = content.Load<Texture2D>("Game/UI/instruction");
            // HP bars take their textures from Game1 and add themselves to Game1.ALLHPBAR, so
            // this match loads, draws and clears those.
            Game1.basehptex = content.Load<Texture2D>("Game/UI/basehp");
            Game1.hptex = content.Load<Texture2D>("Game/UI/hp");

            BaseUITex = content.Load<Texture2D>("Game/UI/UIBase");
            // The Y position is 720 minus the texture height, which keeps the base panel's bottom
            // edge at y = 720 whatever its height. For example, a 160-pixel-high texture gives y =
            // 560.
            BaseUIRect = new Rectangle(0, 720 - BaseUITex.Height,
                BaseUITex.Width, BaseUITex.Height);

            LevelText0 = content.Load<Texture2D>("Game/UI/Level0");
            LevelText1 = content.Load<Texture2D>("Game/UI/Level1");
            LevelText2 = content.Load<Texture2D>("Game/UI/Level2");
            LevelText3 = content.Load<Texture2D>("Game/UI/Level3");
            LevelText4 = content.Load<Texture2D>("Game/UI/Level4");
            LevelText5 = content.Load<Texture2D>("Game/UI/Level5");

            // Both players start by showing the Level0 texture; the other five level textures are
            // loaded but not assigned at start.
            P1LevelText = LevelText0;
            P2LevelText = LevelText0;
            // Both level-text rectangles take their size from P1LevelText, which is LevelText0 at
            // this point. Because Rectangle is a value type, they keep that size even if a
            // different level texture is assigned to either field later.
            P1LevelTextRect = new Rectangle(540, 562, P1LevelText.Width,
                P1LevelText.Height);
            P2LevelTextRect = new Rectangle(678, 562, P1LevelText.Width,
                P1LevelText.Height);

            HPBarTex = content.Load<Texture2D>("Game/UI/hpbar");
            // Player 2's HP bar is shifted 138 pixels right of player 1's (546 to 684). Each HP
            // frame below starts two pixels left of and one pixel above its bar, at 544,577 and
            // 682,577.
            P1HPBarRect = new Rectangle(546, 578, HPBarTex.Width, HPBarTex.Height);
            P2HPBarRect = new Rectangle(684, 578, HPBarTex.Width, HPBarTex.Height);

            HPFrameTex = content.Load<Texture2D>("Game/UI/hpframe");
            P1HPFrameRect = new Rectangle(544, 577, HPFrameTex.Width, HPFrameTex.Height);
            P2HPFrameRect = new Rectangle(682, 577, HPFrameTex.Width, HPFrameTex.Height);

            ManaBarTex = content.Load<Texture2D>("Game/UI/manabar");
            // The mana bars sit on the outer side of the HP bars: x 475 for player 1, left of its
            // HP bar at 546, and x 753 for player 2, right of its HP bar at 684. Each mana frame
            // starts one pixel left of and one pixel above its bar.
            P1ManaBarRect = new Rectangle(475, 578, ManaBarTex.Width, ManaBarTex.Height);
            P2ManaBarRect = new Rectangle(753, 578, ManaBarTex.Width, ManaBarTex.Height);

            ManaFrameTex = content.Load<Texture2D>("Game/UI/manaframe");
            P1ManaFrameRect = new Rectangle(474, 577, ManaFrameTex.Width,
                ManaFrameTex.Height);
            P2ManaFrameRect = new Rectangle(752, 577, ManaFrameTex.Width,
                ManaFrameTex.Height);


            

            // Slot textures come in plain and select versions, and charge textures come in two
            // sets. At start only the plain slot texture and the first plain charge texture are
            // assigned to slots; the select, second-set and highlight textures are not assigned
            // here.
            ShopItemBaseTex = content.Load<Texture2D>("Game/UI/shopitem");
            ShopItemSelectTex = content.Load<Texture2D>("Game/UI/shopitemselect");
            
            ShopItemChargeBaseTex = content.Load<Texture2D>("Game/UI/shopitemcharge");
            ShopItemChargeSelectTex = content.Load<Texture2D>("Game/UI/shopitemchargeselect");

            ShopItemChargeBaseTex2 = content.Load<Texture2D>("Game/UI/shopitemcharge2");
            ShopItemChargeSelectTex2 = content.Load<Texture2D>("Game/UI/shopitemchargeselect2");

            ShopItemHighLightTex = content.Load<Texture2D>("Game/UI/shopitemhighlight");

            DefenceTex = content.Load<Texture2D>("Game/UI/Defence");

            // The defence panels sit at x 65 and x 818, both at y 560. The three slots under each
            // panel start 8 pixels further right (73 and 826), on rows at y 582, 617 and 651.
            P1DefenceRect = new Rectangle(65, 560, DefenceTex.Width,
                DefenceTex.Height);
            P2DefenceRect = new Rectangle(818, 560, DefenceTex.Width,
                DefenceTex.Height);

            P1ShopItem1Rect = new Rectangle(73, 582, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);
            P1ShopItem2Rect = new Rectangle(73, 617, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);
            P1ShopItem3Rect = new Rectangle(73, 651, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);
            P2ShopItem1Rect = new Rectangle(826, 582, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);
            P2ShopItem2Rect = new Rectangle(826, 617, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);
            P2ShopItem3Rect = new Rectangle(826, 651, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);

            

            // Every slot background points to the same plain texture object, and every charge
            // field points to the first charge texture. Slots therefore start out looking alike
            // apart from their text textures, until one of these fields is reassigned.
            P1ShopItem1BgTex = ShopItemBaseTex;
            P1ShopItem2BgTex = ShopItemBaseTex;
            P1ShopItem3BgTex = ShopItemBaseTex;
            P2ShopItem1BgTex = ShopItemBaseTex;
            P2ShopItem2BgTex = ShopItemBaseTex;
            P2ShopItem3BgTex = ShopItemBaseTex;

            P1ShopItem1ChargeTex = ShopItemChargeBaseTex;
            P1ShopItem2ChargeTex = ShopItemChargeBaseTex;
            P1ShopItem3ChargeTex = ShopItemChargeBaseTex;
            P2ShopItem1ChargeTex = ShopItemChargeBaseTex;
            P2ShopItem2ChargeTex = ShopItemChargeBaseTex;
            P2ShopItem3ChargeTex = ShopItemChargeBaseTex;

            // Items 1 to 3 use the defence-column rectangles and get the front, orbit and triangle
            // text textures. Items 4 to 6 use the offence column; each set is loaded separately
            // for each player.
            P1ShopItem1TextTex = content.Load<Texture2D>("Game/UI/p1front");
            P1ShopItem2TextTex = content.Load<Texture2D>("Game/UI/p1orbit");
            P1ShopItem3TextTex = content.Load<Texture2D>("Game/UI/p1triangle");

            P2ShopItem1TextTex = content.Load<Texture2D>("Game/UI/p2front");
            P2ShopItem2TextTex = content.Load<Texture2D>("Game/UI/p2orbit");
            P2ShopItem3TextTex = content.Load<Texture2D>("Game/UI/p2triangle");

            OffenceTex = content.Load<Texture2D>("Game/UI/Offence");

            // The offence panels sit at x 369 and x 1120. Their slots start one pixel further
            // right, at 370 and 1121, on the same three rows as the defence slots.
            P1OffenceRect = new Rectangle(369, 560, OffenceTex.Width,
                OffenceTex.Height);
            P2OffenceRect = new Rectangle(1120, 560, OffenceTex.Width,
                OffenceTex.Height);

            P1ShopItem4Rect = new Rectangle(370, 582, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);
            P1ShopItem5Rect = new Rectangle(370, 617, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);
            P1ShopItem6Rect = new Rectangle(370, 651, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);
            P2ShopItem4Rect = new Rectangle(1121, 582, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);
            P2ShopItem5Rect = new Rectangle(1121, 617, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);
            P2ShopItem6Rect = new Rectangle(1121, 651, ShopItemBaseTex.Width,
                ShopItemBaseTex.Height);

            P1ShopItem4BgTex = ShopItemBaseTex;
            P1ShopItem5BgTex = ShopItemBaseTex;
            P1ShopItem6BgTex = ShopItemBaseTex;
            P2ShopItem4BgTex = ShopItemBaseTex;
            P2ShopItem5BgTex = ShopItemBaseTex;
            P2ShopItem6BgTex = ShopItemBaseTex;

            P1ShopItem4ChargeTex = ShopItemChargeBaseTex;
            P1ShopItem5ChargeTex = ShopItemChargeBaseTex;
            P1ShopItem6ChargeTex = ShopItemChargeBaseTex;
            P2ShopItem4ChargeTex = ShopItemChargeBaseTex;
            P2ShopItem5ChargeTex = ShopItemChargeBaseTex;
            P2ShopItem6ChargeTex = ShopItemChargeBaseTex;

            P1ShopItem4TextTex = content.Load<Texture2D>("Game/UI/p1lead");
            P1ShopItem5TextTex = content.Load<Texture2D>("Game/UI/p1pod");
            P1ShopItem6TextTex = content.Load<Texture2D>("Game/UI/p1rear");
            P2ShopItem4TextTex = content.Load<Texture2D>("Game/UI/p2lead");
            P2ShopItem5TextTex = content.Load<Texture2D>("Game/UI/p2pod");
            P2ShopItem6TextTex = content.Load<Texture2D>("Game/UI/p2rear");

            // The big shop set has one text texture per item per player, plus select,
            // charge-select and button textures shared by both players.
            ShopItemBigBaseTex = content.Load<Texture2D>("Game/UI/bigshopitemselect");
            ShopItemBigChargeSelectTex = content.Load<Texture2D>("Game/UI/bigshopitemchargeselect");
            ShopItemBigChargeSelectTex2 = content.Load<Texture2D>("Game/UI/bigshopitemchargeselect2");
            ShopItemBigButtonTex = content.Load<Texture2D>("Game/UI/OButton");

            P1BigShopItem1TextTex = content.Load<Texture2D>("Game/UI/bigp1front");
            P1BigShopItem2TextTex = content.Load<Texture2D>("Game/UI/bigp1orbit"); 
            P1BigShopItem3TextTex = content.Load<Texture2D>("Game/UI/bigp1triangle");
            P1BigShopItem4TextTex = content.Load<Texture2D>("Game/UI/bigp1lead"); 
            P1BigShopItem5TextTex = content.Load<Texture2D>("Game/UI/bigp1pod"); 
            P1BigShopItem6TextTex = content.Load<Texture2D>("Game/UI/bigp1rear"); 

            // The current big item starts as item 1 (front) for each player; all six textures per
            // player are loaded so this field can be pointed at any of them.
            P1BigShopItemTex = P1BigShopItem1TextTex;

            P2BigShopItem1TextTex = content.Load<Texture2D>("Game/UI/bigp2front");
            P2BigShopItem2TextTex = content.Load<Texture2D>("Game/UI/bigp2orbit");
            P2BigShopItem3TextTex = content.Load<Texture2D>("Game/UI/bigp2triangle");
            P2BigShopItem4TextTex = content.Load<Texture2D>("Game/UI/bigp2lead");
            P2BigShopItem5TextTex = content.Load<Texture2D>("Game/UI/bigp2pod");
            P2BigShopItem6TextTex = content.Load<Texture2D>("Game/UI/bigp2rear");

            P2BigShopItemTex = P2BigShopItem1TextTex;

            // All four big rectangles are sized from their player's item 1 big text texture.
            // Player 1's defence rectangle sits right of its offence rectangle (163 against 118),
            // as does player 2's (921 against 866).
            P1BigDefenceRect = new Rectangle(163, 591, P1BigShopItem1TextTex.Width,
                P1BigShopItem1TextTex.Height);
            P1BigOffenceRect = new Rectangle(118, 591, P1BigShopItem1TextTex.Width,
                P1BigShopItem1TextTex.Height);
            P2BigDefenceRect = new Rectangle(921, 591, P2BigShopItem1TextTex.Width,
                P2BigShopItem1TextTex.Height);
            P2BigOffenceRect = new Rectangle(866, 591, P2BigShopItem1TextTex.Width,
                P2BigShopItem1TextTex.Height);

            // All four buttons share one texture: player 1's defence and offence buttons sit at x
            // 408 and 68, and player 2's at 1167 and 816, all at y 607.
            P1BigDefenceButtonRect = new Rectangle(408, 607, ShopItemBigButtonTex.Width,
                ShopItemBigButtonTex.Height);
            P1BigOffenceButtonRect = new Rectangle(68, 607, ShopItemBigButtonTex.Width,
                ShopItemBigButtonTex.Height);
            P2BigDefenceButtonRect = new Rectangle(1167, 607, ShopItemBigButtonTex.Width,
                ShopItemBigButtonTex.Height);
            P2BigOffenceButtonRect = new Rectangle(816, 607, ShopItemBigButtonTex.Width,
                ShopItemBigButtonTex.Height);

            #endregion

            // The floor is centred on the middle sector. The sector's 2D centre is mapped onto
            // world X and Z at height Y = 100, and the floor is rotated 90 degrees about the first
            // two axes and scaled by 9 on every axis. It uses the basic shader, and its fifth
            // argument is null.
            gamefloor = new GameObject(new Vector3(MiddleSector.Center.X, 100, MiddleSector.Center.Y), new Vector3(MathHelper.ToRadians(90), MathHelper.ToRadians(90), 0), new Vector3(9, 9, 9), Backgroundmodel, null, ShaderUse.Basic);


            // Each ship starts at the centre of its own sector at the floor's height (Y = 100),
            // with opposite -90 and +90 degree rotations on the first axis. The model is set later
            // by the ship switch through SetModel. Both ships must exist before the equipment
            // switches, which read each ship's position and pass the opposing ship to homing
            // launchers.
            player1 = new PlayerShip(this, new Vector3(LeftSector.Center.X, 100, LeftSector.Center.Y), new Vector3(MathHelper.ToRadians(-90), 0, 0), Vector3.One, null, 200, 100);
            player2 = new PlayerShip(this, new Vector3(RightSector.Center.X, 100, RightSector.Center.Y), new Vector3(MathHelper.ToRadians(90), 0, 0), Vector3.One, null, 200, 100);
            #region AddBullet
            // These lists must exist before the switches below, because setBullet and the
            // equipment constructors are handed the list references. Created any later, those
            // calls would receive whatever the fields held before. Both launchers of one player
            // share a single list per equipment type.
            AllPlayer1Bullets = new List<Bullet>();
            AllPlayer2Bullets = new List<Bullet>();
            AllPlayer1PiercingBullets = new List<Bullet>();
            AllPlayer1HomingBullets = new List<Bullet>();
            AllPlayer1CancelBullets = new List<Bullet>();
            AllPlayer2PiercingBullets = new List<Bullet>();
            AllPlayer2HomingBullets = new List<Bullet>();
            AllPlayer2CancelBullets = new List<Bullet>();
            #endregion
            #region ship
            // Each ship type sets three things together: its model, its bullet kind with a value
            // of 0.5, 0.7 or 0.4, and its ability. Only the shield ability also builds an
            // AbilityShield at the origin and hands it to the ship, so Player1AbilityShield is
            // left unset here for the other two types. Any value outside the three cases throws
            // and stops loading.
            switch (Player1Ship)
            {
                case PlayerShips.HailShip:
                    player1.SetModel(Player1Ship1model);
                    player1.setBullet(PlayerShip.PlayerBullet.Hail, AllPlayer1Bullets, Player1Bullet1model, 0.5f);
                    player1.SetAbility(PlayerShip.AbilityPower.SpeedBoost);
                    break;
                case PlayerShips.ShockWaveShip:
                    player1.SetModel(Player1Ship2model);
                    player1.setBullet(PlayerShip.PlayerBullet.ShockWave, AllPlayer1Bullets, Player1Bullet2model, 0.7f);
                    player1.SetAbility(PlayerShip.AbilityPower.Teleport);
                    break;
                case PlayerShips.DoubleHelixShip:
                    player1.SetModel(Player1Ship3model);
                    player1.setBullet(PlayerShip.PlayerBullet.DoubleHelix, AllPlayer1Bullets, Player1Bullet3model, 0.4f);
                    player1.SetAbility(PlayerShip.AbilityPower.Shield);
                    Player1AbilityShield = new AbilityShield(Vector3.Zero, Vector3.Zero, Vector3.One, Player1AbilityShieldModel, 200, player1);
                    player1.SetShieldAbility(Player1AbilityShield);
                    break;
                default:
                    throw new Exception("null");
            }

            // Mirrors the player 1 switch, using the blue models and player 2's bullet list.
            switch (Player2Ship)
            {
                case PlayerShips.HailShip:
                    player2.SetModel(Player2Ship1model);
                    player2.setBullet(PlayerShip.PlayerBullet.Hail, AllPlayer2Bullets, Player2Bullet1model, 0.5f);
                    player2.SetAbility(PlayerShip.AbilityPower.SpeedBoost);
                    break;
                case PlayerShips.ShockWaveShip:
                    player2.SetModel(Player2Ship2model);
                    player2.setBullet(PlayerShip.PlayerBullet.ShockWave, AllPlayer2Bullets, Player2Bullet2model, 0.7f);
                    player2.SetAbility(PlayerShip.AbilityPower.Teleport);
                    break;
                case PlayerShips.DoubleHelixShip:
                    player2.SetModel(Player2Ship3model);
                    player2.setBullet(PlayerShip.PlayerBullet.DoubleHelix, AllPlayer2Bullets, Player2Bullet3model, 0.4f);
                    player2.SetAbility(PlayerShip.AbilityPower.Shield);
                    Player2AbilityShield = new AbilityShield(Vector3.Zero, Vector3.Zero, Vector3.One, Player2AbilityShieldModel, 200, player2);
                    player2.SetShieldAbility(Player2AbilityShield);
                    break;
                default:
                    throw new Exception("null");
            }
            #endregion ship

            #region Equipment
            // Every equipment choice gives the ship two launchers of the same type, built from the
            // ship's current position and rotation. They are then offset on local X, +200 for the
            // first slot and -200 for the second. The local e1, e2 or e3 variable is reused for
            // the second launcher only after the first has been handed to the ship.
            switch (Player1Equipment)
            {
                case PlayerEquipment.Equipment1:
                    PiercingEquipment e1 = new PiercingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip1model, 200,Player1EquipBullet1model,AllPlayer1PiercingBullets, player1);
                    e1.LocalPosOffSet = new Vector3(200, 0, 0);
                    player1.setEquipment1(e1);
                    e1 = new PiercingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip1model, 200, Player1EquipBullet1model, AllPlayer1PiercingBullets, player1);
                    e1.LocalPosOffSet = new Vector3(-200, 0, 0);
                    player1.setEquipment2(e1);
                    break;
                case PlayerEquipment.Equipment2:
                    // Homing launchers also take the opposing ship and a point whose X is
                    // MiddleSector.Right and whose Y is 0. Player 2's homing launchers use
                    // MiddleSector.Left instead.
                    HomingEquipment e2 = new HomingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip2model, 200, Player1EquipBullet2model, AllPlayer1HomingBullets, player1,player2,new Vector2(MiddleSector.Right,0));
                e2.LocalPosOffSet = new Vector3(200, 0, 0);
                    player1.setEquipment1(e2);
                    e2 = new HomingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip2model, 200, Player1EquipBullet2model, AllPlayer1HomingBullets, player1, player2, new Vector2(MiddleSector.Right, 0));
                e2.LocalPosOffSet = new Vector3(-200, 0, 0);
                    player1.setEquipment2(e2);
                    break;
                case PlayerEquipment.Equipment3:
                    CancelingEquipment e3 = new CancelingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip3model, 200, Player1EquipBullet3model, AllPlayer1CancelBullets, player1);
                    e3.LocalPosOffSet = new Vector3(200, 0, 0);
                    player1.setEquipment1(e3);
                    e3 = new CancelingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip3model, 200, Player1EquipBullet3model, AllPlayer1CancelBullets, player1);
                    e3.LocalPosOffSet = new Vector3(-200, 0, 0);
                    player1.setEquipment2(e3);
                    break;
                default:
                    throw new Exception("null");
            }
            // Same pattern for player 2: blue models, player 2's lists, player1 as the opposing
            // ship for homing launchers, and MiddleSector.Left as the point's X.
            switch (Player2Equipment)
            {
                case PlayerEquipment.Equipment1:
                    PiercingEquipment e1 = new PiercingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip1model, 200, Player2EquipBullet1model, AllPlayer2PiercingBullets, player2);
                    e1.LocalPosOffSet = new Vector3(200, 0, 0);
                    player2.setEquipment1(e1);
                    e1 = new PiercingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip1model, 200, Player2EquipBullet1model, AllPlayer2PiercingBullets, player2);
                    e1.LocalPosOffSet = new Vector3(-200, 0, 0);
                    player2.setEquipment2(e1);
                    break;
                case PlayerEquipment.Equipment2:
                    HomingEquipment e2 = new HomingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip2model, 200, Player2EquipBullet2model, AllPlayer2HomingBullets, player2,player1,new Vector2(MiddleSector.Left,0));
                    e2.LocalPosOffSet = new Vector3(200, 0, 0);
                    player2.setEquipment1(e2);
                    e2 = new HomingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip2model, 200, Player2EquipBullet2model, AllPlayer2HomingBullets, player2, player1, new Vector2(MiddleSector.Left, 0));
                    e2.LocalPosOffSet = new Vector3(-200, 0, 0);
                    player2.setEquipment2(e2);
                    break;
                case PlayerEquipment.Equipment3:
                    CancelingEquipment e3 = new CancelingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip3model, 200, Player2EquipBullet3model, AllPlayer2CancelBullets, player2);
                    e3.LocalPosOffSet = new Vector3(200, 0, 0);
                    player2.setEquipment1(e3);
                    e3 = new CancelingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip3model, 200, Player2EquipBullet3model, AllPlayer2CancelBullets, player2);
                    e3.LocalPosOffSet = new Vector3(-200, 0, 0);
                    player2.setEquipment2(e3);
                    break;
                default:
                    throw new Exception("null");
            }
            #endregion

            // Confines each ship to its own sector. The launchers attached above took their
            // starting position from the ship before these bounds were set.
            player1.SetMovementBound(LeftSector);
            player2.SetMovementBound(RightSector);
            
            #region Shield
            // Each group of lists is created fresh right before its spawn method runs, so a
            // repeated LoadContent call starts from new lists rather than the previous match's.
            AllPlayer1Shields = new List<Shield>();
            AllPlayer2Shields = new List<Shield>();
            SpawnStartShield();
            #endregion

            #region mobs
            // Mob and NPC lists start empty, and no spawn call follows them during loading. Mob5
            // and Mob1 are lists of their own, separate from AllMobs, and Mob1 is typed to
            // MobType1.
            AllMobs = new List<Mob>();
            Mob5 = new List<Mob>();
            AllMobsBullets = new List<Bullet>();

            Mob1 = new List<MobType1>();

            AllPlayer1NPCShips = new List<Ship>();
            AllPlayer2NPCShips = new List<Ship>();

            AllPlayer1NPCBullets = new List<Bullet>();
            AllPlayer2NPCBullets = new List<Bullet>();
            #endregion

            #region Towers

            // Front and back towers are created and spawned in two separate steps, front first.
            AllPlayer1FrontTowers = new List<Tower>();
            AllPlayer2FrontTowers = new List<Tower>();
            SpawnStartFrontTowers();
            AllPlayer1BackTowers = new List<Tower>();
            AllPlayer2BackTowers = new List<Tower>();
            SpawnStartBackTowers();

            #endregion
            
            #region Drones

            // The drone groups follow the same create-then-spawn order, one group at a time:
            // circle, triangle, side, front and line drones, then rear pods and armanda pods.
            Player1CircleDrone = new List<CircleDrones>();
            Player2CircleDrone = new List<CircleDrones>();
            SpawnStartCircleDrone();

            Player1TriangleDrone = new List<TriangleDrones>();
            Player2TriangleDrone = new List<TriangleDrones>();
            SpawnStartTriangleDrone();

            Player1SideDrones = new List<SideDrones>();
            Player2SideDrones = new List<SideDrones>();
            SpawnStartSideDrone();

            Player1FrontDrones = new List<FrontDrones>();
            Player2FrontDrones = new List<FrontDrones>();
            SpawnStartFrontDrone();

            Player1LineDrones = new List<LineDrones>();
            Player2LineDrones = new List<LineDrones>();

            SpawnStartLineDrone();

            Player1RearPods = new List<RearPod>();
            Player2RearPods = new List<RearPod>();

            SpawnRearPods();

            Player1ArmandaPods = new List<ArmandaPod>();
            Player2ArmandaPods = new List<ArmandaPod>();

            SpawnArmandaPods();
            #endregion


            // Particles are attached only after all other content is loaded, using this screen's
            // content manager and the shared ParticleManager; player 1 gets the red set and player
            // 2 the blue.
            player1.EnableRedParticles(graphicsDevice,content,ParticleManager);
            player2.EnableBlueParticles(graphicsDevice, content, ParticleManager);

            #region Setup Sound
            // temp is reused for each lookup. CreateInstance gives every track its own
            // SoundEffectInstance, and the five instances are appended to gamemusic in order, from
            // track 1 to track 5.
            SoundEffect temp;
            ScreenManager.SoundEffects.TryGetValue("GameMusic1", out temp);
            gamemusic.Add(temp.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("GameMusic2", out temp);
            gamemusic.Add(temp.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("GameMusic3", out temp);
            gamemusic.Add(temp.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("GameMusic4", out temp);
            gamemusic.Add(temp.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("GameMusic5", out temp);
            gamemusic.Add(temp.CreateInstance());

            // The three shot sounds are read straight into playershoot1 to playershoot3 as
            // SoundEffect objects, without creating instances.
            ScreenManager.SoundEffects.TryGetValue("PlayerShoot", out playershoot1);
            ScreenManager.SoundEffects.TryGetValue("EquipmentShoot", out playershoot2);
            ScreenManager.SoundEffects.TryGetValue("MobShoot", out playershoot3);
            // temp still holds GameMusic5 at this point, so gamemusicduration is that track's
            // length.
            gamemusicduration = temp.Duration;


            #endregion
            // This texture comes from the Extra folder, unlike the Game folder used for all other
            // assets above.
            TitleSafeArea = content.Load<Texture2D>("Extra/TitleSafeArea");
            // Resets the game's elapsed-time tracking, so the time spent loading is not counted as
            // one long frame on the next update.
            ScreenManager.Game.ResetElapsedTime();
        }
        #endregion
    }
}
