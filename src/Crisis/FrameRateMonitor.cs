using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Crisis
{
    /// <summary>
    /// Counts frames drawn over at least updateInterval seconds and publishes the rate both on
    /// screen and as the window title.
    /// </summary>
    public class FrameRateMonitor : DrawableGameComponent
    {
        // the time in seconds between FPS updates
        float updateInterval = 1;

        // This is the time since the last FPS update. 
        float timeSinceLastUpdate = 0;
        /// <summary>
        /// Incremented in Draw, not Update, so it counts rendered frames; with variable time steps
        /// Update and Draw run once each per frame.
        /// </summary>
        float frameCounter = 0;
        double fps;
        double time;
        string details = "";
        SpriteBatch spriteBatch;
        SpriteFont font;
        public String Details { get { return details; }}
        public double Fps { get { return fps; } }
        GraphicsDeviceManager graphics;
        public FrameRateMonitor(Game game)
            : this(game, false)
        {
        }
        public FrameRateMonitor(Game game, bool dontWait)
            : base(game)
        {
            // Turning off vsync lets the measured rate exceed the display refresh rate; without
            // dontWait the rate is capped by vsync.
            if (dontWait)
            {
                graphics = (GraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager));
                graphics.SynchronizeWithVerticalRetrace = false;
             }
            // A fixed time step would make the game run Update at a set rate regardless of
            // drawing, which the frame count should not be tied to.
            game.IsFixedTimeStep = false;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(this.Game.GraphicsDevice);
            font = Game.Content.Load<SpriteFont>("Base/MainFont");
            base.LoadContent();
        }
        public override void Initialize()
        {
              
            base.Initialize();
        }
        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            timeSinceLastUpdate += elapsed;
            if(timeSinceLastUpdate > updateInterval)
            {
                // For example 61 frames over 1.02 seconds gives 59.8 after rounding to two
                // decimals.
                fps = Math.Round(frameCounter / timeSinceLastUpdate,2);
                time = Math.Round(gameTime.TotalGameTime.TotalSeconds,2);
                details = "#Debug#\nFPS:"+fps;
            // reset the counter and the interval remainder:
                frameCounter = 0;
                // Subtracting instead of zeroing keeps the overshoot so intervals do not drift;
                // frames counted during that overshoot are still dropped.
                timeSinceLastUpdate -= updateInterval;
            }
            // Set every frame, so the title is empty until the first interval has passed. The NUL
            // ends the string for SDL, whose SetTitle throws on a title of no bytes.
            Game.Window.Title  = details + "\0";
            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            frameCounter++;
            Vector2 posText = new Vector2(0, 640);
            spriteBatch.Begin();
            spriteBatch.DrawString(font, details, posText, Color.White);
            spriteBatch.End();
            base.Draw(gameTime);
        }


    }
}
