/*
 * Runs the main menu: five menu entries sit over a 3D backdrop in which a randomly chosen player
 * ship flies past a large sphere model along one of four fixed straight paths, while the camera
 * turns to follow it. LoadContent must run before Update or Draw, since it builds the camera, the
 * sphere, the ship object and the music instances they use. Each Update advances the current
 * flight, gives the ship a new model when a flight starts, and cycles two menu tracks on a timer.
 * Selecting an entry stops the music, plays a click and loads the next screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Crisis
{
    class MainMenuScreen : MenuScreen
    {
        ContentManager content;
        /// <summary>
        /// Candidate backdrop models; LoadContent adds only one, so its random pick always takes
        /// index 0.
        /// </summary>
        List<Model> MainMenuSphereModelList;
        SpriteBatch spriteBatch;

        //Camera for gamescene
        BasicCamera GameCamera;
        Viewport GameViewport;

        Texture2D Galaxis;

        //MenuObjects
        GameObject MainMenuSphere;
        GameObject ShipDisplayObject;

        /// <summary>
        /// The six ship models loaded in LoadContent; SelectNewDisplayObject picks the one a flight
        /// shows.
        /// </summary>
        List<Model> PlayerShipsModel;

        /// <summary>
        /// Which of the four flights is playing; Update moves it one, two, three, four and back to
        /// one.
        /// </summary>
        SpaceScene currentspacescene;

        /// <summary>
        /// True when the next Update should give the ship a new model before moving it; set when a
        /// flight ends.
        /// </summary>
        bool isnewscene;

        /// <summary>
        /// Ends of the current straight flight, reassigned every Update from the current scene.
        /// </summary>
        Vector3 StartPos, EndPos;
        /// <summary>
        /// TravelDuration is the seconds one flight takes (8 in every scene); CurrentDuration is
        /// the seconds elapsed in it, reset to 0 when the flight ends.
        /// </summary>
        float TravelDuration, CurrentDuration;

        /// <summary>
        /// One instance per menu track, played in list order; every handler that leaves the menu
        /// stops all of them.
        /// </summary>
        List<SoundEffectInstance> menumusic;
        int currentmenumusic;

        /// <summary>
        /// menumusicduration is the length of every track's turn; menumusictimer counts the current
        /// turn down and starts at zero, so the first Update with music on starts a track at once.
        /// </summary>
        TimeSpan menumusicduration, menumusictimer;

        /// <summary>
        /// Builds the entries in display order and wires each to its handler; the empty string
        /// passed to the base is the menu title. Transition times of zero make the screen appear
        /// and leave without a fade.
        /// </summary>
        public MainMenuScreen()
            : base("")
        {
            MainMenuSphereModelList = new List<Model>();
            PlayerShipsModel = new List<Model>();
            menumusic = new List<SoundEffectInstance>();
            menumusictimer = TimeSpan.Zero;

            MenuEntry playGameMenuEntry = new MenuEntry("Start Game(Easy)");
            MenuEntry playGame2MenuEntry = new MenuEntry("Start Game(Hard)");
            MenuEntry optionsMenuEntry = new MenuEntry("Options");
            MenuEntry creditsMenuEntry = new MenuEntry("Credits");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");


            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            playGame2MenuEntry.Selected += PlayGame2MenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;
            creditsMenuEntry.Selected += CreditsMenuEntrySelected;
            // Exit is bound to the base class's cancel handler rather than to a handler of its
            // own.
            exitMenuEntry.Selected += OnCancel;

            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(playGame2MenuEntry);
            MenuEntries.Add(optionsMenuEntry);
            MenuEntries.Add(creditsMenuEntry);
            MenuEntries.Add(exitMenuEntry);

            // The first flight starts with scene one and a fresh ship model.
            currentspacescene = SpaceScene.one;
            isnewscene = true;

            TransitionOnTime = TimeSpan.Zero;
            TransitionOffTime = TimeSpan.Zero;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // Created on first load only; it reads from the Content folder through the game's
            // services.
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }

            spriteBatch = ScreenManager.SpriteBatch;

            SetupViewportandCamera();

            Galaxis = content.Load<Texture2D>("Menu/Galaxis");

            MainMenuSphereModelList.Add(content.Load<Model>("Menu/MenuSphere"));


            Random r = new Random();
            // Next's upper bound is exclusive, so with the single model loaded above this is
            // always 0.
            int sphereIndex = r.Next(0, MainMenuSphereModelList.Count);


            // The backdrop sits at the same point passed to the camera in SetupViewportandCamera,
            // turned 90 degrees about Y and scaled 100 times.
            MainMenuSphere = new GameObject(new Vector3(5000, 0, 2812.5f), new Vector3(0, MathHelper.ToRadians(90), 0), new Vector3(100, 100, 100), MainMenuSphereModelList[sphereIndex], null, ShaderUse.Basic);

            PlayerShipsModel.Add(content.Load<Model>("Game/player/Ship1_Red"));
            PlayerShipsModel.Add(content.Load<Model>("Game/player/Ship2_Red"));
            PlayerShipsModel.Add(content.Load<Model>("Game/player/Ship3_Red"));
            PlayerShipsModel.Add(content.Load<Model>("Game/player/Ship1_Blue"));
            PlayerShipsModel.Add(content.Load<Model>("Game/player/Ship2_Blue"));
            PlayerShipsModel.Add(content.Load<Model>("Game/player/Ship3_Blue"));

            // Created with no model and the highlight effect; SelectNewDisplayObject fills in the
            // model, so it must come after both the ship list and this object exist.
            ShipDisplayObject = new GameObject(new Vector3(5000, 0, 2812.5f), new Vector3(0, MathHelper.ToRadians(-90), 0), new Vector3(15, 15, 15), null, ScreenManager.HighLightEffect, ShaderUse.HighLight);

            SelectNewDisplayObject();

            // Both tracks come from ScreenManager.SoundEffects, filled in its LoadContent. se
            // holds the second track when its duration is read, so every track's turn lasts as
            // long as the second one.
            SoundEffect se;
            ScreenManager.SoundEffects.TryGetValue("MainMenuMusica", out se);
            menumusic.Add(se.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("MainMenuMusicb", out se);
            menumusic.Add(se.CreateInstance());
            menumusicduration = se.Duration;
        }

        /// <summary>
        /// Runs one step of the current flight, then updates both objects, points the camera at the
        /// ship and advances the music timer. The four scene branches differ only in their
        /// endpoints and in scene four wrapping back to scene one.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Scene one flies along X from x = -20000 to x = 20000. After 2 seconds,
            // CurrentDuration / TravelDuration is 0.25, so Lerp gives (-10000, 0, 10000).
            if (currentspacescene == SpaceScene.one)
            {
                StartPos = new Vector3(-20000, 0, 10000);
                EndPos = new Vector3(20000, 0, 10000);

                if (isnewscene)
                {
                    SelectNewDisplayObject();
                    isnewscene = false;
                }

                // The ship faces along its path; here the normalized difference of the endpoints
                // is (1, 0, 0).
                ShipDisplayObject.SetDirection(Vector3.Normalize(EndPos - StartPos));

                TravelDuration = 8;

                // While time remains the ship is placed by linear interpolation; once 8 seconds
                // have passed the clock resets and the next scene starts on the following Update
                // with a new ship.
                if (CurrentDuration < TravelDuration)
                {
                    CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    ShipDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                }
                else
                {
                    isnewscene = true;
                    CurrentDuration = 0;
                    // Incrementing the enum moves to the next scene value.
                    currentspacescene++;
                }
            }
            else if (currentspacescene == SpaceScene.two)
            {
                // Scene two climbs straight along Y.
                StartPos = new Vector3(10000, -20000, -10000);
                EndPos = new Vector3(10000, 20000, -10000);

                if (isnewscene)
                {
                    SelectNewDisplayObject();
                    isnewscene = false;
                }

                ShipDisplayObject.SetDirection(Vector3.Normalize(EndPos - StartPos));

                TravelDuration = 8;

                if (CurrentDuration < TravelDuration)
                {
                    CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    ShipDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                }
                else
                {
                    isnewscene = true;
                    CurrentDuration = 0;
                    currentspacescene++;
                }
            }
            else if (currentspacescene == SpaceScene.three)
            {
                // Scene three crosses diagonally; its direction normalizes (-40000, 40000, 0) to
                // about (-0.707, 0.707, 0).
                StartPos = new Vector3(20000, -20000, -10000);
                EndPos = new Vector3(-20000, 20000, -10000);

                if (isnewscene)
                {
                    SelectNewDisplayObject();
                    isnewscene = false;
                }

                ShipDisplayObject.SetDirection(Vector3.Normalize(EndPos - StartPos));

                TravelDuration = 8;

                if (CurrentDuration < TravelDuration)
                {
                    CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    ShipDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                }
                else
                {
                    isnewscene = true;
                    CurrentDuration = 0;
                    currentspacescene++;
                }
            }
            else if (currentspacescene == SpaceScene.four)
            {
                // Scene four climbs along Y at x = 0 and, when done, returns to scene one so the
                // four flights repeat.
                StartPos = new Vector3(0, -20000, 10000);
                EndPos = new Vector3(0, 20000, 10000);

                if (isnewscene)
                {
                    SelectNewDisplayObject();
                    isnewscene = false;
                }

                ShipDisplayObject.SetDirection(Vector3.Normalize(EndPos - StartPos));

                TravelDuration = 8;

                if (CurrentDuration < TravelDuration)
                {
                    CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    ShipDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                }
                else
                {
                    isnewscene = true;
                    CurrentDuration = 0;
                    currentspacescene = SpaceScene.one;
                }
            }

            ShipDisplayObject.Update(gameTime);
            MainMenuSphere.Update(gameTime);

            // Aiming the camera at the ship's new position each frame keeps it in view along the
            // path.
            GameCamera.Lookat(ShipDisplayObject.Position);
            GameCamera.Update(gameTime);

            // With music off the timer does not count down, so it resumes from the same point when
            // music is switched back on.
            if (ScreenManager.IsMusicOn)
            {
                menumusictimer -= gameTime.ElapsedGameTime;

                if (menumusictimer <= TimeSpan.Zero)
                {
                    // When the turn runs out, the instance about to play is stopped at once and
                    // restarted from its beginning; the index then moves on and wraps to 0 after
                    // the last track, so the tracks alternate first, second, first.
                    menumusic[currentmenumusic].Stop(true);
                    menumusic[currentmenumusic].Play();
                    menumusictimer = menumusicduration;

                    currentmenumusic++;
                    if (currentmenumusic > menumusic.Count - 1)
                    {
                        currentmenumusic = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the 3D objects into the given viewport and restores the device's previous viewport
        /// afterwards, so later drawing is unaffected.
        /// </summary>
        void DrawGameScene(GameTime gameTime, Viewport viewport, Matrix view, Matrix projection)
        {
            Viewport oldViewport = ScreenManager.GraphicsDevice.Viewport;
            ScreenManager.GraphicsDevice.Viewport = viewport;

            MainMenuSphere.Draw(gameTime, view, projection);
            ShipDisplayObject.Draw(gameTime, view, projection);

            ScreenManager.GraphicsDevice.Viewport = oldViewport;
        }

        void DrawUI()
        {
            // The position is in target-resolution coordinates; the SpriteBatchScale used in Draw
            // stretches it to the real back buffer.
            spriteBatch.Draw(Galaxis, new Vector2(295, 0), Color.White);
        }

        public override void Draw(GameTime gameTime)
        {
            // SpriteBatch leaves its own blend, depth and sampler states on the device, so they
            // are reset before the 3D scene; without depth testing the ship and sphere would
            // overlap in draw order.
            ScreenManager.GraphicsDevice.Clear(Color.Black);

            ScreenManager.GraphicsDevice.BlendState = BlendState.Opaque;
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            ScreenManager.GraphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;

            DrawGameScene(gameTime, GameViewport, GameCamera.View, GameCamera.Projection);

            // Begun after the 3D scene and with the screen manager's scale matrix, so the image
            // lies over the scene at the scaled position.
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null, ScreenManager.SpriteBatchScale);
            DrawUI();
            spriteBatch.End();

            // The base class draws last, so its output lands on top of the scene and the image.
            base.Draw(gameTime);
        }

        void SetupViewportandCamera()
        {
            // The viewport spans the whole current back buffer.
            GameViewport = new Viewport
            {
                MinDepth = 0,
                MaxDepth = 1,
                X = 0,
                Y = 0,
                Width = ScreenManager.GraphicsDevice.Viewport.Width,
                Height = ScreenManager.GraphicsDevice.Viewport.Height
            };

            // Anything nearer than 5000 or farther than 100000 units from the camera is clipped;
            // the aspect ratio matches the viewport so the scene is not stretched.
            GameCamera = new BasicCamera(new Vector3(5000, 6800, 2812.5f), new Vector3(5000, 0, 2812.5f), Vector3.Backward, 0);
            GameCamera.NearPlaneDistance = 5000;
            GameCamera.FarPlaneDistance = 100000;
            GameCamera.AspectRatio = GameViewport.AspectRatio;
        }

        void SelectNewDisplayObject()
        {
            // A new Random is made on each call; the exclusive upper bound keeps the index in 0..5
            // for six models, and the same ship can be picked twice in a row.
            Random r = new Random();
            int shipIndex = r.Next(0, PlayerShipsModel.Count);
            ShipDisplayObject.SetModel(PlayerShipsModel[shipIndex]);
        }

        /// <summary>
        /// Easy start: stops every menu track at once, plays the click if sound is on, then loads
        /// SelectionScreen with 1; the hard entry passes 2 instead.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            foreach (SoundEffectInstance sei in menumusic)
            {
                sei.Stop(true);
            }

            if (ScreenManager.IsSoundOn)
            {
                SoundEffect se;
                ScreenManager.SoundEffects.TryGetValue("MenuClick", out se);
                se.Play();
            }

            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new SelectionScreen(1));
        }

        void PlayGame2MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            foreach (SoundEffectInstance sei in menumusic)
            {
                sei.Stop(true);
            }

            if (ScreenManager.IsSoundOn)
            {
                SoundEffect se;
                ScreenManager.SoundEffects.TryGetValue("MenuClick", out se);
                se.Play();
            }

            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new SelectionScreen(2));
        }

        /// <summary>
        /// Options and Credits follow the same steps as the start entries, loading a different
        /// screen.
        /// </summary>
        void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            foreach (SoundEffectInstance sei in menumusic)
            {
                sei.Stop(true);
            }

            if (ScreenManager.IsSoundOn)
            {
                SoundEffect se;
                ScreenManager.SoundEffects.TryGetValue("MenuClick", out se);
                se.Play();
            }

            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new OptionsScreen());
        }

        void CreditsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            foreach (SoundEffectInstance sei in menumusic)
            {
                sei.Stop(true);
            }

            if (ScreenManager.IsSoundOn)
            {
                SoundEffect se;
                ScreenManager.SoundEffects.TryGetValue("MenuClick", out se);
                se.Play();
            }

            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new CreditsScreen());
        }

        /// <summary>
        /// Cancelling the main menu exits the game instead of backing out to another screen.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ScreenManager.Game.Exit();
        }

        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }
    }
}
