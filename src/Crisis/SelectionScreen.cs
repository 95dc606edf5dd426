/*
 * Runs the two-player screen before a battle. Each player joins by pressing a select input, picks
 * one of three ships and then one of three equipment items, and both are then sent into a game
 * screen chosen by difficulty. HandleInput drives a separate state machine for each player (join,
 * ship, equipment, waiting, loading) and records box numbers. Update turns those states into
 * on-screen text, highlight bar positions and the models shown in 3D, and it also loops the menu
 * music. Draw paints boxes, bars and text over an animated background and then renders six display
 * objects in 3D. Once both players have confirmed, Update starts a worker thread that keeps
 * drawing the background animation while the next screen is added, then signals that thread and
 * joins it.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using DPSF;
using System.Threading;
#endregion

namespace Crisis
{
    /// <summary>
    /// This screen allow player to select ship and equipment 
    /// that they want to bring into battle
    /// </summary>
    class SelectionScreen : GameScreen
    {
        /// <summary>
        /// Stage of the selection flow, held separately for each player. HandleInput moves a player
        /// forward with the select action and back with the cancel action, and Update picks the
        /// text, bar and models to show from it.
        /// </summary>
        enum SelectionMode
        {
            //this mode means player have not joining the game yet
            ControllerSelect,
            //this mode allow player 1 to select ship or move back
            //to controller select mode
            ShipSelect,
            //this mode allow player 1 to select equipment or move back
            //to ship select mode
            EquipmentSelect,
            //this mode will show player 1 selection while waiting for
            //player 2's
            WaitingForOtherEquip,
            /// <summary>
            /// Update puts both players in this mode once both are waiting. HandleInput then stops
            /// the music and sets TriggerLoadingTransition.
            /// </summary>
            Loading
        }

        #region Local Fields

        /// <summary>
        /// A stick deflection at or below this magnitude on an axis counts as zero, so a stick
        /// resting slightly off centre does not move the selection.
        /// </summary>
        float StickDeadZone = 0.25f;
        /// <summary>
        /// Latches indexed by controller. Each is set when that controller's stick is pushed left
        /// or right past the dead zone, and HandleInput clears it when it uses the move.
        /// </summary>
        bool[] LeftStickLeft = new bool[InputState.MaxInputs];
        bool[] LeftStickRight = new bool[InputState.MaxInputs];
        /// <summary>
        /// Re-arm flags. A latch can only be set while its flag is true, the flag is cleared when
        /// the move is used, and it turns true again only after the stick comes back inside the
        /// dead zone, so one push gives one step.
        /// </summary>
        bool[] CanLeftStickLeft = new bool[InputState.MaxInputs];
        bool[] CanLeftStickRight = new bool[InputState.MaxInputs];

        /// <summary>
        /// LoadContent creates this only when it is null, so loading again reuses the same manager.
        /// </summary>
        ContentManager content;
        //Draw 2d and 3d objects
        SpriteBatch spriteBatch;

        //check what mode both player are in
        SelectionMode Player1SelectMode = SelectionMode.ControllerSelect;
        /// <summary>
        /// Both players start unjoined. The two modes advance independently and are linked only by
        /// the check in Update that moves both to Loading when both are waiting.
        /// </summary>
        SelectionMode Player2SelectMode = SelectionMode.ControllerSelect;
        /// <summary>
        /// Scratch stick vector for each controller index, rebuilt on every HandleInput call.
        /// </summary>
        Vector2[] linput = new Vector2[InputState.MaxInputs];

        //check which selection box is selected by player
        int Player1SelectedBoxNo = -1;
        //which ship is selected by player1
        int Player1ShipSelect = 0;
        //which equipment is selected by player1
        int Player1EquipmentSelect = 0;

        //check which selection box is selected by player
        int Player2SelectedBoxNo = -1;
        //which ship is selected by player2
        int Player2ShipSelect = 0;
        //which equipment is selected by player2
        int Player2EquipmentSelect = 0;

        Texture2D SelectionHelpertex;

        /// <summary>
        /// Emblems drawn faintly behind each player's half of the screen.
        /// </summary>
        Texture2D Player1Logo;
        Texture2D Player2Logo;
        //Selection holder texture for selection screen
        Texture2D Ship1SelectionBox;
        Texture2D Ship2SelectionBox;
        Texture2D Ship3SelectionBox;
        Texture2D Equipment1SelectionBox;
        Texture2D Equipment2SelectionBox;
        Texture2D Equipment3SelectionBox;

        //this will show which selection the player are currently at
        Vector2 Ship1SelectionBoxPos;
        Vector2 Ship2SelectionBoxPos;
        Vector2 Ship3SelectionBoxPos;
        Vector2 Equip1SelectionBoxPos;
        Vector2 Equip2SelectionBoxPos;
        Vector2 Equip3SelectionBoxPos;

        /// <summary>
        /// Bar textures. Grey marks every slot, red marks player 1's slot, blue marks player 2's,
        /// and red-blue is used when both players' bars sit at the same position.
        /// </summary>
        Texture2D DefaultSelectionBarGrey;
        Texture2D Player1SelectionBarRed;
        Texture2D Player2SelectionBarBlue;
        Texture2D MixSelectionBarRedBlue;

        //bar below title of each type(ship/equipment)
        Vector2 Ship1SelectionBarPos;
        Vector2 Ship2SelectionBarPos;
        Vector2 Ship3SelectionBarPos;
        Vector2 Equip1SelectionBarPos;
        Vector2 Equip2SelectionBarPos;
        Vector2 Equip3SelectionBarPos;

        //This will show the bar below title of type(ship/equipment) which
        //the player is currently at
        Vector2 Player1SelectionBarPos;
        /// <summary>
        /// Current highlight positions. Each is copied from one of the six slot bar positions
        /// above, or set to (-5000, -5000) to push the bar off screen when there is nothing to
        /// highlight.
        /// </summary>
        Vector2 Player2SelectionBarPos;

        /// <summary>
        /// Red-tinted models for player 1. Update hands one of these to player 1's display objects
        /// according to the highlighted box.
        /// </summary>
        Model Player1Ship1Model;
        Model Player1Ship2Model;
        Model Player1Ship3Model;
        Model Player1Equip1Model;
        Model Player1Equip2Model;
        Model Player1Equip3Model;

        /// <summary>
        /// Blue-tinted counterparts of the models above, for player 2.
        /// </summary>
        Model Player2Ship1Model;
        Model Player2Ship2Model;
        Model Player2Ship3Model;
        Model Player2Equip1Model;
        Model Player2Equip2Model;
        Model Player2Equip3Model;

        /// <summary>
        /// Row labels drawn to the left of the ship and equipment boxes.
        /// </summary>
        string ShipIndicatorTxt = "Ship";
        string EquipmentIndicatorTxt = "Equipment";

        /// <summary>
        /// Status line text. Update rewrites it on each call from the player's mode.
        /// </summary>
        string Player1NameTxt = "Waiting For Player1 [Press O]";
        string Player2NameTxt = "Waiting For Player2 [Press O]";
        

        /// <summary>
        /// Top-left corner of each status line. Update recomputes both so the scaled text is
        /// centred on x = 460 for player 1 and on x = 800 for player 2.
        /// </summary>
        Vector2 Player1NameTxtPos = new Vector2(320, 360);
        Vector2 Player2NameTxtPos = new Vector2(800,100);

        /// <summary>
        /// Stats panel lines, centred in DrawUI on x = 200 for player 1 and on x = 1070 for player
        /// 2. An empty string draws nothing visible.
        /// </summary>
        string Player1Shiptxt = "No Ship Selected";
        string Player1Bullettxt = "";
        string Player1Abilitytxt = "";
        string Player1Equipmenttxt = "";

        string Player2Shiptxt = "No Ship Selected";
        string Player2Bullettxt = "";
        string Player2Abilitytxt = "";
        string Player2Equipmenttxt = "";

        // The index of the Gamepad whom is playing.
        int Player1GamePadIndex = -1;
        /// <summary>
        /// -1 means that player has not joined. After joining, the field holds a PlayerIndex value
        /// that filters the player's input, indexes the stick arrays and is passed to the game
        /// screen.
        /// </summary>
        int Player2GamePadIndex = -1;

        //Check for Input
        InputAction P1PrevAction;
        /// <summary>
        /// Bindings for each player, built in the constructor. The keyboard keys differ between the
        /// players but the gamepad buttons are shared, so on gamepads only the controller a player
        /// joined with keeps the two players apart.
        /// </summary>
        InputAction P1NextAction;
        InputAction P1SelectAction;
        InputAction P1CancelAction;

        InputAction P2PrevAction;
        InputAction P2NextAction;
        InputAction P2SelectAction;
        InputAction P2CancelAction;

        //viewport for ship model
        Viewport GameViewport;
        /// <summary>
        /// Fixed camera set up in SetupViewportandCamera and updated every frame. All six display
        /// objects are drawn with its view and projection.
        /// </summary>
        BasicCamera GameCamera;

        //hyperspace on background

        GameObject Player1ShipDisplay;
        /// <summary>
        /// Each player has one ship display with two equipment displays beside it, and both
        /// equipment displays are always given the same model. They are created without a model,
        /// and Update assigns one.
        /// </summary>
        GameObject Player1Equipment1Display;
        GameObject Player1Equipment2Display;
        GameObject Player2ShipDisplay;
        GameObject Player2Equipment1Display;
        GameObject Player2Equipment2Display;

        //texture2D array to store hyperspace background
        Texture2D[] hyperspaceArray;
        /// <summary>
        /// Index of the background frame DrawUI draws. It stays at 0 until the transition thread
        /// starts, then advances one frame per draw and wraps to 0 after 120.
        /// </summary>
        int currhyperspace;

        /// <summary>
        /// HandleInput sets this once player 2 is in Loading, and Update checks it to start the
        /// transition.
        /// </summary>
        bool TriggerLoadingTransition = false;

        //Thread
        bool backgroundThreadStarted = false;
        /// <summary>
        /// GameTime at the moment the transition began. The worker thread adds its measured real
        /// time to it to build its own GameTime values.
        /// </summary>
        GameTime loadStartTime;
        Thread backgroundThread = null;
        /// <summary>
        /// StartHyperspaceTransitionLoad signals this to end the worker loop, which checks it every
        /// 33 ms.
        /// </summary>
        EventWaitHandle backgroundThreadExit = null;

        /// <summary>
        /// Two menu music instances played one after the other. LoadContent fills the list.
        /// </summary>
        List<SoundEffectInstance> menumusic = new List<SoundEffectInstance>();
        /// <summary>
        /// Counts down to the next track switch. Because it starts at zero, the first Update with
        /// music on starts a track at once.
        /// </summary>
        TimeSpan menumusictimer = TimeSpan.Zero;
        /// <summary>
        /// Index of the track to start next. It wraps back to 0.
        /// </summary>
        int currentmenumusic = 0;
        /// <summary>
        /// LoadContent takes this from the second track, and Update uses it as the switch interval
        /// for both tracks.
        /// </summary>
        TimeSpan menumusicduration;

        /// <summary>
        /// Update starts Game1 for 1 and Game2 for 2. For any other value no game screen is
        /// started.
        /// </summary>
        int gamedifficulty = 1;
        #endregion


        #region Initialization

        /// <summary>
        /// Builds the input bindings and stores the difficulty; content loads later in LoadContent.
        /// On the keyboard, player 1 uses A, D, Tab and Escape and player 2 uses Left, Right, Enter
        /// and Backspace. Both players use the same gamepad buttons.
        /// </summary>
        public SelectionScreen(int gamedifficulty)
        {
            P1PrevAction = new InputAction(
                new Buttons[] { Buttons.DPadLeft }, 
                new Keys[] { Keys.A },true);

            P1NextAction = new InputAction(
                new Buttons[] { Buttons.DPadRight },
                new Keys[] { Keys.D }, true);

            // The select and cancel bindings serve two purposes. Before a player joins they are
            // checked against any controller, and afterwards only against the player's own
            // controller.
            P1SelectAction = new InputAction(
                new Buttons[] { Buttons.Back, Buttons.A}, 
                new Keys[] { Keys.Tab }, true);

            P1CancelAction = new InputAction(
                new Buttons[] { Buttons.Start, Buttons.X },
                new Keys[] { Keys.Escape }, true);

            // Player 2's keyboard bindings are the arrow keys and Enter, so both players can share
            // one keyboard with player 1 on A, D and Tab.
            P2PrevAction = new InputAction(
                new Buttons[] { Buttons.DPadLeft },
                new Keys[] { Keys.Left }, true);

            P2NextAction = new InputAction(
                new Buttons[] { Buttons.DPadRight },
                new Keys[] { Keys.Right }, true);

            P2SelectAction = new InputAction(
                new Buttons[] { Buttons.Back, Buttons.A },
                new Keys[] { Keys.Enter }, true);

            P2CancelAction = new InputAction(
                new Buttons[] { Buttons.Start, Buttons.X },
                new Keys[] { Keys.Back }, true);

            // Update reads this when the transition starts, to choose between Game1 and Game2.
            this.gamedifficulty = gamedifficulty;
        }


        /// <summary>
        /// load content for selection screen
        /// </summary>
        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // The sprite batch comes from the screen manager instead of being created here, so the
            // screen manager owns it.
            spriteBatch = ScreenManager.SpriteBatch;

            //set up viewport and camera
            SetupViewportandCamera();

            //Selection holder texture for selection screen
            Ship1SelectionBoxPos = new Vector2(273, 430);
            // Slot positions in screen pixels. Ships are on the row at y = 430 and equipment on
            // the row at y = 530, in columns at x = 273, 520 and 777.
            Ship2SelectionBoxPos = new Vector2(520, 430);
            Ship3SelectionBoxPos = new Vector2(777, 430);
            Equip1SelectionBoxPos = new Vector2(273, 530);
            Equip2SelectionBoxPos = new Vector2(520, 530);
            Equip3SelectionBoxPos = new Vector2(777, 530);

            // Each bar sits 13 or 14 pixels left of its box and 5 or 6 pixels above it, so it
            // lines up with the slot's title.
            Ship1SelectionBarPos = new Vector2(260, 424);
            Ship2SelectionBarPos = new Vector2(506, 424);
            Ship3SelectionBarPos = new Vector2(763, 424);
            Equip1SelectionBarPos = new Vector2(260, 525);
            Equip2SelectionBarPos = new Vector2(506, 525);
            Equip3SelectionBarPos = new Vector2(763, 525);

            // All twelve models are loaded here, so Update only has to pass already loaded
            // references to SetModel when the highlighted box changes.
            Player1Ship1Model = content.Load<Model>("Game/player/Ship1_Red");
            Player1Ship2Model = content.Load<Model>("Game/player/Ship2_Red");
            Player1Ship3Model = content.Load<Model>("Game/player/Ship3_Red");
            Player1Equip1Model = content.Load<Model>("Game/player/Equip1LauncherRed");
            Player1Equip2Model = content.Load<Model>("Game/player/Equip2LauncherRed");
            Player1Equip3Model = content.Load<Model>("Game/player/Equip3LauncherRed");

            Player2Ship1Model = content.Load<Model>("Game/player/Ship1_Blue");
            Player2Ship2Model = content.Load<Model>("Game/player/Ship2_Blue");
            Player2Ship3Model = content.Load<Model>("Game/player/Ship3_Blue");
            Player2Equip1Model = content.Load<Model>("Game/player/Equip1LauncherBlue");
            Player2Equip2Model = content.Load<Model>("Game/player/Equip2LauncherBlue");
            Player2Equip3Model = content.Load<Model>("Game/player/Equip3LauncherBlue");

            // Box textures drawn in the six slots. DrawUI draws them every frame whatever the
            // players' modes are.
            Ship1SelectionBox = content.Load<Texture2D>("Selection/Ship1PNG");
            Ship2SelectionBox = content.Load<Texture2D>("Selection/Ship2PNG");
            Ship3SelectionBox = content.Load<Texture2D>("Selection/Ship3PNG");
            Equipment1SelectionBox = content.Load<Texture2D>("Selection/Equip1PNG");
            Equipment2SelectionBox = content.Load<Texture2D>("Selection/Equip2PNG");
            Equipment3SelectionBox = content.Load<Texture2D>("Selection/Equip3PNG");

            DefaultSelectionBarGrey = content.Load<Texture2D>("Selection/greyselect");
            Player1SelectionBarRed = content.Load<Texture2D>("Selection/redselect");
            Player2SelectionBarBlue = content.Load<Texture2D>("Selection/blueselect");
            MixSelectionBarRedBlue = content.Load<Texture2D>("Selection/redblueselect");
            // Emblem textures that DrawUI draws at 40% colour behind each player's side.
            Player1Logo = content.Load<Texture2D>("Selection/transheartthick");
            Player2Logo = content.Load<Texture2D>("Selection/transpadethick");

            // 121 slots, indexes 0 to 120, which is the range DrawUI cycles through.
            hyperspaceArray = new Texture2D[121];

            string slot;
            //load hyperspace background from 0-20
            for (int i = 0; i <= 20; i++)
            {
                // Pads the frame number to three digits, so 5 becomes "005" and 15 becomes "015".
                if (i < 10)
                    slot = "00" + i;
                else
                    slot = "0" + i;
                // Fills indexes 0 to 20 with the numbered frames.
                hyperspaceArray[i] = content.Load<Texture2D>("Hyperspace/hyperspace" + slot);

            }

            //load hyperspace background from 0-100%
            for (int i = 0; i <= 100; i++)
            {
                // Pads the percentage to two digits and appends a percent sign, so 5 becomes "05%"
                // and 100 stays "100%".
                if (i < 10)
                    slot = "0" + i + "%";
                else
                    slot = i + "%";
                // The index is offset by 20, so this loop fills indexes 20 through 120 and the
                // 100% frame lands in the array's last slot.
                hyperspaceArray[i + 20] = content.Load<Texture2D>("Hyperspace/hyperspace~" + slot);

            }

            // Player 1's displays. The ship is at x = 3446 with an equipment display 800 units to
            // either side, all at y = 0, z = 1693 and scale 3, with no model yet and the screen
            // manager's highlight effect.
            Player1ShipDisplay = new GameObject(new Vector3(3446, 0, 1693), Vector3.Zero, new Vector3(3, 3, 3), null, ScreenManager.HighLightEffect, ShaderUse.HighLight);
            Player1Equipment1Display = new GameObject(new Vector3(2646, 0, 1693), Vector3.Zero, new Vector3(3, 3, 3), null, ScreenManager.HighLightEffect, ShaderUse.HighLight);
            Player1Equipment2Display = new GameObject(new Vector3(4246, 0, 1693), Vector3.Zero, new Vector3(3, 3, 3), null, ScreenManager.HighLightEffect, ShaderUse.HighLight);

            // Player 2's displays use the same layout centred on x = 6310. The camera's x of 5000
            // lies between the two groups.
            Player2ShipDisplay = new GameObject(new Vector3(6310, 0, 1693), Vector3.Zero, new Vector3(3, 3, 3), null, ScreenManager.HighLightEffect, ShaderUse.HighLight);
            Player2Equipment1Display = new GameObject(new Vector3(5510, 0, 1693), Vector3.Zero, new Vector3(3, 3, 3), null, ScreenManager.HighLightEffect, ShaderUse.HighLight);
            Player2Equipment2Display = new GameObject(new Vector3(7110, 0, 1693), Vector3.Zero, new Vector3(3, 3, 3), null, ScreenManager.HighLightEffect, ShaderUse.HighLight);

            // Texture loaded from the content root rather than from the Selection folder.
            SelectionHelpertex = content.Load<Texture2D>("selectiontest");

            SoundEffect tempMenuMusic;
            // The sound effect table must hold both menu keys. If a key is missing, TryGetValue
            // leaves tempMenuMusic null and CreateInstance throws a NullReferenceException.
            ScreenManager.SoundEffects.TryGetValue("MainMenuMusica", out tempMenuMusic);
            menumusic.Add(tempMenuMusic.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("MainMenuMusicb", out tempMenuMusic);
            menumusic.Add(tempMenuMusic.CreateInstance());
            // After the second lookup, tempMenuMusic is the second track, so its length becomes
            // the switch interval for both tracks.
            menumusicduration = tempMenuMusic.Duration;

            base.LoadContent();
        }
        #endregion


        #region Update and Draw


        /// <summary>
        /// Updates the state of the background menu screen.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Each frame runs in this order: refresh base state, the camera and the displays;
            // derive text, bars and models from both players' modes; move both players to Loading
            // if both are waiting; start the transition if HandleInput asked for it; then step the
            // music.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            GameCamera.Update(gameTime);

            Player1ShipDisplay.Update(gameTime);
            Player1Equipment1Display.Update(gameTime);
            Player1Equipment2Display.Update(gameTime);

            Player2ShipDisplay.Update(gameTime);
            Player2Equipment1Display.Update(gameTime);
            Player2Equipment2Display.Update(gameTime);

            // A player who has not joined has the bar hidden and all stats text reset, so
            // cancelling back to this mode also clears the stats panel.
            if (Player1SelectMode == SelectionMode.ControllerSelect)
            {
                Player1SelectionBarPos = new Vector2(-5000, -5000);
                //show wait for player1 text
                Player1NameTxt = "Waiting For P1 [Press O]";
                // Centres the text, drawn at 0.75 scale, on x = 460. For a string measured 200
                // pixels wide, the scaled width is 150 and the left edge is at 460 - 75 = 385.
                Player1NameTxtPos = new Vector2(460 - ScreenManager.Font.MeasureString(Player1NameTxt).X / 2 * 0.75f, 360);
                Player1Shiptxt = "No Ship Selected";
                Player1Bullettxt = "";
                Player1Abilitytxt = "";
                Player1Equipmenttxt = "";
            }
            else if (Player1SelectMode == SelectionMode.ShipSelect)
            {
                Player1NameTxt = "P1 Choose Ship";
                Player1NameTxtPos = new Vector2(460 - ScreenManager.Font.MeasureString(Player1NameTxt).X / 2 * 0.75f, 360);
                Player1Shiptxt = "Stats";
                Player1Equipmenttxt = "";

                // Box numbers: -1 means none, 0 to 2 are the ship slots and 3 to 5 the equipment
                // slots. In ship mode only 0 to 2 give a highlight and a model.
                switch (Player1SelectedBoxNo)
                {
                    //Ship1, set to another bar and indicator.
                    case 0:
                        Player1SelectionBarPos = Ship1SelectionBarPos;
                        Player1ShipDisplay.SetModel(Player1Ship1Model);
                        Player1Bullettxt = "Bullet Pattern: Hail";
                        Player1Abilitytxt = "Ship Ability: Speed";
                        break;
                    //Ship2, set to another bar and indicator.
                    case 1:
                        Player1SelectionBarPos = Ship2SelectionBarPos;
                        Player1ShipDisplay.SetModel(Player1Ship2Model);
                        Player1Bullettxt = "Bullet Pattern: Shockwave";
                        Player1Abilitytxt = "Ship Ability: Teleport";
                        break;
                    //Ship3, set to another bar and indicator.
                    case 2:
                        Player1SelectionBarPos = Ship3SelectionBarPos;
                        Player1ShipDisplay.SetModel(Player1Ship3Model);
                        Player1Bullettxt = "Bullet Pattern: Helix";
                        Player1Abilitytxt = "Ship Ability: Force Field";
                        break;
                    //if none are selected or no boxes are selected.
                    default:
                        // Any other box number hides the bar and leaves the last ship model and
                        // stats text as they were.
                        Player1SelectionBarPos = new Vector2(-5000, -5000);
                        break;
                }
            }

            else if (Player1SelectMode == SelectionMode.EquipmentSelect)
            {
                // The bullet and ability lines keep what ship mode last set for the confirmed
                // ship, so the panel shows that ship's stats with the equipment line below them.
                Player1NameTxt = "P1 Choose Equipment";
                Player1NameTxtPos = new Vector2(460 - ScreenManager.Font.MeasureString(Player1NameTxt).X / 2 * 0.75f, 360);
                Player1Shiptxt = "Stats";

                // Equipment uses box numbers 3 to 5, and the same model goes on both equipment
                // displays.
                switch (Player1SelectedBoxNo)
                {
                    //Equipment1, set to another bar and indicator.
                    case 3:
                        Player1SelectionBarPos = Equip1SelectionBarPos;
                        Player1Equipment1Display.SetModel(Player1Equip1Model);
                        Player1Equipment2Display.SetModel(Player1Equip1Model);
                        Player1Equipmenttxt = "Equipment Ability: Piercing";
                        break;
                    //Equipment2, set to another bar and indicator.
                    case 4:
                        Player1SelectionBarPos = Equip2SelectionBarPos;
                        Player1Equipment1Display.SetModel(Player1Equip2Model);
                        Player1Equipment2Display.SetModel(Player1Equip2Model);
                        Player1Equipmenttxt = "Equipment Ability: Homing";
                        break;
                    //Equipment3, set to another bar and indicator.
                    case 5:
                        Player1SelectionBarPos = Equip3SelectionBarPos;
                        Player1Equipment1Display.SetModel(Player1Equip3Model);
                        Player1Equipment2Display.SetModel(Player1Equip3Model);
                        Player1Equipmenttxt = "Equipment Ability: Nullify";
                        break;
                    //if none are selected or no boxes are selected.
                    default:
                        Player1SelectionBarPos = new Vector2(-5000, -5000);
                        break;
                }
            }
            else if (Player1SelectMode == SelectionMode.WaitingForOtherEquip)
            {
                // Waiting keeps the chosen models and stats but hides the bar and changes only the
                // status line.
                Player1SelectionBarPos = new Vector2(-5000, -5000);
                Player1NameTxt = "Waiting For P2";
                Player1NameTxtPos = new Vector2(460 - ScreenManager.Font.MeasureString(Player1NameTxt).X / 2 * 0.75f, 360);
            }

            // Player 2 follows the same steps as player 1 but centres the status line on x = 800
            // instead of 460.
            if (Player2SelectMode == SelectionMode.ControllerSelect)
            {
                Player2SelectionBarPos = new Vector2(-5000, -5000);
                //show wait for player2 text
                Player2NameTxt = "Waiting For P2 [Press O]";
                Player2NameTxtPos = new Vector2(800 - ScreenManager.Font.MeasureString(Player2NameTxt).X / 2 * 0.75f, 360);

                Player2Shiptxt = "No Ship Selected";
                Player2Bullettxt = "";
                Player2Abilitytxt = "";
                Player2Equipmenttxt = "";
            }
            else if (Player2SelectMode == SelectionMode.ShipSelect)
            {
                Player2NameTxt = "P2 Choose Ship";
                Player2NameTxtPos = new Vector2(800 - ScreenManager.Font.MeasureString(Player2NameTxt).X / 2 * 0.75f, 360);
                Player2Shiptxt = "Stats";
                Player2Equipmenttxt = "";

                switch (Player2SelectedBoxNo)
                {
                    //Ship1, set to another bar and indicator.
                    case 0:
                        Player2SelectionBarPos = Ship1SelectionBarPos;
                        Player2ShipDisplay.SetModel(Player2Ship1Model);
                        Player2Bullettxt = "Bullet Pattern: Hail";
                        Player2Abilitytxt = "Ship Ability: Speed";
                        break;
                    //Ship2, set to another bar and indicator.
                    case 1:
                        Player2SelectionBarPos = Ship2SelectionBarPos;
                        Player2ShipDisplay.SetModel(Player2Ship2Model);
                        Player2Bullettxt = "Bullet Pattern: Shockwave";
                        Player2Abilitytxt = "Ship Ability: Teleport";
                        break;
                    //Ship3, set to another bar and indicator.
                    case 2:
                        Player2SelectionBarPos = Ship3SelectionBarPos;
                        Player2ShipDisplay.SetModel(Player2Ship3Model);
                        Player2Bullettxt = "Bullet Pattern: Helix";
                        Player2Abilitytxt = "Ship Ability: Force Field";
                        break;
                    //if none are selected or no boxes are selected.
                    default:
                        Player2SelectionBarPos = new Vector2(-5000, -5000);
                        break;
                }
            }
            else if (Player2SelectMode == SelectionMode.EquipmentSelect)
            {
                Player2NameTxt = "P2 Choose Equipment";
                Player2NameTxtPos = new Vector2(800 - ScreenManager.Font.MeasureString(Player2NameTxt).X / 2 * 0.75f, 360);
                Player2Shiptxt = "Stats";

                switch (Player2SelectedBoxNo)
                {
                    //Equipment1, set to another bar and indicator.
                    case 3:
                        Player2SelectionBarPos = Equip1SelectionBarPos;
                        Player2Equipment1Display.SetModel(Player2Equip1Model);
                        Player2Equipment2Display.SetModel(Player2Equip1Model);
                        Player2Equipmenttxt = "Equipment Ability: Piercing";
                        break;
                    //Equipment2, set to another bar and indicator.
                    case 4:
                        Player2SelectionBarPos = Equip2SelectionBarPos;
                        Player2Equipment1Display.SetModel(Player2Equip2Model);
                        Player2Equipment2Display.SetModel(Player2Equip2Model);
                        Player2Equipmenttxt = "Equipment Ability: Homing";
                        break;
                    //Equipment3, set to another bar and indicator.
                    case 5:
                        Player2SelectionBarPos = Equip3SelectionBarPos;
                        Player2Equipment1Display.SetModel(Player2Equip3Model);
                        Player2Equipment2Display.SetModel(Player2Equip3Model);
                        Player2Equipmenttxt = "Equipment Ability: Nullify";
                        break;
                    //if none are selected or no boxes are selected.
                    default:
                        Player2SelectionBarPos = new Vector2(-5000, -5000);
                        break;
                }
            }
            else if (Player2SelectMode == SelectionMode.WaitingForOtherEquip)
            {
                Player2SelectionBarPos = new Vector2(-5000, -5000);
                Player2NameTxt = "Waiting For P1";
                Player2NameTxtPos = new Vector2(800 - ScreenManager.Font.MeasureString(Player2NameTxt).X / 2 * 0.75f, 360);
            }

            // Loading is entered only here, when both players are waiting at the same time. No
            // branch above handles Loading, so the Prepare For Battle text set here stays on
            // screen from then on.
            if (Player1SelectMode == SelectionMode.WaitingForOtherEquip && Player2SelectMode == SelectionMode.WaitingForOtherEquip)
            {
                Player1SelectMode = SelectionMode.Loading;
                Player2SelectMode = SelectionMode.Loading;

                Player1NameTxt = "Prepare For Battle";
                Player1NameTxtPos = new Vector2(460 - ScreenManager.Font.MeasureString(Player1NameTxt).X / 2 * 0.75f, 360);

                Player2NameTxt = "Prepare For Battle";
                Player2NameTxtPos = new Vector2(800 - ScreenManager.Font.MeasureString(Player2NameTxt).X / 2 * 0.75f, 360);
            }

            // HandleInput sets the trigger after the modes reach Loading, so the transition starts
            // on a later Update. Equipment box numbers 3 to 5 are shifted down by 3 to give 0 to
            // 2, matching the ship indexes, and the stored gamepad indexes are cast back to
            // PlayerIndex.
            if (TriggerLoadingTransition)
            {
                //fade to game screen with selected player pick and ship
                if (gamedifficulty == 1)
                    StartHyperspaceTransitionLoad(new Game1((PlayerIndex)Player1GamePadIndex, (PlayerIndex)Player2GamePadIndex, Player1ShipSelect, Player1EquipmentSelect - 3, Player2ShipSelect, Player2EquipmentSelect - 3), gameTime);
                else if (gamedifficulty == 2)
                    StartHyperspaceTransitionLoad(new Game2((PlayerIndex)Player1GamePadIndex, (PlayerIndex)Player2GamePadIndex, Player1ShipSelect, Player1EquipmentSelect - 3, Player2ShipSelect, Player2EquipmentSelect - 3), gameTime);
            }

            // Music advances only while it is enabled. While it is off, the timer stops counting
            // down.
            if (ScreenManager.IsMusicOn)
            {
                menumusictimer -= gameTime.ElapsedGameTime;

                // When the timer runs out, the current track is stopped immediately and played
                // from the start, the timer is reset and the index moves on. With two tracks, the
                // order is 0, 1, 0, 1 and so on.
                if (menumusictimer <= TimeSpan.Zero)
                {
                    menumusic[currentmenumusic].Stop(true);
                    menumusic[currentmenumusic].Play();
                    menumusictimer = menumusicduration;
                    currentmenumusic++;

                    if (currentmenumusic > menumusic.Count - 1)
                        currentmenumusic = 0;
                }
            }
        }


        /// <summary>
        /// Responds to user input, showing menu stuff etc.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            #region Left Stick
            //prevent multiple left input when 1 controller release
            for (int i = 0; i < InputState.MaxInputs; i++)
            {
                // The stick is negated, so pushing it left gives a positive X here. Each axis is
                // zeroed on its own inside the dead zone, so a raw stick of (-0.6, 0.1) becomes
                // (0.6, -0.1) and then (0.6, 0).
                linput[i] = Vector2.Zero;
                linput[i] = -input.CurrentGamePadStates[i].ThumbSticks.Left;

                if (Math.Abs(linput[i].X) <= StickDeadZone)
                    linput[i].X = 0;
                if (Math.Abs(linput[i].Y) <= StickDeadZone)
                    linput[i].Y = 0;

                // Outside the dead zone, a direction latches only if its flag is re-armed. Back
                // inside it, both directions are re-armed. A stick held left therefore sets
                // LeftStickLeft once and cannot set it again until it is released.
                if (linput[i] != Vector2.Zero)
                {
                    if (linput[i].X > 0 && CanLeftStickLeft[i])
                        LeftStickLeft[i] = true;
                    if (linput[i].X < 0 && CanLeftStickRight[i])
                        LeftStickRight[i] = true;
                }
                else
                {
                    CanLeftStickLeft[i] = true;
                    CanLeftStickRight[i] = true;
                }
            }
            #endregion

            // Player 1's mode is handled first and player 2's second, each as an if/else chain, so
            // each player acts on at most one input per call. playerIndex is the out value shared
            // by every CheckInputPress call below.
            PlayerIndex playerIndex;

            // Start menu mode
            if (Player1SelectMode == SelectionMode.ControllerSelect)
            {
                // Pressing the select button on any controller will join
                if (P1SelectAction.CheckInputPress(input, null, out playerIndex))
                {
                    // Make sure it's not the same controller as Player2
                    if (playerIndex != (PlayerIndex)Player2GamePadIndex)
                    {
                        Player1GamePadIndex = (int)playerIndex;
                        Player1SelectMode = SelectionMode.ShipSelect;
                        Player1SelectedBoxNo = 0; // Go to the first box
                    }
                    // Whichever controller pressed select becomes player 1's controller, and the
                    // cursor starts on the first ship box, 0.
                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectConfirm");
                    Player1GamePadIndex = (int)playerIndex;
                    Player1SelectMode = SelectionMode.ShipSelect;
                    Player1SelectedBoxNo = 0; // Go to the first box
                }

                // Going back from the main file select
                else if (P1CancelAction.CheckInputPress(input, null, out playerIndex))
                {
                    // Make sure it's not the same controller as Player2
                    if (playerIndex != (PlayerIndex)Player2GamePadIndex)
                    {
                        // Only bail out if we are back at the very start screen
                        if (Player2SelectMode == SelectionMode.ControllerSelect)
                        {
                            // Leaving the screen stops both music instances immediately and then
                            // goes through LoadingScreen.Load to a new MainMenuScreen. This only
                            // happens while the other player has not joined either.
                            foreach (SoundEffectInstance tempMenuMusic in menumusic)
                                tempMenuMusic.Stop(true);

                            if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("MenuBack");
                            LoadingScreen.Load(ScreenManager, true, null, new MainMenuScreen());
                        }
                    }
                    else // Escape key is on the keyboard so both controllers work.
                    {
                        // Only bail out if we are back at the very start screen
                        if (Player2SelectMode == SelectionMode.ControllerSelect)
                        {
                            foreach (SoundEffectInstance tempMenuMusic in menumusic)
                                tempMenuMusic.Stop(true);

                            if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("MenuBack");
                            LoadingScreen.Load(ScreenManager, true, null, new MainMenuScreen());
                        }
                    }
                }
            }
            else if (Player1SelectMode == SelectionMode.ShipSelect)
            {
                // Next comes from the d-pad or keyboard key on player 1's own controller, or from
                // a latched stick push on that controller. Player1GamePadIndex must be 0 to 3
                // here, which joining ensures because it stores a PlayerIndex value.
                if (P1NextAction.CheckInputPress(input, (PlayerIndex)Player1GamePadIndex, out playerIndex) || LeftStickRight[Player1GamePadIndex])
                {
                    // Using the latch and clearing its re-arm flag means the stick must return to
                    // centre before it can move the cursor again.
                    LeftStickRight[Player1GamePadIndex] = false;
                    CanLeftStickRight[Player1GamePadIndex] = false;

                    // The cursor wraps inside the ship row: 2 + 1 goes back to 0, and below, 0 - 1
                    // goes to 2.
                    Player1SelectedBoxNo += 1;

                    if (Player1SelectedBoxNo > 2)
                        Player1SelectedBoxNo = 0;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectMove");
                }

                else if (P1PrevAction.CheckInputPress(input, (PlayerIndex)Player1GamePadIndex, out playerIndex) || LeftStickLeft[Player1GamePadIndex])
                {
                    LeftStickLeft[Player1GamePadIndex] = false;
                    CanLeftStickLeft[Player1GamePadIndex] = false;

                    Player1SelectedBoxNo -= 1;

                    if (Player1SelectedBoxNo < 0)
                        Player1SelectedBoxNo = 2;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectMove");
                }

                else if(P1SelectAction.CheckInputPress(input, (PlayerIndex)Player1GamePadIndex, out playerIndex))
                {
                    // Stores the highlighted ship (0 to 2) and moves the cursor to the first
                    // equipment box, 3.
                    Player1ShipSelect = Player1SelectedBoxNo;
                    Player1SelectedBoxNo = 3;
                    Player1SelectMode = SelectionMode.EquipmentSelect;
                    
                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectConfirm");
                }

                else if(P1CancelAction.CheckInputPress(input, (PlayerIndex)Player1GamePadIndex, out playerIndex))
                {
                    // Backing out of ship choice clears all three of player 1's displays and the
                    // cursor. The controller index is kept until the player joins again, which
                    // overwrites it.
                    Player1ShipDisplay.SetModel(null);
                    Player1Equipment1Display.SetModel(null);
                    Player1Equipment2Display.SetModel(null);

                    Player1SelectedBoxNo = -1;
                    Player1SelectMode = SelectionMode.ControllerSelect;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("MenuBack");
                }
            }
            else if (Player1SelectMode == SelectionMode.EquipmentSelect)
            {
                if (P1NextAction.CheckInputPress(input, (PlayerIndex)Player1GamePadIndex, out playerIndex) || LeftStickRight[Player1GamePadIndex])
                {
                    LeftStickRight[Player1GamePadIndex] = false;
                    CanLeftStickRight[Player1GamePadIndex] = false;

                    // The equipment cursor wraps inside 3 to 5: 5 + 1 goes to 3, and below, 3 - 1
                    // goes to 5.
                    Player1SelectedBoxNo += 1;

                    if (Player1SelectedBoxNo > 5)
                        Player1SelectedBoxNo = 3;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectMove");
                }

                else if (P1PrevAction.CheckInputPress(input, (PlayerIndex)Player1GamePadIndex, out playerIndex) || LeftStickLeft[Player1GamePadIndex])
                {
                    LeftStickLeft[Player1GamePadIndex] = false;
                    CanLeftStickLeft[Player1GamePadIndex] = false;

                    Player1SelectedBoxNo -= 1;

                    if (Player1SelectedBoxNo < 3)
                        Player1SelectedBoxNo = 5;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectMove");
                }

                else if(P1SelectAction.CheckInputPress(input, (PlayerIndex)Player1GamePadIndex, out playerIndex))
                {
                    // Stores the equipment box number (3 to 5), which Update lowers by 3 before
                    // passing it on. The bar position set here is moved off screen by the next
                    // Update in waiting mode.
                    Player1EquipmentSelect = Player1SelectedBoxNo;
                    Player1SelectedBoxNo = -1;
                    Player1SelectionBarPos = Ship1SelectionBarPos;
                    Player1SelectMode = SelectionMode.WaitingForOtherEquip;
                    
                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectConfirm");
                }

                else if(P1CancelAction.CheckInputPress(input, (PlayerIndex)Player1GamePadIndex, out playerIndex))
                {
                    // Going back clears only the equipment displays and puts the cursor on the
                    // ship chosen earlier, so the ship model stays on screen.
                    Player1Equipment1Display.SetModel(null);
                    Player1Equipment2Display.SetModel(null);
                    Player1SelectedBoxNo = Player1ShipSelect;
                    Player1SelectMode = SelectionMode.ShipSelect;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("MenuBack");
                }
            }
            else if (Player1SelectMode == SelectionMode.WaitingForOtherEquip)
            {
                if (P1CancelAction.CheckInputPress(input, (PlayerIndex)Player1GamePadIndex, out playerIndex))
                {
                    // Cancelling while waiting returns to equipment choice with the cursor on the
                    // confirmed item. Once Update has moved both players to Loading, this branch
                    // no longer matches and cancelling has no effect.
                    Player1SelectedBoxNo = Player1EquipmentSelect;
                    Player1SelectMode = SelectionMode.EquipmentSelect;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("MenuBack");
                }
            }
            // Start menu mode
            if (Player2SelectMode == SelectionMode.ControllerSelect)
            {
                // Pressing the select button on any controller will join
                if (P2SelectAction.CheckInputPress(input, null, out playerIndex))
                {
                    // Make sure it's not the same controller as Player1
                    if (playerIndex != (PlayerIndex)Player1GamePadIndex)
                    {
                        Player2GamePadIndex = (int)playerIndex;
                        Player2SelectMode = SelectionMode.ShipSelect;
                        Player2SelectedBoxNo = 2; // Go to the last box
                    }

                    // Player 2's cursor starts on the last ship box, 2, on the opposite side from
                    // player 1's start at 0.
                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectConfirm");
                    Player2GamePadIndex = (int)playerIndex;
                    Player2SelectMode = SelectionMode.ShipSelect;
                    Player2SelectedBoxNo = 2; // Go to the last box
                }

                // Going back from the main file select
                else if (P2CancelAction.CheckInputPress(input, null, out playerIndex))
                {
                    // Make sure it's not the same controller as Player1
                    if (playerIndex != (PlayerIndex)Player1GamePadIndex)
                    {
                        // Only bail out if we are back at the very start screen
                        if (Player1SelectMode == SelectionMode.ControllerSelect)
                        {
                            foreach (SoundEffectInstance tempMenuMusic in menumusic)
                                tempMenuMusic.Stop(true);

                            if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("MenuBack");
                            LoadingScreen.Load(ScreenManager, true, null, new MainMenuScreen());
                        }
                    }
                    else // Escape key is on the keyboard so both controllers work.
                    {
                        // Only bail out if we are back at the very start screen
                        if (Player1SelectMode == SelectionMode.ControllerSelect)
                        {
                            foreach (SoundEffectInstance tempMenuMusic in menumusic)
                                tempMenuMusic.Stop(true);

                            if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("MenuBack");
                            LoadingScreen.Load(ScreenManager, true, null, new MainMenuScreen());
                        }
                    }
                }
            }
            else if (Player2SelectMode == SelectionMode.ShipSelect)
            {
                // Same handling as player 1, using player 2's controller index for both the input
                // filter and the stick latches.
                if (P2NextAction.CheckInputPress(input, (PlayerIndex)Player2GamePadIndex, out playerIndex) || LeftStickRight[Player2GamePadIndex])
                {
                    LeftStickRight[Player2GamePadIndex] = false;
                    CanLeftStickRight[Player2GamePadIndex] = false;

                    Player2SelectedBoxNo += 1;

                    if (Player2SelectedBoxNo > 2)
                        Player2SelectedBoxNo = 0;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectMove");
                }

                else if (P2PrevAction.CheckInputPress(input, (PlayerIndex)Player2GamePadIndex, out playerIndex) || LeftStickLeft[Player2GamePadIndex])
                {
                    LeftStickLeft[Player2GamePadIndex] = false;
                    CanLeftStickLeft[Player2GamePadIndex] = false;

                    Player2SelectedBoxNo -= 1;

                    if (Player2SelectedBoxNo < 0)
                        Player2SelectedBoxNo = 2;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectMove");
                }

                else if (P2SelectAction.CheckInputPress(input, (PlayerIndex)Player2GamePadIndex, out playerIndex))
                {
                    Player2ShipSelect = Player2SelectedBoxNo;
                    // Player 2 starts equipment choice on the last equipment box, 5.
                    Player2SelectedBoxNo = 5;
                    Player2SelectMode = SelectionMode.EquipmentSelect;
                    
                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectConfirm");
                }

                else if (P2CancelAction.CheckInputPress(input, (PlayerIndex)Player2GamePadIndex, out playerIndex))
                {
                    Player2ShipDisplay.SetModel(null);
                    Player2Equipment1Display.SetModel(null);
                    Player2Equipment2Display.SetModel(null);

                    Player2SelectedBoxNo = -1;
                    Player2SelectMode = SelectionMode.ControllerSelect;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("MenuBack");
                }
            }
            else if (Player2SelectMode == SelectionMode.EquipmentSelect)
            {
                if (P2NextAction.CheckInputPress(input, (PlayerIndex)Player2GamePadIndex, out playerIndex) || LeftStickRight[Player2GamePadIndex])
                {
                    LeftStickRight[Player2GamePadIndex] = false;
                    CanLeftStickRight[Player2GamePadIndex] = false;

                    Player2SelectedBoxNo += 1;

                    if (Player2SelectedBoxNo > 5)
                        Player2SelectedBoxNo = 3;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectMove");
                }

                else if (P2PrevAction.CheckInputPress(input, (PlayerIndex)Player2GamePadIndex, out playerIndex) || LeftStickLeft[Player2GamePadIndex])
                {
                    LeftStickLeft[Player2GamePadIndex] = false;
                    CanLeftStickLeft[Player2GamePadIndex] = false;

                    Player2SelectedBoxNo -= 1;

                    if (Player2SelectedBoxNo < 3)
                        Player2SelectedBoxNo = 5;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectMove");
                }

                else if (P2SelectAction.CheckInputPress(input, (PlayerIndex)Player2GamePadIndex, out playerIndex))
                {
                    Player2EquipmentSelect = Player2SelectedBoxNo;
                    Player2SelectedBoxNo = -1;
                    // Player 2's bar is set to the last equipment slot here, but the next Update
                    // in waiting mode moves it off screen.
                    Player2SelectionBarPos = Equip3SelectionBarPos;
                    Player2SelectMode = SelectionMode.WaitingForOtherEquip;
                    
                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("SelectConfirm");
                }

                else if (P2CancelAction.CheckInputPress(input, (PlayerIndex)Player2GamePadIndex, out playerIndex))
                {
                    Player2Equipment1Display.SetModel(null);
                    Player2Equipment2Display.SetModel(null);
                    // Returns the cursor to the confirmed ship. Only the equipment models are
                    // cleared, so the ship model stays.
                    Player2SelectedBoxNo = Player2ShipSelect;
                    Player2SelectMode = SelectionMode.ShipSelect;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("MenuBack");
                }
            }
            else if (Player2SelectMode == SelectionMode.WaitingForOtherEquip)
            {
                if (P2CancelAction.CheckInputPress(input, (PlayerIndex)Player2GamePadIndex, out playerIndex))
                {
                    Player2SelectedBoxNo = Player2EquipmentSelect;
                    Player2SelectMode = SelectionMode.EquipmentSelect;

                    if (ScreenManager.IsSoundOn) ScreenManager.PlaySound("MenuBack");
                }
            }

            else if (Player1SelectMode == SelectionMode.Loading || Player2SelectMode == SelectionMode.Loading)
            {
                // This branch is reached only when player 2's mode is none of the four above,
                // which means it is Loading. It stops the music and asks Update to start the
                // transition, and it runs again on every call while the modes stay in Loading.
                foreach (SoundEffectInstance tempMenuMusic in menumusic)
                    tempMenuMusic.Stop(true);
                TriggerLoadingTransition = true;
            }

            base.HandleInput(input);
        }


        /// <summary>
        /// Draws the background screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Clear to Black to minimize the slow blue/grey flashing between screens and on startup.
            ScreenManager.GraphicsDevice.Clear(Color.Black);//Has Alpha 255.

            // Set the Renderstates for 2D without using a SpriteBatch.Begin()
            // (We should never have to do this, but with the crappy XNA spritebatch rendering engine
            // that's the only way to make the 3D show properly.)
            ScreenManager.GraphicsDevice.BlendState = BlendState.Opaque;
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            ScreenManager.GraphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;

            // Immediate mode draws each sprite as it is submitted, scaled by the screen manager's
            // SpriteBatchScale matrix. The 2D layer is drawn first, and the 3D pass after it draws
            // over it.
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null, ScreenManager.SpriteBatchScale);

            DrawUI();

            spriteBatch.End();

            // The 3D pass uses the full-screen viewport and the fixed camera set up in
            // LoadContent.
            DrawGameScene(gameTime, GameViewport, GameCamera.View, GameCamera.Projection);

            base.Draw(gameTime);
        }


        /// <summary>
        /// Draws the 2D layer from back to front: background frame, logos, slot boxes, grey bars,
        /// player bars, then text. During the transition, the worker thread also reaches this
        /// through Draw, and that is when the background starts to animate.
        /// </summary>
        private void DrawUI()
        {
            // Advances the background one frame per draw only once the transition has started. The
            // worker draws about every 33 ms, so one cycle of the 121 frames takes roughly four
            // seconds.
            if (backgroundThreadStarted)
            {
                //go through every hyperspace image in the array when transition thread start
                if (currhyperspace <= 119)
                    currhyperspace++;
                else
                    currhyperspace = 0;
            }
            // The background is stretched to the size of the current viewport, whatever the
            // texture's own size.
            spriteBatch.Draw(hyperspaceArray[currhyperspace],
                new Rectangle(0,
                              0,
                              ScreenManager.GraphicsDevice.Viewport.Width,
                              ScreenManager.GraphicsDevice.Viewport.Height),
                              Color.White);

            // Multiplying Color.White by 0.4 scales all four channels, so the logos come out
            // faint.
            spriteBatch.Draw(Player1Logo, new Vector2(360, 140), Color.White*0.4f);
            spriteBatch.Draw(Player2Logo, new Vector2(690, 140), Color.White * 0.4f);
            #region draw ship texture holder
            spriteBatch.Draw(Ship1SelectionBox, Ship1SelectionBoxPos, Color.White);
            spriteBatch.Draw(Ship2SelectionBox, Ship2SelectionBoxPos, Color.White);
            spriteBatch.Draw(Ship3SelectionBox, Ship3SelectionBoxPos, Color.White);
            spriteBatch.Draw(Equipment1SelectionBox, Equip1SelectionBoxPos, Color.White);
            spriteBatch.Draw(Equipment2SelectionBox, Equip2SelectionBoxPos, Color.White);
            spriteBatch.Draw(Equipment3SelectionBox, Equip3SelectionBoxPos, Color.White);
            #endregion

            #region draw bar below title to indicate which type is player 1 at
            spriteBatch.Draw(DefaultSelectionBarGrey, Ship1SelectionBarPos, Color.White);
            spriteBatch.Draw(DefaultSelectionBarGrey, Ship2SelectionBarPos, Color.White);
            spriteBatch.Draw(DefaultSelectionBarGrey, Ship3SelectionBarPos, Color.White);
            spriteBatch.Draw(DefaultSelectionBarGrey, Equip1SelectionBarPos, Color.White);
            spriteBatch.Draw(DefaultSelectionBarGrey, Equip2SelectionBarPos, Color.White);
            spriteBatch.Draw(DefaultSelectionBarGrey, Equip3SelectionBarPos, Color.White);

            // If both players highlight the same slot, one combined bar is drawn instead of two
            // overlapping ones. This also happens when both bars are parked at (-5000, -5000),
            // where nothing is visible.
            if (Player1SelectionBarPos == Player2SelectionBarPos)
            {
                spriteBatch.Draw(MixSelectionBarRedBlue, Player1SelectionBarPos, Color.White);
            }
            else
            {
                spriteBatch.Draw(Player1SelectionBarRed, Player1SelectionBarPos, Color.White);
                spriteBatch.Draw(Player2SelectionBarBlue, Player2SelectionBarPos, Color.White);
            }
            #endregion

            #region draw player state text
            //draw player1 and 2 text
            spriteBatch.DrawString(ScreenManager.Font, Player1NameTxt, Player1NameTxtPos, Color.Orange, 0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
            // Both status lines are drawn at 0.75 scale, the same scale Update used when centring
            // them, so the centring holds.
            spriteBatch.DrawString(ScreenManager.Font, Player2NameTxt, Player2NameTxtPos, Color.LightBlue, 0, Vector2.Zero, 0.75f, SpriteEffects.None, 0);
            #endregion

            #region draw stats for each player
            //draw the details for different ship and equipment for both players
            spriteBatch.DrawString(ScreenManager.Font, Player1Shiptxt, new Vector2(200 - ScreenManager.Font.MeasureString(Player1Shiptxt).X / 2 * 0.9f, 150), Color.Yellow, 0, Vector2.Zero, 0.9f, SpriteEffects.None, 0);
            // Each stats line is centred on x = 200 using its own scale. An empty string measures
            // zero wide and draws nothing.
            spriteBatch.DrawString(ScreenManager.Font, Player1Bullettxt, new Vector2(200 - ScreenManager.Font.MeasureString(Player1Bullettxt).X / 2 * 0.65f, 175), Color.Yellow, 0, Vector2.Zero, 0.65f, SpriteEffects.None, 0);
            spriteBatch.DrawString(ScreenManager.Font, Player1Abilitytxt, new Vector2(200 - ScreenManager.Font.MeasureString(Player1Abilitytxt).X / 2 * 0.65f, 200), Color.Yellow, 0, Vector2.Zero, 0.65f, SpriteEffects.None, 0);
            spriteBatch.DrawString(ScreenManager.Font, Player1Equipmenttxt, new Vector2(200 - ScreenManager.Font.MeasureString(Player1Equipmenttxt).X / 2 * 0.65f, 225), Color.Yellow, 0, Vector2.Zero, 0.65f, SpriteEffects.None, 0);

            // Player 2's stats use the same layout centred on x = 1070.
            spriteBatch.DrawString(ScreenManager.Font, Player2Shiptxt, new Vector2(1070 - ScreenManager.Font.MeasureString(Player2Shiptxt).X / 2 * 0.9f, 150), Color.Yellow, 0, Vector2.Zero, 0.9f, SpriteEffects.None, 0);
            spriteBatch.DrawString(ScreenManager.Font, Player2Bullettxt, new Vector2(1070 - ScreenManager.Font.MeasureString(Player2Bullettxt).X / 2 * 0.65f, 175), Color.Yellow, 0, Vector2.Zero, 0.65f, SpriteEffects.None, 0);
            spriteBatch.DrawString(ScreenManager.Font, Player2Abilitytxt, new Vector2(1070 - ScreenManager.Font.MeasureString(Player2Abilitytxt).X / 2 * 0.65f, 200), Color.Yellow, 0, Vector2.Zero, 0.65f, SpriteEffects.None, 0);
            spriteBatch.DrawString(ScreenManager.Font, Player2Equipmenttxt, new Vector2(1070 - ScreenManager.Font.MeasureString(Player2Equipmenttxt).X / 2 * 0.65f, 225), Color.Yellow, 0, Vector2.Zero, 0.65f, SpriteEffects.None, 0);
            #endregion

            #region draw indicator txt of ship and equipment
            //explore indicator to player
            spriteBatch.DrawString(ScreenManager.Font, ShipIndicatorTxt, new Vector2(150 - ScreenManager.Font.MeasureString(ShipIndicatorTxt).X / 2 * 0.9f, 450), Color.White, 0, Vector2.Zero, 0.9f, SpriteEffects.None, 0);
            // Like the ship label above it, this is centred on x = 150, but at y = 550 beside the
            // equipment row.
            spriteBatch.DrawString(ScreenManager.Font, EquipmentIndicatorTxt, new Vector2(150 - ScreenManager.Font.MeasureString(EquipmentIndicatorTxt).X / 2 * 0.9f, 550), Color.White, 0, Vector2.Zero, 0.9f, SpriteEffects.None, 0);
            #endregion
        }

        //3d rendering
        void DrawGameScene(GameTime gameTime, Viewport viewport, Matrix view, Matrix projection)
        {
            //store away the old viewports
            Viewport oldViewport = ScreenManager.GraphicsDevice.Viewport;

            //Change to the Game's Viewport
            ScreenManager.GraphicsDevice.Viewport = viewport;

            // With the screen's viewport in place, all six displays draw with the shared camera.
            // The viewport saved above is put back afterwards, so drawing after this keeps its own
            // viewport.
            Player1ShipDisplay.Draw(gameTime, view, projection);
            Player1Equipment1Display.Draw(gameTime, view, projection);
            Player1Equipment2Display.Draw(gameTime, view, projection);

            Player2ShipDisplay.Draw(gameTime, view, projection);
            Player2Equipment1Display.Draw(gameTime, view, projection);
            Player2Equipment2Display.Draw(gameTime, view, projection);

            //Revert to the old viewports
            ScreenManager.GraphicsDevice.Viewport = oldViewport;
        }

        //set up viewport and camera
        void SetupViewportandCamera()
        {
            // Builds a viewport covering the current device viewport's width and height with the
            // standard 0 to 1 depth range. It needs the graphics device, which is why LoadContent
            // calls it.
            GameViewport = new Viewport();
            GameViewport.MinDepth = 0;
            GameViewport.MaxDepth = 1;
            GameViewport.X = 0;
            GameViewport.Y = 0;
            GameViewport.Width = ScreenManager.GraphicsDevice.Viewport.Width;
            GameViewport.Height = ScreenManager.GraphicsDevice.Viewport.Height;

            // Puts the camera at y = 7543 while the displays sit at y = 0, with its x between the
            // two players' groups. The angles are written in degrees and converted to radians.
            GameCamera = new BasicCamera(new Vector3(5000, 7543, 2812.5f),
                                             new Vector3(MathHelper.ToRadians(180), MathHelper.ToRadians(-90), 0.0f));
            GameCamera.AspectRatio = GameViewport.AspectRatio;
            // The near plane is at 5000 and the far plane at 100000. The displays are about 7800
            // to 8000 units from the camera, for example about 7780 for player 1's ship, so they
            // fall inside this range.
            GameCamera.NearPlaneDistance = 5000;
            GameCamera.FarPlaneDistance = 100000;
            GameCamera.AspectRatio = GameViewport.AspectRatio;
        }

        //Run separate Thread
        void BackgroundWorkerThread()
        {
            // Runs on the worker thread. It starts from the current timestamp and then redraws
            // about every 33 ms until backgroundThreadExit is signalled. WaitOne(33) returns false
            // on timeout, which keeps the loop running, and true once the event is signalled,
            // which ends it.
            long Time = Stopwatch.GetTimestamp();
            
            while (!backgroundThreadExit.WaitOne(33))//30Hz
            {
                GameTime gameTime = GetGameTime(ref Time);

                //Draw the screen animation
                DrawLoadAnimation(gameTime);
            }
        }

        //Get GameTime from the Run Thread
        GameTime GetGameTime(ref long lastTime)
        {

            // Measures the time since the previous call and stores the new timestamp in lastTime
            // for the next one.
            long t = Stopwatch.GetTimestamp();

            long timestampDelta = t - lastTime;
            lastTime = t;
            // Converts Stopwatch counts to 100 ns TimeSpan ticks. With a frequency of 10,000,000,
            // a delta of 330,000 counts gives 330,000 ticks, which is 33 ms.
            TimeSpan elapsedRealTime = TimeSpan.FromTicks(timestampDelta *
                                                          10000000L /
                                                          Stopwatch.Frequency);
            // The total is the load start time plus only this step's span, and the elapsed value
            // is that same span.
            return new GameTime(loadStartTime.TotalGameTime + elapsedRealTime,
                                            elapsedRealTime);
        }

        //Draw Background Animation on Run Thread
        void DrawLoadAnimation(GameTime gameTime)
        {
            //Ensure it's not disposed
            if ((ScreenManager.GraphicsDevice == null) || ScreenManager.GraphicsDevice.IsDisposed)
            {
                return;
            }

            // Draw followed by Present puts a finished frame on screen from the worker thread
            // while the game thread is busy adding the next screen. Any exception here is caught
            // and dropped, so the worker loop keeps running.
            try
            {
                //Draw the screen
                Draw(gameTime);
                ScreenManager.GraphicsDevice.Present();
            }
            catch
            {
                // Just eat any exceptions hit while drawing the Thread Animation, pretending it didn't happen.
            }
        }

        //Transition, Hyperspace
        void StartHyperspaceTransitionLoad(GameScreen game, GameTime gameTime)
        {

            #region Transition Thread
            //Start the update and rendering Thread
            backgroundThread = new Thread(new ThreadStart(BackgroundWorkerThread));
            // A manual-reset event stays signalled once Set, so every later WaitOne in the worker
            // returns true and the loop ends.
            backgroundThreadExit = new ManualResetEvent(false);
            if (backgroundThread != null)
            {
                // loadStartTime is set before Start because the worker's first GetGameTime call
                // reads it. backgroundThreadStarted makes DrawUI begin animating the background.
                loadStartTime = gameTime;
                backgroundThread.Start();
                backgroundThreadStarted = true;
            }

            //Remove all previous Screens.
            ScreenManager.RemoveScreen(this);

            // While this call runs on the game thread, the worker keeps drawing this screen, even
            // though this screen has already been removed from the manager.
            ScreenManager.AddScreen(game, ControllingPlayer);


            //Firstly, signal and wait for the thread to exit
            if (backgroundThread != null)
            {
                // The event is set first and Join follows, so the worker finishes its current
                // frame and exits before the game thread continues, and no further draws come from
                // it.
                backgroundThreadExit.Set();
                backgroundThread.Join();
            }

            //Secondly, force a Update and draw since otherwise the screen draw/update functions wont be called and it will just
            //display the same 'LOADING...' screen.
            ScreenManager.Game.ResetElapsedTime(); //This token gets passed through so that the next frame is normal
            #endregion
        }
        #endregion

    }
}
