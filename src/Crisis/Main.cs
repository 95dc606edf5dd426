using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Crisis
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Main : Game
    {
        private GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public Main()
        {
            Content.RootDirectory = "Content";
            graphics = new GraphicsDeviceManager(this);
            // ScreenManager is given these preferred sizes directly, not the size the device ends
            // up with, so both stay in step only through these two values.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // Create the screen manager component.
            screenManager = new ScreenManager(this, graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight);
            // Activate the first screens.
            Components.Add(screenManager);
            // A null controlling player lets the main menu accept input from any pad.
            screenManager.AddScreen(new MainMenuScreen(), null);
        }
    }
}
