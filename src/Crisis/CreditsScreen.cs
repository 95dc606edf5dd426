/*
 * Runs a credits screen that draws a centred credits image over a 3D backdrop of a large sphere
 * and an enemy model flying past it. LoadContent must run before Update or Draw, since it builds
 * the viewport, camera, both display objects, the enemy model list and the music instances they
 * use. Update moves the enemy through a repeating cycle of four straight flights, swaps its model
 * at each change of flight, keeps the camera aimed at it and rotates the music tracks. Both the
 * cancel input and the lone menu entry stop the music and load the main menu.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
#endregion

namespace Crisis
{
    class CreditsScreen : MenuScreen
    {
        ContentManager content;
        SpriteBatch spriteBatch;

        Viewport GameViewport;
        BasicCamera GameCamera;

        GameObject MainMenuSphere;
        GameObject MobDisplayObject;

        List<Model> MainMenuSphereModelList = new List<Model>();
        List<Model> MobsModel = new List<Model>();

        /// <summary>
        /// Selects which of the four flight paths Update runs. isnewscene is raised when a path
        /// ends, so the next path begins by choosing a fresh model; it starts false, so the first
        /// path keeps the model chosen in LoadContent.
        /// </summary>
        SpaceScene currentspacescene;
        bool isnewscene;

        /// <summary>
        /// Endpoints of the current flight, reassigned on every Update by the active scene branch.
        /// </summary>
        Vector3 StartPos;
        Vector3 EndPos;
        float TravelDuration;
        /// <summary>
        /// Seconds spent on the current path; it is reset to 0 once it reaches TravelDuration.
        /// </summary>
        float CurrentDuration;

        /// <summary>
        /// Tracks played in turn. menumusictimer counts down to the next switch and starts at zero,
        /// so the first Update starts a track at once.
        /// </summary>
        List<SoundEffectInstance> menumusic = new List<SoundEffectInstance>();
        int currentmenumusic;
        TimeSpan menumusictimer = TimeSpan.Zero;
        TimeSpan menumusicduration;

        Texture2D credits;
        public CreditsScreen()
            : base("")
        {
            // The only entry has no text; selecting it leaves the screen through
            // exitEntrySelected.
            MenuEntry exit = new MenuEntry("");
            exit.Selected += exitEntrySelected;
            MenuEntries.Add(exit);
            currentspacescene = SpaceScene.one;
        }

        public override void LoadContent()
        {
            base.LoadContent();
            // The ContentManager is created only on the first load; a later call reuses it.
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }
            spriteBatch = ScreenManager.SpriteBatch;

            SetupViewportandCamera();

            MainMenuSphereModelList.Add(content.Load<Model>("Menu/MenuSphere"));

            Random rand = new Random();
            // Next's upper bound is exclusive, so with the single sphere model added above num is
            // 0.
            int num = rand.Next(0, MainMenuSphereModelList.Count);

            credits = content.Load<Texture2D>("Credits/TitleCredit");

            //init main menu sphere
            MainMenuSphere = new GameObject(new Vector3(5000, 0, 2812.5f), new Vector3(0, MathHelper.ToRadians(90), 0), new Vector3(100,100,100), MainMenuSphereModelList[num], ScreenManager.HighLightEffect, ShaderUse.HighLight);

            MobsModel.Add(content.Load<Model>("Game/mob/Enemy 1"));
            MobsModel.Add(content.Load<Model>("Game/mob/Enemy 2"));
            MobsModel.Add(content.Load<Model>("Game/mob/Enemy 3"));
            MobsModel.Add(content.Load<Model>("Game/mob/Enemy 4")); 
            // Built with a null model and scaled 15 against the sphere's 100 at the same centre;
            // SelectNewDisplayObject below gives it an enemy model before any Update or Draw
            // touches it.
            MobDisplayObject = new GameObject(new Vector3(5000, 0, 2812.5f), new Vector3(0, MathHelper.ToRadians(-90), 0), new Vector3(15,15,15) ,null, ScreenManager.HighLightEffect, ShaderUse.HighLight);

            SelectNewDisplayObject();

            //init soundeffect
            SoundEffect temp;
            ScreenManager.SoundEffects.TryGetValue("MainMenuMusica",out temp);
            menumusic.Add(temp.CreateInstance());
            ScreenManager.SoundEffects.TryGetValue("MainMenuMusicb",out temp);
            menumusic.Add(temp.CreateInstance());
            // The switch interval comes from the second track and is used for every track in the
            // rotation.
            menumusicduration = temp.Duration;
        }


        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen); 
            if (currentspacescene == SpaceScene.one)
            {
                StartPos = new Vector3(-20000, 0, 10000);
                EndPos = new Vector3(20000, 0, 10000);
                // Runs on the first frame of this path after the previous one ended, swapping in a
                // random enemy model.
                if (isnewscene)
                {   
                    SelectNewDisplayObject();
                    isnewscene = false;
                }

                MobDisplayObject.SetDirection(Vector3.Normalize(EndPos - StartPos));

                TravelDuration = 8f;

                // Position is a linear blend by the elapsed fraction of 8 seconds; e.g. in scene
                // one after 4 s the amount is 0.5 and the enemy sits at (0, 0, 10000).
                if (CurrentDuration < TravelDuration)
                {
                    CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    MobDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                }
                else
                {
                    //start moving to next pos
                    isnewscene = true;
                    // The frame that finishes a path does not move the enemy; the counter resets
                    // and the next scene takes over on the following Update.
                    CurrentDuration = 0;
                    currentspacescene = SpaceScene.two;
                }
            }
            else if (currentspacescene == SpaceScene.two)
            {
                // Scene two flies straight along Y, from -20000 to 20000, at X 10000 and Z -10000.
                StartPos = new Vector3(10000, -20000, -10000);
                EndPos = new Vector3(10000, 20000, -10000);
                if (isnewscene)
                {
                    SelectNewDisplayObject();
                    isnewscene = false;
                }
                MobDisplayObject.SetDirection(Vector3.Normalize(EndPos - StartPos));
                TravelDuration = 8f;

                if (CurrentDuration < TravelDuration)
                {
                    CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    MobDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                }
                else
                {
                    //start moving to next pos
                    isnewscene = true;
                    CurrentDuration = 0;
                    currentspacescene = SpaceScene.three;

                }
            }
            else if (currentspacescene == SpaceScene.three)
            {
                // Scene three crosses diagonally, X falling from 20000 to -20000 while Y rises
                // from -20000 to 20000.
                StartPos = new Vector3(20000, -20000, -10000);
                EndPos = new Vector3(-20000, 20000, -10000);
                if (isnewscene)
                {
                    SelectNewDisplayObject();
                    isnewscene = false;
                }
                MobDisplayObject.SetDirection(Vector3.Normalize(EndPos - StartPos));
                TravelDuration = 8f;

                if (CurrentDuration < TravelDuration)
                {
                    CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    MobDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                }
                else
                {
                    //start moving to next pos
                    isnewscene = true;
                    CurrentDuration = 0;
                    currentspacescene = SpaceScene.four;
                }
            }
            else if (currentspacescene == SpaceScene.four)
            {
                // Scene four flies along Y at X 0 and Z 10000.
                StartPos = new Vector3(0, -20000, 10000);
                EndPos = new Vector3(0, 20000, 10000);
                if (isnewscene)
                {
                    SelectNewDisplayObject();
                    isnewscene = false;
                }
                MobDisplayObject.SetDirection(Vector3.Normalize(EndPos - StartPos));
                TravelDuration = 8f;

                if (CurrentDuration < TravelDuration)
                {
                    CurrentDuration += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    MobDisplayObject.Position = Vector3.Lerp(StartPos, EndPos, CurrentDuration / TravelDuration);
                }
                else
                {
                    //start moving to next pos
                    isnewscene = true;
                    CurrentDuration = 0;
                    // Scene four leads back to scene one, so the flights repeat for as long as the
                    // screen is open.
                    currentspacescene = SpaceScene.one;
                }
            }

            
            MobDisplayObject.Update(gameTime);
            MainMenuSphere.Update(gameTime);
            // The camera's position is not changed here; only its target follows the enemy each
            // frame.
            GameCamera.Lookat(MobDisplayObject.Position);
            GameCamera.Update(gameTime);

            //loop the menumusic
            menumusictimer -= gameTime.ElapsedGameTime;
            if (menumusictimer <= TimeSpan.Zero)
            {
                // Stop(true) halts the instance immediately, so Play starts it again from the
                // beginning.
                menumusic[currentmenumusic].Stop(true);
                menumusic[currentmenumusic].Play();
                menumusictimer = menumusicduration;
                // The index then advances and wraps past the last track; with two tracks it runs
                // 0, 1, 0, 1.
                currentmenumusic += 1;
                if (currentmenumusic > menumusic.Count - 1)
                {
                    currentmenumusic = 0;
                }
            }
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // A null controlling index lets any player's cancel press leave the screen, and the
            // main menu is then loaded with no controlling player.
            if (menuCancel.CheckInputPress(input, null, out playerIndex))
            {
                foreach (var me in menumusic)
                {
                    me.Stop(true);
                }
                if (ScreenManager.IsSoundOn)
                {
                    SoundEffect temp;
                    ScreenManager.SoundEffects.TryGetValue("MenuBack", out temp);
                    temp.Play();
                }
                LoadingScreen.Load(ScreenManager, true, null, new MainMenuScreen());
            }

            base.HandleInput(input);
        }

        void DrawGameScene(GameTime gameTime,Viewport viewport,Matrix view,Matrix projection)
        {
            // The previous viewport is restored after drawing, so later drawing in this frame uses
            // the device's earlier viewport.
            Viewport oldViewport = ScreenManager.GraphicsDevice.Viewport;
            ScreenManager.GraphicsDevice.Viewport = viewport;

            MainMenuSphere.Draw(gameTime, view, projection);
            MobDisplayObject.Draw(gameTime,view,projection);

            ScreenManager.GraphicsDevice.Viewport = oldViewport;
        }

        public override void Draw(GameTime gameTime)
        {
            // SpriteBatch drawing changes the device's blend, depth and sampler state, so these
            // are reset before the 3D models are drawn with depth testing.
            ScreenManager.GraphicsDevice.Clear(Color.Black);
            ScreenManager.GraphicsDevice.BlendState = BlendState.Opaque;
            ScreenManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            ScreenManager.GraphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;

            DrawGameScene(gameTime, GameViewport, GameCamera.View, GameCamera.Projection);

            // SpriteBatchScale is passed as the transform matrix, so DrawUI works in the unscaled
            // coordinates that the matrix maps to the screen.
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null, ScreenManager.SpriteBatchScale);
            DrawUI();
            spriteBatch.End();

            base.Draw(gameTime);
        }

        void DrawUI()
        {
            // Centres the image on (640, 360); e.g. a 400 by 200 texture is drawn at (440, 260).
            // Integer division drops half a pixel for odd sizes.
            spriteBatch.Draw(credits, new Vector2(640 - credits.Width / 2, 360 - credits.Height / 2), Color.White);
        }

        void SetupViewportandCamera()
        {
            // Covers the whole viewport as it stands when content loads; its aspect ratio feeds
            // the camera's projection.
            GameViewport = new Viewport()
            {
                MinDepth = 0,
                MaxDepth = 1,
                X = 0,
                Y = 0,
                Width = ScreenManager.GraphicsDevice.Viewport.Width,
                Height = ScreenManager.GraphicsDevice.Viewport.Height
            };

            // Placed 6800 units along Y from the point that the sphere and the enemy's start are
            // centred on; the near plane at 5000 and far plane at 100000 bound the depth range
            // drawn.
            GameCamera = new BasicCamera(new Vector3(5000, 6800, 2812.5f), new Vector3(5000, 0, 2812.5f), Vector3.Backward, 0);
            GameCamera.NearPlaneDistance = 5000;
            GameCamera.FarPlaneDistance = 100000;
            GameCamera.AspectRatio = GameViewport.AspectRatio;
        }

        void SelectNewDisplayObject()
        {
            //select new model
            Random rand = new Random();
            // A new Random is made on each call; num falls in 0 to 3 for the four enemy models.
            int num = rand.Next(0, MobsModel.Count);

            MobDisplayObject.SetModel(MobsModel[num]);
        }

        void exitEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            foreach (var me in menumusic)
            {
                me.Stop(true);
            }
            if (ScreenManager.IsSoundOn)
            {
                SoundEffect temp;
                ScreenManager.SoundEffects.TryGetValue("MenuBack", out temp);
                temp.Play();
            }
            // Hands the selecting player's index on to the main menu, whereas the cancel path in
            // HandleInput passes null.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new MainMenuScreen());
        }

    }
}
