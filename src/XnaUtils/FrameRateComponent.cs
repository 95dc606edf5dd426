/*
 * Applies vertical-sync and timing settings when it is constructed, then measures frames per
 * second. Each Update counts a frame and adds the elapsed seconds. Once more than a second has
 * built up, it divides the count by that time, prints a text line and restarts the count.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;



namespace XnaUtils
{
    public sealed class FrameRateComponent : GameComponent
    {
        public FrameRateComponent(Game game) : this(game, true, false, game.TargetElapsedTime) { }
        public FrameRateComponent(Game game, bool syncWithVerticalRetrace, bool isFixedTimeStep, TimeSpan targetElapsedTime) : base(game) 
        {
            // A GraphicsDeviceManager must already be registered under this service type, or the
            // cast or the next line fails.
            GraphicsDeviceManager manager = (GraphicsDeviceManager)this.Game.Services.GetService(typeof(IGraphicsDeviceManager));
            manager.SynchronizeWithVerticalRetrace = syncWithVerticalRetrace;
            this.Game.IsFixedTimeStep = isFixedTimeStep;
            this.Game.TargetElapsedTime = targetElapsedTime; 
        }

        public sealed override void Initialize() { base.Initialize(); }

        private float fps;
        private float timeSinceLastUpdate;
        private float frameCounter;
        private float updateInterval = 1.0f;
        private string result = "";
        
        public sealed override void Update(GameTime gameTime)
        {
            float t = (float)gameTime.ElapsedGameTime.TotalSeconds;
            
            this.frameCounter++;            
            this.timeSinceLastUpdate += t;
            if (this.timeSinceLastUpdate > this.updateInterval)
            {
                // For example, 61 updates over 1.02 seconds give about 59.8. The rate counts calls
                // to Update, not draws.
                this.fps = this.frameCounter / timeSinceLastUpdate;
                this.result = "FPS:" + this.fps.ToString() + " - GT: " + gameTime.ElapsedGameTime.TotalSeconds.ToString();
                this.frameCounter = 0;
                // Subtracting the interval instead of zeroing it keeps the overshoot in the next
                // window.
                this.timeSinceLastUpdate -= this.updateInterval;
                Console.WriteLine(this.result);
            }
        } 

        /// <summary>
        /// Details stays empty and Fps stays zero until the first interval has passed.
        /// </summary>
        public string Details { get { return this.result; } }
        public float Fps { get { return this.fps;} }
    }

}
