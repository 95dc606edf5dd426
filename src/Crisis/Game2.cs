/*
 * Holds the state of a two-player match screen: per-player models, UI textures and their screen
 * rectangles, shop prices and selections, money, and paired object lists for each side's bullets,
 * shields, towers, drones and pods, plus mob lists that belong to neither player. Only the
 * constructor runs code here. It sets the screen transitions, casts the menu's ship and equipment
 * choices to enums, loads the nine shop prices and primes the mob spawn timer. Every list is
 * created with the instance, so each starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using DPSF;
 
namespace Crisis
{
    partial class Game2 : GameScreen
    {
        #region Fields 

        float gametimefactor = 1;
        ContentManager content;
        GraphicsDevice graphicsDevice;
        SpriteBatch spriteBatch;
        InputState GameInputs;
        float pauseAlpha = 1;

        /// <summary>
        /// Public and true when the screen is built, so code outside the class can read or clear
        /// it.
        /// </summary>
        public bool showinstructions = true;
        /// <summary>
        /// Two slots, one per player: index 0 for player 1 and index 1 for player 2. The
        /// constructor fills them with PlayerIndex.One and PlayerIndex.Two.
        /// </summary>
        public PlayerIndex[] PlayerControlIndex = new PlayerIndex[2];

        /// <summary>
        /// Models come in Player1/Player2 pairs. Ship, bullet, equipment and equipment-bullet
        /// models each have three numbered variants per player.
        /// </summary>
        Model Backgroundmodel;
        Model Player1Ship1model;
        Model Player1Ship2model;
        Model Player1Ship3model;
        Model Player2Ship1model;
        Model Player2Ship2model;
        Model Player2Ship3model;
        Model Player1Bullet1model;
        Model Player1Bullet2model;
        Model Player1Bullet3model;
        Model Player2Bullet1model;
        Model Player2Bullet2model;
        Model Player2Bullet3model;
        Model Player1Equip1model;
        Model Player1Equip2model;
        Model Player1Equip3model;
        Model Player2Equip1model;
        Model Player2Equip2model;
        Model Player2Equip3model;
        Model Player1EquipBullet1model;
        Model Player1EquipBullet2model;
        Model Player1EquipBullet3model;
        Model Player2EquipBullet1model;
        Model Player2EquipBullet2model;
        Model Player2EquipBullet3model;
        Model Player1AbilityShieldModel;
        Model Player2AbilityShieldModel;
        Model Player1ShieldSilverRedmodel;
        Model Player2ShieldSilverBluemodel;
        Model Player1TowerRedmodel;
        Model Player2TowerBluemodel;
        Model Player1BackPodModel;
        Model Player2BackPodModel;
        Model Player1TowerRedBulletmodel;
        Model Player2TowerBlueBulletmodel;
        Model Player1FrontDronesModel;
        Model Player2FrontDronesModel;
        Model Player1CircleDronesModel;
        Model Player2CircleDronesModel;
        Model Player1TriangleDronesModel;
        Model Player2TriangleDronesModel;

        Model Player1SideDronesModel;
        Model Player2SideDronesModel;
        Model Player1LineDronesModel;
        Model Player2LineDronesModel;
        Model Player1ArmandaPodModel;
        Model Player2ArmandaPodModel;
        Model Mob1model;
        Model Mob2model;
        Model Mob3model;
        Model Mob5model;
        /// <summary>
        /// mob5Spawn starts true, while the three boss flags below start false.
        /// </summary>
        bool mob5Spawn = true;
        /// <summary>
        /// The fourth mob type has ten separate models, numbered 1 to 10, rather than one shared
        /// model.
        /// </summary>
        Model Mob4model1;
        Model Mob4model2;
        Model Mob4model3;
        Model Mob4model4;
        Model Mob4model5;
        Model Mob4model6;
        Model Mob4model7;
        Model Mob4model8;
        Model Mob4model9;
        Model Mob4model10;
        /// <summary>
        /// These three boss flags are instance fields, so each new match starts with all of them
        /// false. The static bossMob needs the explicit reset in the constructor instead.
        /// </summary>
        bool spawnBoss = false;
        bool level4SpawnBoss = false;
        bool level8SpawnBoss = false;
        Model MobBullet1model;

        Texture2D instructiontex;

        Texture2D BaseUITex;
        Rectangle BaseUIRect;

        Texture2D LevelText0;
        Texture2D LevelText1;
        Texture2D LevelText2;
        Texture2D LevelText3;
        Texture2D LevelText4;
        Texture2D LevelText5;
        Texture2D P1LevelText;
        Texture2D P2LevelText;

        /// <summary>
        /// HUD rectangles are kept in P1/P2 pairs that share one texture. For example, HPBarTex is
        /// drawn into both P1HPBarRect and P2HPBarRect.
        /// </summary>
        Rectangle P1LevelTextRect;
        Rectangle P2LevelTextRect;

        Texture2D HPBarTex;
        Rectangle P1HPBarRect;
        Rectangle P2HPBarRect;

        Texture2D HPFrameTex;
        Rectangle P1HPFrameRect;
        Rectangle P2HPFrameRect;

        Texture2D ManaBarTex;
        Rectangle P1ManaBarRect;
        Rectangle P2ManaBarRect;

        Texture2D ManaFrameTex;
        Rectangle P1ManaFrameRect;
        Rectangle P2ManaFrameRect;

        /// <summary>
        /// The base, select, charge and highlight textures are shared by both players' shop slots.
        /// The per-slot textures below are kept separately for each player.
        /// </summary>
        Texture2D ShopItemBaseTex;
        Texture2D ShopItemSelectTex;
        Texture2D ShopItemChargeBaseTex;
        Texture2D ShopItemChargeSelectTex;
        Texture2D ShopItemChargeBaseTex2;
        Texture2D ShopItemChargeSelectTex2;
        Texture2D ShopItemHighLightTex;

        Texture2D DefenceTex;
        Rectangle P1DefenceRect;
        Rectangle P2DefenceRect;

        /// <summary>
        /// Player 1's defence shop has three slots, each with its own background, charge and text
        /// texture plus one rectangle.
        /// </summary>
        Texture2D P1ShopItem1BgTex;
        Texture2D P1ShopItem2BgTex;
        Texture2D P1ShopItem3BgTex;
        Texture2D P1ShopItem1ChargeTex;
        Texture2D P1ShopItem2ChargeTex;
        Texture2D P1ShopItem3ChargeTex;
        Texture2D P1ShopItem1TextTex;
        Texture2D P1ShopItem2TextTex;
        Texture2D P1ShopItem3TextTex;
        Rectangle P1ShopItem1Rect;
        Rectangle P1ShopItem2Rect;
        Rectangle P1ShopItem3Rect;

        Texture2D P2ShopItem1BgTex;
        Texture2D P2ShopItem2BgTex;
        Texture2D P2ShopItem3BgTex;
        Texture2D P2ShopItem1ChargeTex;
        Texture2D P2ShopItem2ChargeTex;
        Texture2D P2ShopItem3ChargeTex;
        Texture2D P2ShopItem1TextTex;
        Texture2D P2ShopItem2TextTex;
        Texture2D P2ShopItem3TextTex;
        Rectangle P2ShopItem1Rect;
        Rectangle P2ShopItem2Rect;
        Rectangle P2ShopItem3Rect;

        Texture2D OffenceTex;
        Rectangle P1OffenceRect;
        Rectangle P2OffenceRect;

        /// <summary>
        /// Offence slots are numbered 4 to 6, continuing from the defence slots 1 to 3.
        /// </summary>
        Texture2D P1ShopItem4BgTex;
        Texture2D P1ShopItem5BgTex;
        Texture2D P1ShopItem6BgTex;
        Texture2D P1ShopItem4ChargeTex;
        Texture2D P1ShopItem5ChargeTex;
        Texture2D P1ShopItem6ChargeTex;
        Texture2D P1ShopItem4TextTex;
        Texture2D P1ShopItem5TextTex;
        Texture2D P1ShopItem6TextTex;
        Rectangle P1ShopItem4Rect;
        Rectangle P1ShopItem5Rect;
        Rectangle P1ShopItem6Rect;

        Texture2D P2ShopItem4BgTex;
        Texture2D P2ShopItem5BgTex;
        Texture2D P2ShopItem6BgTex;
        Texture2D P2ShopItem4ChargeTex;
        Texture2D P2ShopItem5ChargeTex;
        Texture2D P2ShopItem6ChargeTex;
        Texture2D P2ShopItem4TextTex;
        Texture2D P2ShopItem5TextTex;
        Texture2D P2ShopItem6TextTex;
        Rectangle P2ShopItem4Rect;
        Rectangle P2ShopItem5Rect;
        Rectangle P2ShopItem6Rect;

        Texture2D ShopItemBigBaseTex;
        Texture2D ShopItemBigChargeSelectTex;
        Texture2D ShopItemBigChargeSelectTex2;
        Texture2D ShopItemBigButtonTex;

        Texture2D P1BigShopItemTex;
        Texture2D P1BigShopItem1TextTex;
        Texture2D P1BigShopItem2TextTex;
        Texture2D P1BigShopItem3TextTex;
        Texture2D P1BigShopItem4TextTex;
        Texture2D P1BigShopItem5TextTex;
        Texture2D P1BigShopItem6TextTex;

        Texture2D P2BigShopItemTex;
        Texture2D P2BigShopItem1TextTex;
        Texture2D P2BigShopItem2TextTex;
        Texture2D P2BigShopItem3TextTex;
        Texture2D P2BigShopItem4TextTex;
        Texture2D P2BigShopItem5TextTex;
        Texture2D P2BigShopItem6TextTex;

        Rectangle P1BigDefenceRect;
        Rectangle P1BigOffenceRect;
        Rectangle P2BigDefenceRect;
        Rectangle P2BigOffenceRect;
        Rectangle P1BigDefenceButtonRect;
        Rectangle P1BigOffenceButtonRect;
        Rectangle P2BigDefenceButtonRect;
        Rectangle P2BigOffenceButtonRect;
        /// <summary>
        /// Each player has one defence flag and one offence flag, and all four start false.
        /// </summary>
        bool isP1UsingDefence = false;
        bool isP1UsingOffence = false;
        bool isP2UsingDefence = false;
        bool isP2UsingOffence = false;

        /// <summary>
        /// Maps each shop item to its integer price and is filled once in the constructor. Reading
        /// it with the indexer throws KeyNotFoundException for any item that was never added, while
        /// TryGetValue returns false instead.
        /// </summary>
        Dictionary<ShopItemList, int> ShopItemPrice = new Dictionary<ShopItemList, int>();

        /// <summary>
        /// Until assigned, each player's selection holds default(ShopItemList), the enum's zero
        /// value.
        /// </summary>
        ShopItemList P1currentshopitem;
        ShopItemList P2currentshopitem;
        Rectangle P1ShopSelectRect;
        Rectangle P2ShopSelectRect;

        /// <summary>
        /// The constructor never sets these, so both players start the match with 0 money. They are
        /// floats, so amounts can be fractional.
        /// </summary>
        float Player1Money;
        float Player2Money;

        /// <summary>
        /// These are set from the constructor's int arguments by a direct cast.
        /// </summary>
        PlayerShips Player1Ship;
        PlayerShips Player2Ship;

        PlayerEquipment Player1Equipment;
        PlayerEquipment Player2Equipment;

        Viewport GameViewport;
        BasicCamera GameCamera;

        GameObject gamefloor;
        PlayerShip player1;
        PlayerShip player2;
        /// <summary>
        /// Each player's ordinary shots are kept in their own list, separate from the piercing,
        /// homing and cancel lists below.
        /// </summary>
        List<Bullet> AllPlayer1Bullets = new List<Bullet>();
        List<Bullet> AllPlayer2Bullets = new List<Bullet>();

        /// <summary>
        /// Each special bullet kind has one list per player, so the six lists never share entries
        /// by construction.
        /// </summary>
        List<Bullet> AllPlayer1PiercingBullets = new List<Bullet>();
        List<Bullet> AllPlayer1HomingBullets = new List<Bullet>();
        List<Bullet> AllPlayer1CancelBullets = new List<Bullet>();
        List<Bullet> AllPlayer2PiercingBullets = new List<Bullet>();
        List<Bullet> AllPlayer2HomingBullets = new List<Bullet>();
        List<Bullet> AllPlayer2CancelBullets = new List<Bullet>();

        AbilityShield Player1AbilityShield;
        AbilityShield Player2AbilityShield;

        List<Shield> AllPlayer1Shields = new List<Shield>();
        List<Shield> AllPlayer2Shields = new List<Shield>();

        /// <summary>
        /// Player-owned towers, drones and pods are split by owner and by kind. Towers are further
        /// split into front and back lists, giving four tower lists in total.
        /// </summary>
        List<Ship> AllPlayer1NPCShips = new List<Ship>();
        List<Ship> AllPlayer2NPCShips = new List<Ship>();
        List<Tower> AllPlayer1FrontTowers = new List<Tower>();
        List<Tower> AllPlayer1BackTowers = new List<Tower>();
        List<Tower> AllPlayer2FrontTowers = new List<Tower>();
        List<Tower> AllPlayer2BackTowers = new List<Tower>();
        List<CircleDrones> Player1CircleDrone = new List<CircleDrones>();
        List<CircleDrones> Player2CircleDrone = new List<CircleDrones>();
        List<TriangleDrones> Player1TriangleDrone = new List<TriangleDrones>();
        List<TriangleDrones> Player2TriangleDrone = new List<TriangleDrones>();
        List<SideDrones> Player1SideDrones = new List<SideDrones>();
        List<SideDrones> Player2SideDrones = new List<SideDrones>();
        List<FrontDrones> Player1FrontDrones = new List<FrontDrones>();
        List<FrontDrones> Player2FrontDrones = new List<FrontDrones>();
        List<LineDrones> Player1LineDrones = new List<LineDrones>();
        List<LineDrones> Player2LineDrones = new List<LineDrones>();
        List<RearPod> Player1RearPods = new List<RearPod>();
        List<RearPod> Player2RearPods = new List<RearPod>();
        List<ArmandaPod> Player1ArmandaPods = new List<ArmandaPod>();
        List<ArmandaPod> Player2ArmandaPods = new List<ArmandaPod>();

        /// <summary>
        /// NPC shots have their own list per player, kept apart from the players' own bullets.
        /// </summary>
        List<Bullet> AllPlayer1NPCBullets = new List<Bullet>();
        List<Bullet> AllPlayer2NPCBullets = new List<Bullet>();

        /// <summary>
        /// These mob lists are not split by player. Mob1 is typed to MobType1, while AllMobs and
        /// Mob5 hold the base Mob type.
        /// </summary>
        List<MobType1> Mob1 = new List<MobType1>();
        List<Mob> AllMobs = new List<Mob>();
        List<Mob> Mob5 = new List<Mob>();
        List<Bullet> AllMobsBullets = new List<Bullet>();

        /// <summary>
        /// Created together with the screen. The constructor then sets it up with the value 6.
        /// </summary>
        Timer MobSpawnTimer = new Timer();

        BoundingBox testbox;
        BoundingSphere testsphere;

        /// <summary>
        /// These two textures are static, so every Game2 instance shares them, and assigning them
        /// in one match changes them for any other instance.
        /// </summary>
        public static Texture2D basehptex;
        public static Texture2D hptex;

        #endregion

        #region DPSF
        //Particles
        private DPSF.ParticleSystemManager ParticleManager = new DPSF.ParticleSystemManager();
        private Texture2D TitleSafeArea;
        #endregion

        /// <summary>
        /// gamemusic holds several SoundEffectInstance objects, and gamemusictimer starts at
        /// TimeSpan.Zero.
        /// </summary>
        List<SoundEffectInstance> gamemusic = new List<SoundEffectInstance>();
        TimeSpan gamemusictimer = TimeSpan.Zero;
        TimeSpan gamemusicduration;
        /// <summary>
        /// Starts at five seconds, built with TimeSpan.FromSeconds.
        /// </summary>
        TimeSpan startgametimer = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Both players start with a score multiplier of 1, kept separately per player.
        /// </summary>
        float Player1scoremulti = 1;
        float Player2scoremulti = 1;

        SoundEffect playershoot1;
        SoundEffect playershoot2;
        SoundEffect playershoot3;

        /// <summary>
        /// Builds the match screen from menu choices. The int arguments are cast straight to enums,
        /// so each must be 0 to 2 (HailShip/ShockWaveShip/DoubleHelixShip for ships, Equipment1/2/3 for equipment);
        /// an out-of-range int still casts and just matches no named value.
        /// </summary>
        public Game2(PlayerIndex player1controller, PlayerIndex player2controller, int inPlayer1Ship, int inPlayer1Equipment, int inPlayer2Ship, int inPlayer2Equipment)
        {
            // Sets the screen's transition time to half a second for both directions.
            TransitionOnTime = TimeSpan.FromSeconds(0.5f);
            TransitionOffTime = TimeSpan.FromSeconds(0.5f);
            PlayerControlIndex[0] = PlayerIndex.One;
            PlayerControlIndex[1] = PlayerIndex.Two;
            // bossMob is static, so a new match clears the boss flag left over from an earlier
            // match that ended with the boss alive.
            bossMob = false;
            // A value such as 1 becomes the enum's second named member. A value of 5 still casts
            // without error but names no member, so any switch on it would fall through to its
            // default branch.
            Player1Ship = (PlayerShips)inPlayer1Ship;
            Player1Equipment = (PlayerEquipment)inPlayer1Equipment;
            Player2Ship = (PlayerShips)inPlayer2Ship;
            Player2Equipment = (PlayerEquipment)inPlayer2Equipment;

            // Dictionary.Add throws ArgumentException on a repeated key, so each item can be added
            // only once here. The tower items cost 17, circle, triangle and side drones 12, line
            // drones 15, front drones and rear pods 20, and armanda pods 17. For example,
            // ShopItemPrice[ShopItemList.LineDrone] gives 15.
            ShopItemPrice.Add(ShopItemList.FrontTower, 17);
            ShopItemPrice.Add(ShopItemList.BackTower, 17);
            ShopItemPrice.Add(ShopItemList.CircleDrone, 12);
            ShopItemPrice.Add(ShopItemList.TriangleDrone, 12);
            ShopItemPrice.Add(ShopItemList.SideDrone, 12);
            ShopItemPrice.Add(ShopItemList.LineDrone, 15);
            ShopItemPrice.Add(ShopItemList.FrontDrone, 20);
            ShopItemPrice.Add(ShopItemList.RearPod, 20);
            ShopItemPrice.Add(ShopItemList.ArmandaPod, 17);

            // Setup receives null and 6. CurrentTimer is then set to 6 directly, so the timer's
            // current count holds that value from the start of the match.
            MobSpawnTimer.Setup(null, 6);
            MobSpawnTimer.CurrentTimer = 6;
        }
    }
}
