/*
 * Manages the game's screens as one drawable component and holds resources they share: the sprite
 * batch, the font, named sound effects, two effect fields, sound and music switches and a sprite
 * scale matrix. Screens are kept in a list whose last entry is the top. Update walks them from top
 * to bottom, gives input only to the first screen that is transitioning on or active, and tells
 * every screen under a non-popup that it is covered. Draw goes from bottom to top, skipping hidden
 * screens, so later screens are drawn over earlier ones.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Crisis
{
    public class ScreenManager : DrawableGameComponent
    {
        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }

        public bool TraceEnabled
        {
            get { return traceEnabled; }
            set { traceEnabled = value; }
        }

        public SpriteFont Font
        {
            get { return font; }
        }

        public Matrix SpriteBatchScale
        {
            get { return spriteBatchScale; }
        }

        /// <summary>
        /// screens is the master list in draw order; screensToUpdate is a copy made at each Update
        /// and consumed from its end.
        /// </summary>
        List<GameScreen> screens = new List<GameScreen>();
        List<GameScreen> screensToUpdate = new List<GameScreen>();

        InputState input = new InputState();

        /// <summary>
        /// Set at the end of Initialize; until then AddScreen and RemoveScreen skip loading and
        /// unloading, leaving loading to LoadContent.
        /// </summary>
        bool isInitialized;

        SpriteBatch spriteBatch;

        bool traceEnabled;

        //fonts
        SpriteFont font;

        // One white pixel, stretched over the back buffer to fade it.
        Texture2D blankTexture;

        //SoundEffects
        public Dictionary<string, SoundEffect> SoundEffects = new Dictionary<string, SoundEffect>();

        /// <summary>
        /// Shared effect fields; MainMenuScreen passes HighLightEffect to its ship object.
        /// </summary>
        public Effect HighLightEffect;

        public Effect BasicEffect;

        /// <summary>
        /// Switches read by screens: MainMenuScreen checks IsSoundOn before playing clicks and
        /// IsMusicOn before advancing its music timer.
        /// </summary>
        public bool IsSoundOn = true;
        public bool IsMusicOn = true;

        Matrix spriteBatchScale;

        /// <summary>
        /// Resolution the 2D layout is designed for; zero until set by the constructor or from the
        /// viewport in Initialize.
        /// </summary>
        float targetwidth;
        float targetheight;

        /// <summary>
        /// The target size is used only when both values are given; otherwise it stays zero and
        /// Initialize uses the viewport size.
        /// </summary>
        public ScreenManager(Game game, int? TargetWidth = null, int? TargetHeight = null)
            : base(game)
        {
            if (TargetWidth != null && TargetHeight != null)
            {
                targetwidth = (float)TargetWidth;
                targetheight = (float)TargetHeight;
            }
        }

        public override void Initialize()
        {
            // For a DrawableGameComponent, base.Initialize calls LoadContent, so screens added
            // before this point get their content loaded there.
            base.Initialize();

            if (targetwidth == 0 || targetheight == 0)
            {
                targetwidth = GraphicsDevice.Viewport.Width;
                targetheight = GraphicsDevice.Viewport.Height;
            }

            // Maps target coordinates to the back buffer: a 1920x1080 viewport with a 1280x720
            // target gives 1.5 on both axes; with no target the scale is 1.
            spriteBatchScale = Matrix.CreateScale(GraphicsDevice.Viewport.Width / targetwidth, GraphicsDevice.Viewport.Height / targetheight, 1.0f);

            isInitialized = true;
        }

        protected override void LoadContent()
        {
            ContentManager content = Game.Content;

            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = content.Load<SpriteFont>("Base/MainFont");

            blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            blankTexture.SetData(new[] { Color.White });

            // Sounds are stored under the names screens look up; Dictionary.Add throws if a name
            // is already present.
            SoundEffects.Add("MainMenuMusica", content.Load<SoundEffect>("Music/menu1"));
            SoundEffects.Add("MainMenuMusicb", content.Load<SoundEffect>("Music/menu2"));

            SoundEffects.Add("GameMusic1", content.Load<SoundEffect>("Music/L1"));
            SoundEffects.Add("GameMusic2", content.Load<SoundEffect>("Music/L2"));
            SoundEffects.Add("GameMusic3", content.Load<SoundEffect>("Music/L3"));
            SoundEffects.Add("GameMusic4", content.Load<SoundEffect>("Music/L4"));
            SoundEffects.Add("GameMusic5", content.Load<SoundEffect>("Music/L5"));


           

            SoundEffects.Add("MenuClick", content.Load<SoundEffect>("Music/MenuClick"));
            SoundEffects.Add("MenuBack", content.Load<SoundEffect>("Music/MenuBack"));

            SoundEffects.Add("SelectMove", content.Load<SoundEffect>("Sound/selecting"));
            SoundEffects.Add("SelectConfirm", content.Load<SoundEffect>("Sound/selection confirm"));

            SoundEffects.Add("PlayerShoot", content.Load<SoundEffect>("Sound/laser"));
            SoundEffects.Add("EquipmentShoot", content.Load<SoundEffect>("Sound/blast"));
            SoundEffects.Add("MobShoot", content.Load<SoundEffect>("Sound/cannon"));

            SoundEffects.Add("BossSound", content.Load<SoundEffect>("Music/BossScream"));



            // Screens added before initialization are loaded here.
            foreach (GameScreen screen in screens)
            {
                screen.LoadContent();
            }
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
            {
                screen.UnloadContent();
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Read the keyboard and gamepad.
            input.Update();

            // Make a copy of the master screen list, to avoid confusion if
            // the process of updating one screen adds or removes others.
            screensToUpdate.Clear();

            foreach (GameScreen screen in screens)
            {
                screensToUpdate.Add(screen);
            }

            // While the game window is inactive, no screen receives input.
            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            // Loop as long as there are screens waiting to be updated.
            while (screensToUpdate.Count > 0)
            {
                // Pop the topmost screen off the waiting list.
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];

                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                // Update the screen.
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                // Only screens transitioning on or active take input or cover those below; screens
                // in other states are still updated but do neither.
                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    // If this is the first active screen we came across,
                    // give it a chance to handle input.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);

                        // Only the first such screen from the top gets input in a frame.
                        otherScreenHasFocus = true;
                    }

                    // If this is an active non-popup, inform any subsequent
                    // screens that they are covered by it.
                    if (!screen.IsPopup)
                    {
                        coveredByOtherScreen = true;
                    }
                }
            }

            // Print debug trace?
            if (traceEnabled)
            {
                TraceScreens();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (GameScreen screen in screens)
            {
                // Hidden screens are skipped; the rest draw in list order, so the last-added
                // screen ends up on top.
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.Draw(gameTime);
            }
        }

        void TraceScreens()
        {
            // Collects each screen's type name in list order.
            List<string> screenNames = new List<string>();

            foreach (GameScreen screen in screens)
            {
                screenNames.Add(screen.GetType().Name);
            }
        }

        /// <summary>
        /// Sets the screen's manager and controlling player before loading, so its LoadContent can
        /// reach ScreenManager; after initialization content loads at once, before the screen joins
        /// the list.
        /// </summary>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            if (isInitialized)
            {
                screen.LoadContent();
            }

            screens.Add(screen);
        }

        public void RemoveScreen(GameScreen screen)
        {
            if (isInitialized)
            {
                screen.UnloadContent();
            }

            screens.Remove(screen);
            // Removing it from the pending copy as well keeps a screen removed during Update from
            // being updated later in the same pass.
            screensToUpdate.Remove(screen);
        }

        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        public void FadeBackBufferToBlack(float alpha)
        {
            // Covers the whole viewport with black at the given opacity: 0 leaves the frame
            // unchanged, 1 makes it fully black. It uses its own Begin, without the sprite scale.
            Viewport viewport = GraphicsDevice.Viewport;

            spriteBatch.Begin();
            spriteBatch.Draw(blankTexture, new Rectangle(0, 0, viewport.Width, viewport.Height), Color.Black * alpha);
            spriteBatch.End();
        }

        /// <summary>
        /// Plays a one-shot sound by name; the name must be one added in LoadContent, since
        /// TryGetValue leaves se null otherwise.
        /// </summary>
        public void PlaySound(string name)
        {
            SoundEffect se;
            SoundEffects.TryGetValue(name, out se);
            se.Play();
        }
    }
}
