/*
 * Prepares the match screen: it caches the graphics device and sprite batch, makes sure a content
 * manager exists, sets up the camera, and loads every model and texture the match uses. It places
 * each HUD element as a fixed rectangle, builds the floor and both player ships, and configures
 * each ship from the Player1Ship/Player2Ship and Player1Equipment/Player2Equipment choices. It
 * then creates the object lists and calls the spawn methods, takes music and shot sounds from the
 * ScreenManager dictionary, and resets elapsed time. The order matters: each list exists before
 * the call that receives it, and both players exist before equipment that refers to the other
 * player.
 */
namespace Crisis
{
    #region Using Statements

    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;

    #endregion

    /// <summary>
    /// This is the main type for your game
    /// </summary>
    internal partial class Game1 : GameScreen
    {
        #region LoadContent

        /// <summary>
        /// Fills the fields of this partial class in a single pass, and every asset comes from the
        /// one content manager. Loading stops with an exception if a ship or equipment choice
        /// matches no case, or if a music key is missing from ScreenManager.SoundEffects.
        /// </summary>
        public override void LoadContent()
        {
            // Cached locally; graphicsDevice is passed again at the end when the particle effects
            // are enabled.
            graphicsDevice = ScreenManager.GraphicsDevice;
            spriteBatch = ScreenManager.SpriteBatch;

            // An existing manager is kept, so a repeat call reuses it and its already loaded
            // assets; only when the field is null is a new one built on the game's services. Asset
            // names such as "Game/GameSphere" are resolved under the "Content" root.
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            }

            #region Camera initiations

            // Runs before any game object is created, so the view is ready before the positioned
            // objects below are built.
            SetupViewportandCamera();

            #endregion

            #region Models

            // Used only by gamefloor below.
            Backgroundmodel = content.Load<Model>("Game/GameSphere");

            // Ship models come in three numbered kinds, Red for player1 and Blue for player2. All
            // six are loaded, and the ship switch later hands one of each colour to its player.
            Player1Ship1model = content.Load<Model>("Game/player/Ship1_Red");
            Player1Ship2model = content.Load<Model>("Game/player/Ship2_Red");
            Player1Ship3model = content.Load<Model>("Game/player/Ship3_Red");

            Player2Ship1model = content.Load<Model>("Game/player/Ship1_Blue");
            Player2Ship2model = content.Load<Model>("Game/player/Ship2_Blue");
            Player2Ship3model = content.Load<Model>("Game/player/Ship3_Blue");

            // Bullet models pair with ship kinds by number: 1 with Hail, 2 with ShockWave and 3
            // with DoubleHelix, as the ship switch shows.
            Player1Bullet1model = content.Load<Model>("Game/player/Ship1_Bullet_Red");
            Player1Bullet2model = content.Load<Model>("Game/player/Ship2_Bullet_Red");
            Player1Bullet3model = content.Load<Model>("Game/player/Ship3_Bullet_Red");

            Player2Bullet1model = content.Load<Model>("Game/player/Ship1_Bullet_Blue");
            Player2Bullet2model = content.Load<Model>("Game/player/Ship2_Bullet_Blue");
            Player2Bullet3model = content.Load<Model>("Game/player/Ship3_Bullet_Blue");

            // Launcher models pair with equipment kinds by number: 1 with PiercingEquipment, 2
            // with HomingEquipment and 3 with CancelingEquipment.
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

            // These shield models are used only when a player picks DoubleHelixShip.
            Player1AbilityShieldModel = content.Load<Model>("Game/player/AbilityShield_Red");
            Player2AbilityShieldModel = content.Load<Model>("Game/player/AbilityShield_Blue");

            Player1ShieldSilverRedmodel = content.Load<Model>("Game/drone/ShieldSliverRed");
            Player2ShieldSilverBluemodel = content.Load<Model>("Game/drone/ShieldSliverBlue");

            Player1TowerRedmodel = content.Load<Model>("Game/tower/Turret_Red");
            Player2TowerBluemodel = content.Load<Model>("Game/tower/Turret_Blue");
            Player1TowerRedBulletmodel = content.Load<Model>("Game/tower/TowerBullet_Red");
            Player2TowerBlueBulletmodel = content.Load<Model>("Game/tower/TowerBullet_Blue");

            Player1CircleDronesModel = content.Load<Model>("Game/drone/ShieldOrangeRed");
            Player2CircleDronesModel = content.Load<Model>("Game/drone/ShieldOrangeBlue");

            Player1TriangleDronesModel = content.Load<Model>("Game/drone/ShieldYellowRed");
            Player2TriangleDronesModel = content.Load<Model>("Game/drone/ShieldYellowBlue");

            Player1SideDronesModel = content.Load<Model>("Game/drone/ShieldGreenRed");
            Player2SideDronesModel = content.Load<Model>("Game/drone/ShieldGreenBlue");

            // This uses the same asset names as Player1ShieldSilverRedmodel and
            // Player2ShieldSilverBluemodel. ContentManager caches by name, so these fields hold
            // the same Model objects as those two.
            Player1LineDronesModel = content.Load<Model>("Game/drone/ShieldSliverRed");
            Player2LineDronesModel = content.Load<Model>("Game/drone/ShieldSliverBlue");

            Player1FrontDronesModel = content.Load<Model>("Game/drone/ShieldWhiteRed");
            Player2FrontDronesModel = content.Load<Model>("Game/drone/ShieldWhiteBlue");

            Player1BackPodModel = content.Load<Model>("Game/drone/RedPlayerPod");
            Player2BackPodModel = content.Load<Model>("Game/drone/BluePlayerPod");

            Player1ArmandaPodModel = content.Load<Model>("Game/drone/RedMobilePod");
            Player2ArmandaPodModel = content.Load<Model>("Game/drone/BlueMobilePod");

            Mob1model = content.Load<Model>("Game/mob/Enemy 1");
            Mob2model = content.Load<Model>("Game/mob/Enemy 2");
            Mob3model = content.Load<Model>("Game/mob/Enemy 3");
            Mob5model = content.Load<Model>("Game/mob/Enemy 5");
            MobBullet1model = content.Load<Model>("Game/mob/MobBullet");

            #endregion

            #region Textures

            instructiontex = content.Load<Texture2D>("Game/UI/instruction");

            basehptex = content.Load<Texture2D>("Game/UI/basehp");
            hptex = content.Load<Texture2D>("Game/UI/hp");

            BaseUITex = content.Load<Texture2D>("Game/UI/UIBase");
            // The rectangle's top is set so its bottom edge sits at y 720. For a texture 160
            // pixels tall, Y is 560. Width and height come from the texture.
            BaseUIRect = new Rectangle(0, 720 - BaseUITex.Height, BaseUITex.Width, BaseUITex.Height);

            LevelText0 = content.Load<Texture2D>("Game/UI/Level0");
            LevelText1 = content.Load<Texture2D>("Game/UI/Level1");
            LevelText2 = content.Load<Texture2D>("Game/UI/Level2");
            LevelText3 = content.Load<Texture2D>("Game/UI/Level3");
            LevelText4 = content.Load<Texture2D>("Game/UI/Level4");
            LevelText5 = content.Load<Texture2D>("Game/UI/Level5");

            // Both players start on the level 0 texture. Both rectangles take their size from
            // P1LevelText, which matches because both currently point at LevelText0. The two sit
            // 138 pixels apart (540 and 678).
            P1LevelText = LevelText0;
            P2LevelText = LevelText0;
            P1LevelTextRect = new Rectangle(540, 562, P1LevelText.Width, P1LevelText.Height);
            P2LevelTextRect = new Rectangle(678, 562, P1LevelText.Width, P1LevelText.Height);

            HPBarTex = content.Load<Texture2D>("Game/UI/hpbar");
            // Each HP bar sits 2 pixels right of and 1 pixel below its frame (546 against 544, 578
            // against 577), so the frame draws a border around it.
            P1HPBarRect = new Rectangle(546, 578, HPBarTex.Width, HPBarTex.Height);
            P2HPBarRect = new Rectangle(684, 578, HPBarTex.Width, HPBarTex.Height);

            HPFrameTex = content.Load<Texture2D>("Game/UI/hpframe");
            P1HPFrameRect = new Rectangle(544, 577, HPFrameTex.Width, HPFrameTex.Height);
            P2HPFrameRect = new Rectangle(682, 577, HPFrameTex.Width, HPFrameTex.Height);

            ManaBarTex = content.Load<Texture2D>("Game/UI/manabar");
            // Mana bars are inset 1 pixel in each direction from their frames (475 against 474,
            // 578 against 577).
            P1ManaBarRect = new Rectangle(475, 578, ManaBarTex.Width, ManaBarTex.Height);
            P2ManaBarRect = new Rectangle(753, 578, ManaBarTex.Width, ManaBarTex.Height);

            ManaFrameTex = content.Load<Texture2D>("Game/UI/manaframe");
            P1ManaFrameRect = new Rectangle(474, 577, ManaFrameTex.Width, ManaFrameTex.Height);
            P2ManaFrameRect = new Rectangle(752, 577, ManaFrameTex.Width, ManaFrameTex.Height);

            // The base and select textures form pairs. The slot fields below are set only to the
            // base objects here, so no slot begins with a select or highlight texture.
            ShopItemBaseTex = content.Load<Texture2D>("Game/UI/shopitem");
            ShopItemSelectTex = content.Load<Texture2D>("Game/UI/shopitemselect");

            ShopItemChargeBaseTex = content.Load<Texture2D>("Game/UI/shopitemcharge");
            ShopItemChargeSelectTex = content.Load<Texture2D>("Game/UI/shopitemchargeselect");
            ShopItemChargeBaseTex2 = content.Load<Texture2D>("Game/UI/shopitemcharge2");
            ShopItemChargeSelectTex2 = content.Load<Texture2D>("Game/UI/shopitemchargeselect2");

            ShopItemHighLightTex = content.Load<Texture2D>("Game/UI/shopitemhighlight");

            #region Defence1,2

            DefenceTex = content.Load<Texture2D>("Game/UI/Defence");
            // The defence header for player1 is at x 65 and for player2 at x 818. The slot column
            // below is 8 pixels to its right.
            P1DefenceRect = new Rectangle(65, 560, DefenceTex.Width, DefenceTex.Height);
            P2DefenceRect = new Rectangle(818, 560, DefenceTex.Width, DefenceTex.Height);

            // Three rows at y 582, 617 and 651, which are steps of 35 and then 34 pixels. Player1
            // is at x 73 and player2 at x 826, and every slot takes its size from ShopItemBaseTex.
            P1ShopItem1Rect = new Rectangle(73, 582, ShopItemBaseTex.Width, ShopItemBaseTex.Height);
            P1ShopItem2Rect = new Rectangle(73, 617, ShopItemBaseTex.Width, ShopItemBaseTex.Height);
            P1ShopItem3Rect = new Rectangle(73, 651, ShopItemBaseTex.Width, ShopItemBaseTex.Height);

            P2ShopItem1Rect = new Rectangle(826, 582, ShopItemBaseTex.Width, ShopItemBaseTex.Height);
            P2ShopItem2Rect = new Rectangle(826, 617, ShopItemBaseTex.Width, ShopItemBaseTex.Height);
            P2ShopItem3Rect = new Rectangle(826, 651, ShopItemBaseTex.Width, ShopItemBaseTex.Height);

            // Texture2D is a class, so these fields all refer to the one ShopItemBaseTex object
            // rather than separate copies. Reassigning one field changes only that slot.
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

            // Slots 1 to 3 carry the front, orbit and triangle labels. Slots 4 to 6, below, carry
            // lead, pod and rear, with a p1 or p2 prefix for each player.
            P1ShopItem1TextTex = content.Load<Texture2D>("Game/UI/p1front");
            P1ShopItem2TextTex = content.Load<Texture2D>("Game/UI/p1orbit");
            P1ShopItem3TextTex = content.Load<Texture2D>("Game/UI/p1triangle");

            P2ShopItem1TextTex = content.Load<Texture2D>("Game/UI/p2front");
            P2ShopItem2TextTex = content.Load<Texture2D>("Game/UI/p2orbit");
            P2ShopItem3TextTex = content.Load<Texture2D>("Game/UI/p2triangle");

            #endregion

            #region Offence3,4

            OffenceTex = content.Load<Texture2D>("Game/UI/Offence");
            // Each offence header is 1 pixel left of its slot column (369 against 370, 1120
            // against 1121). The slots reuse the same three y rows as the defence column.
            P1OffenceRect = new Rectangle(369, 560, OffenceTex.Width, OffenceTex.Height);
            P2OffenceRect = new Rectangle(1120, 560, OffenceTex.Width, OffenceTex.Height);

            P1ShopItem4Rect = new Rectangle(370, 582, ShopItemBaseTex.Width, ShopItemBaseTex.Height);
            P1ShopItem5Rect = new Rectangle(370, 617, ShopItemBaseTex.Width, ShopItemBaseTex.Height);
            P1ShopItem6Rect = new Rectangle(370, 651, ShopItemBaseTex.Width, ShopItemBaseTex.Height);

            P2ShopItem4Rect = new Rectangle(1121, 582, ShopItemBaseTex.Width, ShopItemBaseTex.Height);
            P2ShopItem5Rect = new Rectangle(1121, 617, ShopItemBaseTex.Width, ShopItemBaseTex.Height);
            P2ShopItem6Rect = new Rectangle(1121, 651, ShopItemBaseTex.Width, ShopItemBaseTex.Height);

            P1ShopItem4BgTex = ShopItemBaseTex;
            P1ShopItem5BgTex = ShopItemBaseTex;
            P1ShopItem6BgTex = ShopItemBaseTex;

            P2ShopItem4BgTex = ShopItemBaseTex;
            P2ShopItem5BgTex = ShopItemBaseTex;
            P2ShopItem6BgTex = ShopItemBaseTex;

            // As in the defence column, every offence charge field starts as the shared base
            // charge texture.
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

            #endregion

            #region BigBase

            ShopItemBigBaseTex = content.Load<Texture2D>("Game/UI/bigshopitemselect");
            ShopItemBigChargeSelectTex = content.Load<Texture2D>("Game/UI/bigshopitemchargeselect");
            ShopItemBigChargeSelectTex2 = content.Load<Texture2D>("Game/UI/bigshopitemchargeselect2");
            ShopItemBigButtonTex = content.Load<Texture2D>("Game/UI/OButton");

            // Large versions of the six slot labels, in the same order of front, orbit, triangle,
            // lead, pod and rear.
            P1BigShopItem1TextTex = content.Load<Texture2D>("Game/UI/bigp1front");
            P1BigShopItem2TextTex = content.Load<Texture2D>("Game/UI/bigp1orbit");
            P1BigShopItem3TextTex = content.Load<Texture2D>("Game/UI/bigp1triangle");
            P1BigShopItem4TextTex = content.Load<Texture2D>("Game/UI/bigp1lead");
            P1BigShopItem5TextTex = content.Load<Texture2D>("Game/UI/bigp1pod");
            P1BigShopItem6TextTex = content.Load<Texture2D>("Game/UI/bigp1rear");
            // The single large label field for each player starts on the slot 1 texture.
            P1BigShopItemTex = P1BigShopItem1TextTex;

            P2BigShopItem1TextTex = content.Load<Texture2D>("Game/UI/bigp2front");
            P2BigShopItem2TextTex = content.Load<Texture2D>("Game/UI/bigp2orbit");
            P2BigShopItem3TextTex = content.Load<Texture2D>("Game/UI/bigp2triangle");
            P2BigShopItem4TextTex = content.Load<Texture2D>("Game/UI/bigp2lead");
            P2BigShopItem5TextTex = content.Load<Texture2D>("Game/UI/bigp2pod");
            P2BigShopItem6TextTex = content.Load<Texture2D>("Game/UI/bigp2rear");
            P2BigShopItemTex = P2BigShopItem1TextTex;

            // All four large rectangles take their size from the slot 1 texture. Defence and
            // offence differ only in x: 163 against 118 for player1, and 921 against 866 for
            // player2.
            P1BigDefenceRect = new Rectangle(163, 591, P1BigShopItem1TextTex.Width, P1BigShopItem1TextTex.Height);
            P1BigOffenceRect = new Rectangle(118, 591, P1BigShopItem1TextTex.Width, P1BigShopItem1TextTex.Height);

            P2BigDefenceRect = new Rectangle(921, 591, P2BigShopItem1TextTex.Width, P2BigShopItem1TextTex.Height);
            P2BigOffenceRect = new Rectangle(866, 591, P2BigShopItem1TextTex.Width, P2BigShopItem1TextTex.Height);

            // The button rectangles share y 607 and take their size from the OButton texture. For
            // player1 the defence button is at x 408 and the offence button at x 68; for player2
            // they are at 1167 and 816.
            P1BigDefenceButtonRect = new Rectangle(408, 607, ShopItemBigButtonTex.Width, ShopItemBigButtonTex.Height);
            P1BigOffenceButtonRect = new Rectangle(68, 607, ShopItemBigButtonTex.Width, ShopItemBigButtonTex.Height);

            P2BigDefenceButtonRect = new Rectangle(1167, 607, ShopItemBigButtonTex.Width, ShopItemBigButtonTex.Height);
            P2BigOffenceButtonRect = new Rectangle(816, 607, ShopItemBigButtonTex.Width, ShopItemBigButtonTex.Height);

            #endregion

            #endregion

            #region GameObjects initiations
            // The 2D centre of MiddleSector maps onto the X and Z world axes at a height of 100.
            // The floor is turned 90 degrees on its first two rotation components and scaled 9
            // times on every axis. The second model argument is null, and ShaderUse.Basic selects
            // the shader.
            gamefloor = new GameObject(new Vector3(MiddleSector.Center.X, 100f, MiddleSector.Center.Y), new Vector3(MathHelper.ToRadians(90f), MathHelper.ToRadians(90f), 0.0f), new Vector3(9.0f, 9.0f, 9.0f), Backgroundmodel, null, ShaderUse.Basic);

            // Each ship starts at the centre of its own sector on the same X/Z mapping and height
            // 100 as the floor. The model is null until the ship switch below sets one. The first
            // rotation component is -90 degrees for player1 and +90 for player2, so the two are
            // mirrored.
            player1 = new PlayerShip(this, new Vector3(LeftSector.Center.X, 100f, LeftSector.Center.Y), new Vector3(MathHelper.ToRadians(-90f), 0.0f, 0f), Vector3.One, null, 200f, 100f);
            player2 = new PlayerShip(this, new Vector3(RightSector.Center.X, 100f, RightSector.Center.Y), new Vector3(MathHelper.ToRadians(90f), 0f, 0f), Vector3.One, null, 200f, 100f);

            // These lists must exist before the switches below, because setBullet and the
            // equipment constructors receive them. A player's ship bullets go to one list, and
            // each equipment kind has its own list.
            AllPlayer1Bullets = new List<Bullet>();
            AllPlayer2Bullets = new List<Bullet>();
            AllPlayer1PiercingBullets = new List<Bullet>();
            AllPlayer1HomingBullets = new List<Bullet>();
            AllPlayer1CancelBullets = new List<Bullet>();

            AllPlayer2PiercingBullets = new List<Bullet>();
            AllPlayer2HomingBullets = new List<Bullet>();
            AllPlayer2CancelBullets = new List<Bullet>();

            // The chosen ship sets the model, the bullet kind with its model and a float (0.5, 0.7
            // or 0.4), and the ability. For example, ShockWaveShip gets the Ship2 model, ShockWave
            // bullets with 0.7 and Teleport.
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
                    // Only DoubleHelixShip creates an AbilityShield tied to player1 and attaches
                    // it. Other choices leave Player1AbilityShield untouched here.
                    Player1AbilityShield = new AbilityShield(Vector3.Zero, Vector3.Zero, Vector3.One, Player1AbilityShieldModel, 200f, player1);
                    player1.SetShieldAbility(Player1AbilityShield);
                    break;
                default:
                    // Any value outside the three cases stops LoadContent here, before the
                    // equipment, lists and sounds below are set up.
                    throw new Exception("null");
            }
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
                    Player2AbilityShield = new AbilityShield(Vector3.Zero, Vector3.Zero, Vector3.One, Player2AbilityShieldModel, 200f, player2);
                    player2.SetShieldAbility(Player2AbilityShield);
                    break;
                default:
                    throw new Exception("null");
            }

            // This must follow both switches and both player constructors, since it reads the
            // ship's current translation and rotation and, for homing, the other player. Two units
            // of the chosen kind are made, offset +200 and -200 on local X, and both share one
            // bullet list.
            switch (Player1Equipment)
            {
                case PlayerEquipment.Equipment1:
                    PiercingEquipment piercing1 = new PiercingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip1model, 200f, Player1EquipBullet1model, AllPlayer1PiercingBullets, player1);
                    piercing1.LocalPosOffSet = new Vector3(200f, 0f, 0f);
                    player1.setEquipment1(piercing1);
                    PiercingEquipment piercing2 = new PiercingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip1model, 200f, Player1EquipBullet1model, AllPlayer1PiercingBullets, player1);
                    piercing2.LocalPosOffSet = new Vector3(-200f, 0f, 0f);
                    player1.setEquipment2(piercing2);
                    break;
                case PlayerEquipment.Equipment2:
                    // Player1's homing units receive player2 and the point (MiddleSector.Right,
                    // 0). Player2's, below, mirror this with player1 and MiddleSector.Left.
                    HomingEquipment homing1 = new HomingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip2model, 200f, Player1EquipBullet2model, AllPlayer1HomingBullets, player1, player2, new Vector2(MiddleSector.Right, 0f));
                    homing1.LocalPosOffSet = new Vector3(200f, 0f, 0f);
                    player1.setEquipment1(homing1);
                    HomingEquipment homing2 = new HomingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip2model, 200f, Player1EquipBullet2model, AllPlayer1HomingBullets, player1, player2, new Vector2(MiddleSector.Right, 0f));
                    homing2.LocalPosOffSet = new Vector3(-200f, 0f, 0f);
                    player1.setEquipment2(homing2);
                    break;
                case PlayerEquipment.Equipment3:
                    CancelingEquipment canceling1 = new CancelingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip3model, 200f, Player1EquipBullet3model, AllPlayer1CancelBullets, player1);
                    canceling1.LocalPosOffSet = new Vector3(200f, 0f, 0f);
                    player1.setEquipment1(canceling1);
                    CancelingEquipment canceling2 = new CancelingEquipment(player1.TranslationMatrix.Translation, player1.GetHpr(), Vector3.One, Player1Equip3model, 200f, Player1EquipBullet3model, AllPlayer1CancelBullets, player1);
                    canceling2.LocalPosOffSet = new Vector3(-200f, 0f, 0f);
                    player1.setEquipment2(canceling2);
                    break;
                default:
                    throw new Exception("null");
            }
            // This mirrors player1's equipment switch, using the Blue models, player2's own lists
            // and player1 as the other player.
            switch (Player2Equipment)
            {
                case PlayerEquipment.Equipment1:
                    PiercingEquipment piercing1 = new PiercingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip1model, 200f, Player2EquipBullet1model, AllPlayer2PiercingBullets, player2);
                    piercing1.LocalPosOffSet = new Vector3(200f, 0f, 0f);
                    player2.setEquipment1(piercing1);
                    PiercingEquipment piercing2 = new PiercingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip1model, 200f, Player2EquipBullet1model, AllPlayer2PiercingBullets, player2);
                    piercing2.LocalPosOffSet = new Vector3(-200f, 0f, 0f);
                    player2.setEquipment2(piercing2);
                    break;
                case PlayerEquipment.Equipment2:
                    HomingEquipment homing1 = new HomingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip2model, 200f, Player2EquipBullet2model, AllPlayer2HomingBullets, player2, player1, new Vector2(MiddleSector.Left, 0f));
                    homing1.LocalPosOffSet = new Vector3(200f, 0f, 0f);
                    player2.setEquipment1(homing1);
                    HomingEquipment homing2 = new HomingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip2model, 200f, Player2EquipBullet2model, AllPlayer2HomingBullets, player2, player1, new Vector2(MiddleSector.Left, 0f));
                    homing2.LocalPosOffSet = new Vector3(-200f, 0f, 0f);
                    player2.setEquipment2(homing2);
                    break;
                case PlayerEquipment.Equipment3:
                    CancelingEquipment canceling1 = new CancelingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip3model, 200f, Player2EquipBullet3model, AllPlayer2CancelBullets, player2);
                    canceling1.LocalPosOffSet = new Vector3(200f, 0f, 0f);
                    player2.setEquipment1(canceling1);
                    canceling1 = new CancelingEquipment(player2.TranslationMatrix.Translation, player2.GetHpr(), Vector3.One, Player2Equip3model, 200f, Player2EquipBullet3model, AllPlayer2CancelBullets, player2);
                    canceling1.LocalPosOffSet = new Vector3(-200f, 0f, 0f);
                    player2.setEquipment2(canceling1);
                    break;
                default:
                    throw new Exception("null");
            }

            // Each bound is the same sector whose centre gave the ship its start position, so each
            // ship starts at the middle of its bound.
            player1.SetMovementBound(LeftSector);
            player2.SetMovementBound(RightSector);

            // Each pair of lists is replaced with new, empty ones just before its Spawn call. A
            // new load therefore starts each group from nothing, whatever the fields held before.
            AllPlayer1Shields = new List<Shield>();
            AllPlayer2Shields = new List<Shield>();
            SpawnStartShield();

            // No spawn call follows for the mob, mob bullet or NPC lists, so they are left empty
            // here.
            AllMobs = new List<Mob>();
            Mob5 = new List<Mob>();
            AllMobsBullets = new List<Bullet>();

            Mob1 = new List<MobType1>();

            AllPlayer1NPCShips = new List<Ship>();
            AllPlayer2NPCShips = new List<Ship>();
            AllPlayer1NPCBullets = new List<Bullet>();
            AllPlayer2NPCBullets = new List<Bullet>();

            AllPlayer1FrontTowers = new List<Tower>();
            AllPlayer2FrontTowers = new List<Tower>();
            SpawnStartFrontTowers();

            AllPlayer1BackTowers = new List<Tower>();
            AllPlayer2BackTowers = new List<Tower>();
            SpawnStartBackTowers();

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

            // This runs after SetModel, so each ship already has its model. Player1 is given the
            // red effects and player2 the blue, all through the shared ParticleManager.
            player1.EnableRedParticles(graphicsDevice, content, ParticleManager);
            player2.EnableBlueParticles(graphicsDevice, content, ParticleManager);
            #endregion

            #region SoundEffects
            // Five tracks are appended to gamemusic in order from GameMusic1 to GameMusic5, each
            // as its own SoundEffectInstance. If a key is missing, TryGetValue sets GameMusic to
            // null and the next CreateInstance call throws.
            SoundEffect GameMusic;
            ScreenManager.SoundEffects.TryGetValue("GameMusic1", out GameMusic);
            gamemusic.Add(GameMusic.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("GameMusic2", out GameMusic);
            gamemusic.Add(GameMusic.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("GameMusic3", out GameMusic);
            gamemusic.Add(GameMusic.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("GameMusic4", out GameMusic);
            gamemusic.Add(GameMusic.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("GameMusic5", out GameMusic); 
            gamemusic.Add(GameMusic.CreateInstance());

            // Missing shot sounds only leave the matching field null; nothing here throws for
            // them.
            ScreenManager.SoundEffects.TryGetValue("PlayerShoot", out playershoot1);
            ScreenManager.SoundEffects.TryGetValue("EquipmentShoot", out playershoot2);
            ScreenManager.SoundEffects.TryGetValue("MobShoot", out playershoot3);

            // GameMusic now holds the last value looked up, so this is the duration of GameMusic5
            // alone.
            gamemusicduration = GameMusic.Duration;
            #endregion

            // Loaded through the same manager as every other texture, under the Extra folder.
            TitleSafeArea = content.Load <Texture2D>("Extra/TitleSafeArea");

            #region ResetTime
            //We need to reset elapsedTime here so that the time in updates is reset after loading a new screen.
            ScreenManager.Game.ResetElapsedTime();
            #endregion

        }

        #endregion
    }
}
