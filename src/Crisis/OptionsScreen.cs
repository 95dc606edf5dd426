/*
 * Runs the options menu, whose entries toggle sound and music or return to the main menu, over a
 * 3D backdrop. LoadContent loads a sphere and sixteen equipment models, builds the entries from
 * the current ScreenManager settings and prepares two menu music tracks. Each Update flies one
 * equipment model along a fixed line, holds it near the middle for a pause, and then moves through
 * four scenes that each pick a new random model. The same Update also rotates the music between
 * the tracks on a countdown. Toggles write straight back to ScreenManager, and leaving through
 * Back or cancel stops the music and loads the main menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Crisis
{
    class OptionsScreen:MenuScreen
    {
        #region content loading
        ContentManager content;
        List<Model> MainMenuSphereModelList = new List<Model>();
        #endregion

        #region Graphics Viewport and cameras
        Viewport GameViewport;
        BasicCamera GameCamera;
        #endregion

        #region MiscObjects
        GameObject MainMenuSphere;
        GameObject EquipmentDisplayObject;
        List<Model> PlayerEquipmentsModel = new List<Model>();
        #endregion

        #region Display Object Path
        SpaceScene currentspacescene;
        /// <summary>
        /// False at first, so the first pass uses the model picked in LoadContent; it is set true
        /// whenever a pass ends so the next scene picks again.
        /// </summary>
        Boolean isnewscene;
        Vector3 StartPos;
        Vector3 EndPos;
        float TravelDuration;
        /// <summary>
        /// Seconds spent on the current pass; divided by TravelDuration it gives the fraction of
        /// the way from StartPos to EndPos.
        /// </summary>
        float CurrentDuration;
        #endregion

        /// <summary>
        /// Index of the track to play next when menumusictimer runs out.
        /// </summary>
        int currentmenumusic;
        List<SoundEffectInstance> menumusic = new List<SoundEffectInstance>();
        /// <summary>
        /// Starts at zero so the first Update with music on plays a track at once.
        /// </summary>
        TimeSpan menumusictimer = TimeSpan.Zero;
        TimeSpan menumusicduration;

        MenuEntry sound;
        MenuEntry music;
        MenuEntry back;

        /// <summary>
        /// Local copies of the ScreenManager flags, read in LoadContent and flipped by the toggle
        /// handlers to decide each entry's label.
        /// </summary>
        Boolean havesound;
        Boolean havemusic;

        /// <summary>
        /// How long the display object holds near the middle of a pass.
        /// </summary>
        TimeSpan shipstop = TimeSpan.FromSeconds(3);
          
        public OptionsScreen()
            : base("Options")
        {
            currentspacescene = SpaceScene.one;
           
        }

        public override void LoadContent()
        {
             base.LoadContent();
            // Created only once, so a repeated LoadContent reuses the same content manager.
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }
            SetupViewportandCamera();
            MainMenuSphereModelList.Add(content.Load<Model>("Menu/MenuSphere"));
            Random rng = new Random();
            // Next excludes its upper bound, so the index always falls inside the list.
            int index = rng.Next(0, MainMenuSphereModelList.Count);

            MainMenuSphere = new GameObject(new Vector3(5000f, 0, 2812.5f), new Vector3(0, MathHelper.ToRadians(90), 0), new Vector3(100, 100, 100), MainMenuSphereModelList[index],
                ScreenManager.HighLightEffect, ShaderUse.HighLight);

            PlayerEquipmentsModel.Add(content.Load<Model>("Game/player/Equip1LauncherRed"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/player/Equip2LauncherRed"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/player/Equip3LauncherRed"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/player/Equip1LauncherBlue"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/player/Equip2LauncherBlue"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/player/Equip3LauncherBlue"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/drone/ShieldOrangeRed"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/drone/ShieldYellowRed"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/drone/ShieldWhiteRed"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/drone/ShieldOrangeBlue"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/drone/ShieldYellowBlue"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/drone/ShieldWhiteBlue"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/tower/Turret_Red"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/tower/Turret_Blue"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/drone/RedPlayerPod"));
            PlayerEquipmentsModel.Add(content.Load<Model>("Game/drone/BluePlayerPod"));

            // Created with no model; SelectNewDisplayObject assigns one right after.
            EquipmentDisplayObject = new GameObject(new Vector3(5000f, 0, 2812.5f), new Vector3(0, MathHelper.ToRadians(-90), 0),
                new Vector3(15, 15, 15), null, ScreenManager.HighLightEffect, ShaderUse.HighLight);
            SelectNewDisplayObject();

            // Entry labels come from these flags so the menu opens showing the current settings.
            havesound = ScreenManager.IsSoundOn;
            havemusic = ScreenManager.IsMusicOn;

            if (havesound)
            {
                sound = new MenuEntry("Sound:On");
            }
            else
            {
                sound = new MenuEntry("Sound:Off");
            }

            if (havemusic)
            {
                music = new MenuEntry("Music:On");
            }
            else
            {
                music = new MenuEntry("Music:Off");
            }

            back = new MenuEntry("Back");

            sound.Selected += soundentryselected;
            music.Selected += musicentryselected;
            back.Selected += exitentryselected;

            MenuEntries.Add(sound);
            MenuEntries.Add(music);
            MenuEntries.Add(back);

            // Both tracks must be registered under these keys before this screen loads, because
            // each fetched effect is used directly.
            SoundEffect snd;
            ScreenManager.SoundEffects.TryGetValue("MainMenuMusica", out snd);
            menumusic.Add(snd.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("MainMenuMusicb", out snd);
            menumusic.Add(snd.CreateInstance());
            // snd now holds the second track, so its length sets the timing of the switch between
            // both tracks.
            menumusicduration = snd.Duration;
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            #region each scene
            // The path is rebuilt every frame, running along X from -20000 to 20000 at Z 10000, so
            // the direction set here is +X and the midpoint is the point the camera looks at.
            StartPos = new Vector3(-20000, 0, 10000);
            EndPos = new Vector3(20000, 0, 10000);
            EquipmentDisplayObject.SetDirection(Vector3.Normalize(EndPos - StartPos));
            TravelDuration = 10f; //how fast player goes through the segment
                       
            if (currentspacescene == SpaceScene.one)
            {
                if (isnewscene)
                {
                    SelectNewDisplayObject();
                    isnewscene = false;
                }
                // Every scene moves the object the same way: at 2.5 seconds the fraction is 0.25
                // and the object sits at X -10000.
                if (CurrentDuration < TravelDuration)
                {
                    if (shipstop > TimeSpan.FromSeconds(0))
                    {
                        CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        // Past half the duration, the time just added is taken back while shipstop
                        // counts down, so the object stays at about X 0 for three seconds and a
                        // full pass takes about 13 seconds.
                        if (CurrentDuration > TravelDuration / 2)
                        { shipstop -= gameTime.ElapsedGameTime;
                        CurrentDuration -= (float)gameTime.ElapsedGameTime.TotalSeconds;}
                        EquipmentDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                    }
                    else
                    {
                        // Once shipstop is used up, the object moves straight through the midpoint
                        // without stopping.
                        CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        EquipmentDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                    }
                }
                else
                {
                    isnewscene = true;
                    CurrentDuration = 0;
                    // Ending scene one restores the three-second pause for the pass that follows.
                    shipstop = TimeSpan.FromSeconds(3);
                    // Adding one relies on the enum declaring one, two, three and four in that
                    // order; scene four sets one directly to close the cycle.
                    currentspacescene += 1;
                }
            }
            else if (currentspacescene == SpaceScene.two)
            {            
                if (isnewscene)
                {
                    SelectNewDisplayObject();
                    isnewscene = false;
                }
                if (CurrentDuration < TravelDuration)
                {
                    if (shipstop > TimeSpan.FromSeconds(0))
                    {
                        CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (CurrentDuration > TravelDuration / 2)
                        {
                            shipstop -= gameTime.ElapsedGameTime;
                            CurrentDuration -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                        }
                        EquipmentDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                    }
                    else
                    {
                        CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        EquipmentDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                    }
                }
                else
                {
                    isnewscene = true;
                    CurrentDuration = 0; currentspacescene += 1;
                }
            }
            else if (currentspacescene == SpaceScene.three)
            {
                
                if (isnewscene)
                {
                    SelectNewDisplayObject();
                    isnewscene = false;
                }
                if (CurrentDuration < TravelDuration)
                {
                    if (shipstop > TimeSpan.FromSeconds(0))
                    {
                        CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (CurrentDuration > TravelDuration / 2)
                        {
                            shipstop -= gameTime.ElapsedGameTime;
                            CurrentDuration -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                        }
                        EquipmentDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                    }
                    else
                    {
                        CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        EquipmentDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                    }
                }
                else
                {
                    isnewscene = true;
                    CurrentDuration = 0; currentspacescene += 1;
                }
            }
            else if (currentspacescene == SpaceScene.four)
            {
               
                if (isnewscene)
                {
                    SelectNewDisplayObject();
                    isnewscene = false;
                }
                if (CurrentDuration < TravelDuration)
                {
                    if (shipstop > TimeSpan.FromSeconds(0))
                    {
                        CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (CurrentDuration > TravelDuration / 2)
                        {
                            shipstop -= gameTime.ElapsedGameTime;
                            CurrentDuration -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                        }
                        EquipmentDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                    }
                    else
                    {
                        CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        EquipmentDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                    }
                }
                else
                {
                    isnewscene = true;
                    CurrentDuration = 0; currentspacescene = SpaceScene.one;
                }
            }
            #endregion

            EquipmentDisplayObject.Update(gameTime);
            MainMenuSphere.Update(gameTime);

            // The camera is aimed at the middle of the flight path every frame before its own
            // update.
            GameCamera.Lookat(new Vector3(0, 0, 10000));
            GameCamera.LocalTranslate(new Vector3(15f, 0, 0));
            GameCamera.Update(gameTime);

            if (ScreenManager.IsMusicOn)
            {
                // The countdown runs only while music is on, so turning music off freezes it.
                menumusictimer -= gameTime.ElapsedGameTime;
                if (menumusictimer <= TimeSpan.Zero)
                {
                    // Stopping at once before Play restarts the chosen track from its beginning.
                    menumusic[currentmenumusic].Stop(true);
                    menumusic[currentmenumusic].Play();
                    // Tracks alternate a, b, a, b, and each gets the full length of the second
                    // track before the next one starts.
                    menumusictimer = menumusicduration;
                    currentmenumusic++;
                    if (currentmenumusic > menumusic.Count - 1)
                    {
                        currentmenumusic = 0;
                    }
                }
            }
        }


        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // Cancel behaves like the Back entry: it stops all music, plays the back sound if
            // sound is on, then loads the main menu.
            if (menuCancel.CheckInputPress(input, null, out playerIndex))
            {
                foreach (var item in menumusic)
                {
                    item.Stop(true);
                }
                if (ScreenManager.IsSoundOn)
                {
                    SoundEffect snd;
                    ScreenManager.SoundEffects.TryGetValue("MenuBack", out snd);
                    snd.Play();
                }
                LoadingScreen.Load(ScreenManager, true, null, new MainMenuScreen());
            }
            base.HandleInput(input);
        }

        //if you want to put a secondary camera, instead of hardcoding a new viewport 
        //you can do something like this

        private void DrawGameScene(GameTime gameTime, Viewport viewport, Matrix view, Matrix projection)
        {
            // The previous viewport is put back afterwards so whatever draws next sees the device
            // as it was.
            Viewport oldviewport = ScreenManager.GraphicsDevice.Viewport;
            ScreenManager.GraphicsDevice.Viewport = viewport;
            MainMenuSphere.Draw(gameTime, view, projection);
            EquipmentDisplayObject.Draw(gameTime, view, projection);
            ScreenManager.GraphicsDevice.Viewport = oldviewport;
        }

        public override void Draw(GameTime gameTime)
        {
            // These states are set for the 3D models each frame, so states left behind by other
            // drawing do not carry over.
            ScreenManager.GraphicsDevice.Clear(Color.Black);
            ScreenManager.GraphicsDevice.BlendState = BlendState.Opaque;
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            ScreenManager.GraphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;

            DrawGameScene(gameTime, GameViewport, GameCamera.View, GameCamera.Projection);

            // Drawn after the scene so the menu entries appear over it.
            base.Draw(gameTime);

           
        }

        private void SetupViewportandCamera()
        {
            // Covers the whole back buffer, taking its size from the device's current viewport.
            GameViewport = new Viewport
            {
                MinDepth = 0f,
                MaxDepth = 1f,
                X = 0,
                Y = 0,
                Width = ScreenManager.GraphicsDevice.Viewport.Width,
                Height = ScreenManager.GraphicsDevice.Viewport.Height
            };
            // The camera sits 6800 units straight above the sphere and looks down at it;
            // Vector3.Backward is passed as up because an up vector along the line of sight would
            // not give a valid view.
            GameCamera = new BasicCamera(new Vector3(5000, 6800, 2812.5f), new Vector3(5000f, 0, 2812.5f), Vector3.Backward, 0);
            // With the near plane at 5000 and the far plane at 100000, the sphere 6800 units away
            // lies inside the view volume.
            GameCamera.NearPlaneDistance = 5000;
            GameCamera.FarPlaneDistance = 100000;
            GameCamera.AspectRatio = GameViewport.AspectRatio;
        }

        private void SelectNewDisplayObject()
        {
            Random rng = new Random();
            // Each call makes a fresh random pick, so the same model can come up twice in a row.
            int index = rng.Next(0, PlayerEquipmentsModel.Count);
            EquipmentDisplayObject.SetModel(PlayerEquipmentsModel[index]);
        }

        void soundentryselected(object sender, PlayerIndexEventArgs e)
        {
            // Flips both the local flag and ScreenManager.IsSoundOn, and relabels the entry to
            // match.
            if (havesound == true)
            {
                havesound = false;
                ScreenManager.IsSoundOn = false;
                sound.Text = "Sound:Off";
            }
            else
            {
                havesound = true;
                ScreenManager.IsSoundOn = true;
                sound.Text = "Sound:On";
            }
        }

        void musicentryselected(object sender, PlayerIndexEventArgs e)
        {

            if (havemusic == true)
            {
                // Turning music off stops both tracks immediately; Update then skips the music
                // countdown while IsMusicOn is false.
                foreach (var item in menumusic)
                {
                    item.Stop(true);
                }
                havemusic = false;
                ScreenManager.IsMusicOn = false;
                music.Text = "Music:Off";
            }
            else
            {
                // Zeroing the timer makes the next Update start a track at once.
                menumusictimer = TimeSpan.Zero;
                havemusic = true;
                ScreenManager.IsMusicOn = true;
                music.Text = "Music:On";
            }
            
        }

        void exitentryselected(object sender, PlayerIndexEventArgs e)
        {
            // Follows the same steps as cancel in HandleInput.
            foreach (var item in menumusic)
            {
                item.Stop(true);
            }
            if (ScreenManager.IsSoundOn)
            {
                SoundEffect snd;
                ScreenManager.SoundEffects.TryGetValue("MenuBack", out snd);
                snd.Play();
            }
            LoadingScreen.Load(ScreenManager, true, null, new MainMenuScreen());
        }
    }
}
