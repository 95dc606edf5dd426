/*
 * Declares the state for a two-player game screen and builds it with each player's chosen ship and
 * equipment. Most fields come in player 1 and player 2 pairs (models, HUD rectangles, money, shop
 * selection and lists of towers, drones, pods, shields and bullets), so each side keeps its own
 * copy of the same kinds of objects. Shared fields hold mobs, their bullets, the particle manager,
 * the music, the camera and the start-of-game timers. The constructor sets the screen transition
 * times, maps the two players to controller indexes, casts the integer ship and equipment choices
 * to their enums, fills the shop price table and primes the mob spawn timer.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using DPSF;

namespace Crisis {
	partial class Game1 : GameScreen {
		#region variables
		#region declare

		#region 0.0 XNA variables
		/// <summary>
		/// None of these is assigned in the constructor, so each stays null until it is set after
		/// construction.
		/// </summary>
		ContentManager content;
		GraphicsDevice graphicsDevice;
		SpriteBatch spriteBatch;
		/// <summary>
		/// Index 0 holds player 1's controller and index 1 player 2's; the constructor replaces
		/// this array with a new two-element one.
		/// </summary>
		public PlayerIndex[] PlayerControlIndex = new PlayerIndex[2];
		InputState GameInputs;
		#endregion

		#region 0.1 player selected
		/// <summary>
		/// Maps each purchasable item to its price; for example, a FrontTower costs 17 and a
		/// FrontDrone costs 20.
		/// </summary>
		Dictionary<ShopItemList, int> ShopItemPrice = new Dictionary<ShopItemList, int>();

		PlayerShips Player1Ship;
		PlayerShips Player2Ship;
		PlayerEquipment Player1Equipment;
		PlayerEquipment Player2Equipment;

		float gametimefactor = 1.0f;
		#endregion

		#region 1.0 game model
		Model Backgroundmodel;

		//player models start 

		//player 1
		Model Player1Ship1model;
		Model Player1Ship2model;
		Model Player1Ship3model;

		//player 2
		Model Player2Ship1model;
		Model Player2Ship2model;
		Model Player2Ship3model;

		//player bullets 

		Model Player1Bullet1model;
		Model Player1Bullet2model;
		Model Player1Bullet3model;
		Model Player2Bullet1model;
		Model Player2Bullet2model;
		Model Player2Bullet3model;

		//player equipment

		Model Player1Equip1model;
		Model Player1Equip2model;
		Model Player1Equip3model;

		Model Player2Equip1model;
		Model Player2Equip2model;
		Model Player2Equip3model;

		//equipment bullets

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

		//player models end
		
		//npc models
		Model Mob1model;
		Model Mob2model;
		Model Mob3model;
		Model Mob5model;
		Model MobBullet1model;
		#endregion

		#region 1.0.1 game UI textures
		/// <summary>
		/// Several textures are shared by both players while each player gets their own rectangle,
		/// as with HPBarTex drawn into P1HPBarRect and P2HPBarRect, so one texture can be placed in
		/// each player's half of the HUD.
		/// </summary>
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

		Texture2D ShopItemBaseTex;
		Texture2D ShopItemSelectTex;

		//displaying shop items
		Texture2D ShopItemChargeBaseTex, ShopItemChargeSelectTex;
		Texture2D ShopItemChargeBaseTex2, ShopItemChargeSelectTex2;
		Texture2D ShopItemHighLightTex;

		//Defence side shop items
		Texture2D DefenceTex;
		Rectangle P1DefenceRect;
		Rectangle P2DefenceRect;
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

		//Offence side shop items
		Texture2D OffenceTex;
		Rectangle P1OffenceRect;
		Rectangle P2OffenceRect;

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

		//BigShopItemPanel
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
		/// All four start false, since no initializer is given.
		/// </summary>
		bool isP1UsingDefence, isP1UsingOffence;
		bool isP2UsingDefence, isP2UsingOffence;

		/// <summary>
		/// Both players start on FrontTower, which is also the first item added to the price table.
		/// </summary>
		ShopItemList P1currentshopitem = ShopItemList.FrontTower;
		ShopItemList P2currentshopitem = ShopItemList.FrontTower;
		Rectangle P1ShopSelectRect;
		Rectangle P2ShopSelectRect;
		#endregion

		//point counters
		float Player1Money;
		float Player2Money;

		#region 2.0 game camera
		Viewport GameViewport;
		BasicCamera GameCamera;
		#endregion

		#region 3.0 gameplay Objects
		/// <summary>
		/// The object and list fields in this region have no initializers, so they stay null until
		/// assigned; using any of them before then throws a NullReferenceException.
		/// </summary>
		GameObject gamefloor;
		PlayerShip player1;
		PlayerShip player2;
		List<Bullet> AllPlayer1Bullets;
		List<Bullet> AllPlayer2Bullets;
		List<Bullet> AllPlayer1PiercingBullets;
		List<Bullet> AllPlayer1HomingBullets;
		List<Bullet> AllPlayer1CancelBullets;
		List<Bullet> AllPlayer2PiercingBullets;
		List<Bullet> AllPlayer2HomingBullets;
		List<Bullet> AllPlayer2CancelBullets;

		AbilityShield Player1AbilityShield;
		AbilityShield Player2AbilityShield;

		List<Shield> AllPlayer1Shields;
		List<Shield> AllPlayer2Shields;
		List<Ship> AllPlayer1NPCShips;
		List<Ship> AllPlayer2NPCShips;
		List<Tower> AllPlayer1FrontTowers;
		List<Tower> AllPlayer1BackTowers;
		List<Tower> AllPlayer2FrontTowers;
		List<Tower> AllPlayer2BackTowers;
		List<CircleDrones> Player1CircleDrone;
		List<CircleDrones> Player2CircleDrone;
		List<TriangleDrones> Player1TriangleDrone;
		List<TriangleDrones> Player2TriangleDrone;
		List<SideDrones> Player1SideDrones;
		List<SideDrones> Player2SideDrones;
		List<FrontDrones> Player1FrontDrones;
		List<FrontDrones> Player2FrontDrones;
		List<LineDrones> Player1LineDrones;
		List<LineDrones> Player2LineDrones;
		List<RearPod> Player1RearPods;
		List<RearPod> Player2RearPods;
		List<ArmandaPod> Player1ArmandaPods;
		List<ArmandaPod> Player2ArmandaPods;

		List<Bullet> AllPlayer1NPCBullets;
		List<Bullet> AllPlayer2NPCBullets;

		List<MobType1> Mob1;
		List<Mob> AllMobs;
		List<Mob> Mob5;

		List<Bullet> AllMobsBullets;

		/// <summary>
		/// Starts true, so it is already set when the screen is constructed.
		/// </summary>
		bool mob5Spawn = true;

		Timer MobSpawnTimer;

		/// <summary>
		/// Created with the screen rather than later, so it exists from construction onward.
		/// </summary>
		ParticleSystemManager ParticleManager = new ParticleSystemManager();


		#region engine specific test variables
		BoundingBox testbox;
		BoundingSphere testsphere;

		/// <summary>
		/// These are static, so one pair of textures is shared by every Game1 instance and can be
		/// reached from other classes without an instance; the last assignment replaces the texture
		/// for all of them.
		/// </summary>
		public static Texture2D basehptex;
		public static Texture2D hptex;

		Texture2D TitleSafeArea;
		#endregion

		#endregion

		#region 4.0 music and sound
		/// <summary>
		/// new TimeSpan() equals TimeSpan.Zero, so both this duration and the timer below start at
		/// zero.
		/// </summary>
		TimeSpan gamemusicduration = new TimeSpan();
		/// <summary>
		/// Starts empty but not null, so it can be added to or iterated right away.
		/// </summary>
		List<SoundEffectInstance> gamemusic = new List<SoundEffectInstance>();
		TimeSpan gamemusictimer = TimeSpan.Zero;

		SoundEffect playershoot1;
		SoundEffect playershoot2;
		SoundEffect playershoot3;
		#endregion
		#endregion

		#region 6.0 start game variables
		/// <summary>
		/// Starts at 1.0, the fully opaque end of an alpha range.
		/// </summary>
		float pauseAlpha = 1.0f;
		// whether to show instructions at the beginning
		public bool showinstructions = true;
		// timer that gives player time to view game starting
		TimeSpan startgametimer = TimeSpan.FromSeconds(5);
		#endregion

		float Player1scoremulti = 1.0f;
		float Player2scoremulti = 1.0f;

		#endregion

		/// <summary>
		/// The ship and equipment choices arrive as ints and are turned into PlayerShips and
		/// PlayerEquipment values here.
		/// </summary>
		public Game1(PlayerIndex player1controller, PlayerIndex player2controller, int inPlayer1Ship, int inPlayer1Equipment, int inPlayer2Ship, int inPlayer2Equipment) {
			// Entering and leaving this screen each take half a second.
			TransitionOnTime = TimeSpan.FromSeconds(0.5);
			TransitionOffTime = TimeSpan.FromSeconds(0.5);

			PlayerControlIndex = new PlayerIndex[2];
			PlayerControlIndex[0] = PlayerIndex.One;
			PlayerControlIndex[1] = PlayerIndex.Two;
			// An int-to-enum cast does no range check, so a number with no matching member still
			// produces a value of that enum type; callers must pass numbers that match defined
			// members.
			Player1Ship = (PlayerShips)inPlayer1Ship;
			Player1Equipment = (PlayerEquipment)inPlayer1Equipment;
			Player2Ship = (PlayerShips)inPlayer2Ship;
			Player2Equipment = (PlayerEquipment)inPlayer2Equipment;

			//setup shop item price
			ShopItemPrice.Add(ShopItemList.FrontTower, 17);
			// Dictionary.Add throws if a key is added twice, so each ShopItemList member can
			// appear only once; a member left out has no price, and reading it with the indexer
			// throws KeyNotFoundException.
			ShopItemPrice.Add(ShopItemList.BackTower, 17);
			ShopItemPrice.Add(ShopItemList.CircleDrone, 12);
			ShopItemPrice.Add(ShopItemList.TriangleDrone, 12);
			ShopItemPrice.Add(ShopItemList.SideDrone, 12);
			ShopItemPrice.Add(ShopItemList.LineDrone, 15);
			ShopItemPrice.Add(ShopItemList.FrontDrone, 20);
			ShopItemPrice.Add(ShopItemList.RearPod, 20);
			ShopItemPrice.Add(ShopItemList.ArmandaPod, 17);

			//setting up mobspawntimer
			MobSpawnTimer = new Timer();
			// Setup is passed null and 8f, and CurrentTimer is then set to the same 8f.
			MobSpawnTimer.Setup(null, 8f);
			MobSpawnTimer.CurrentTimer = 8f;
		}
	}
}
