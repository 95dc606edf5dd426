using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace Crisis
{
    /// <summary>
    /// Helper class represents a game over message box in a modal dialog
    /// </summary>
    class GameOverPopup : GameScreen
    {
        #region Fields
        
        string message;
        Texture2D backgroundTexture;
        Rectangle backgroundRectangle;

        InputAction menuSelect;
        InputAction menuCancel;

        #endregion
        #region EventHandler

        
        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        #endregion
        int playerwin;
        #region Constructors

        /// <summary>
        /// Usage text is always included through this constructor. Only this constructor sets up
        /// the input actions, so the three-argument constructor alone leaves them null and
        /// HandleInput would throw.
        /// </summary>
        public GameOverPopup(string message, int inplayerwin)
            : this(message, true, inplayerwin)
        {
            menuSelect = new InputAction(
                new Buttons[] { Buttons.A, Buttons.Start },
                new Keys[] { Keys.Space, Keys.Enter },
                true);
            menuCancel = new InputAction(
                new Buttons[] { Buttons.B },
                new Keys[] { Keys.Escape, Keys.Enter }, 
                true);
        }
        /// <summary>
        /// Constructor optionally includes the usage text prompt.
        /// </summary>
        public GameOverPopup(string message, bool includeUsageText, int inplayerwin)
        {
            if (includeUsageText)
            {
                // The message is stored but Draw never shows it. Only the fixed title and the
                // winner line are drawn.
                this.message = message + "\n" + "Press O Exit to Menu";
            }
            else
            {
                this.message = message;
            }

            // As a popup, the screens below it keep drawing, which the fade in Draw relies on.
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);

            playerwin = inplayerwin;

        }
        #endregion
        #region Initialization

        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            backgroundTexture = content.Load<Texture2D>(@"ExitBox/ExitBoxTex");

            backgroundRectangle = new Rectangle(0, 0, backgroundTexture.Width, backgroundTexture.Height);

        }
        #endregion
        #region Handle Input

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // We pass in our ControllingPlayer, which may either be null (to accept input from any player)
            // or a specific index. If we pass a null controlling player, the InputState helper returns to us
            // which player actually provided the input. We pass that through to our Accepted
            // event, so it can tell which player triggered it.
            if (menuSelect.CheckInputPress(input, ControllingPlayer, out playerIndex))
            {
                if (Accepted != null)
                {
                    Accepted(this, new PlayerIndexEventArgs( playerIndex));
                }
            }
            else if (menuCancel.CheckInputPress(input, ControllingPlayer, out playerIndex))
            {
            }
        }
        #endregion
        #region Draw
        /// <summary>
        /// Draws the message box.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2f / 3);

            // Center the message text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);
            Vector2 textPosition = (viewportSize - textSize) / 2;

            Color color = Color.White * TransitionAlpha;

            // The scale matrix lets the fixed 1280x720 layout below fit other resolutions.
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null, ScreenManager.SpriteBatchScale);
            spriteBatch.Draw(backgroundTexture, backgroundRectangle, Color.White);
            

            float textscale = 1.25f;
            // Centred on (640, 360) in the scaled space. The title sits one scaled line above the
            // winner line.
            spriteBatch.DrawString(font, "Game Over",
                                   new Vector2(640f - font.MeasureString("Game Over").X / 2f * textscale,
                                               360 - font.LineSpacing / 2 * textscale - (font.LineSpacing * textscale)), Color.White, 0,
                                   Vector2.Zero, textscale, SpriteEffects.None, 0);

            textscale = 1.25f;

            string wintext = "";

            // 1 and 2 name the winning player and 3 means no one won. Any other value draws an
            // empty line.
            if (playerwin == 1)
            {
                wintext = "Player 1 is Victorious";


            }
            else if (playerwin == 2)
            {
                wintext = "Player 2 is Victorious";


            }
            else if (playerwin == 3)
            {
                wintext = "No one is Victorious";
      

            }
            spriteBatch.DrawString(font, wintext,
                                    new Vector2(640f - font.MeasureString(wintext).X / 2f * textscale,
                                                360 - font.LineSpacing / 2 * textscale), Color.White, 0,
                                    Vector2.Zero, textscale, SpriteEffects.None, 0);

            

            spriteBatch.End();

        }
        #endregion


    }
}
