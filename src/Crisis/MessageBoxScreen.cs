/*
 * Shows a modal text box over the current screen and reports the player's answer through two
 * events. The constructor builds the message and input actions, LoadContent loads the box
 * background, and HandleInput fires Accepted or Cancelled before closing the screen. Draw dims
 * what lies below and centres the padded text box, with both fading in step with the screen
 * transition.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Crisis
{
    /// <summary>
    /// A popup message box screen, used to display "are you sure?"
    /// confirmation messages.
    /// </summary>
    class MessageBoxScreen : GameScreen
    {
        #region Fields

        string message;
        Texture2D gradientTexture;

        InputAction menuSelect;
        InputAction menuCancel;

        #endregion

        #region Events

        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;
   
        #endregion

        #region Initialization


        /// <summary>
        /// The two-argument constructor runs first and sets up the select and cancel inputs for
        /// both overloads.
        /// </summary>
        public MessageBoxScreen(string message)
            : this(message, true)
        {
        }

        public MessageBoxScreen(string message, bool includeUsageText)
        {
            // Select listens to A, Start, Space and Enter; cancel listens to B, Back, Escape and
            // Backspace.
            menuSelect = new InputAction(new Buttons[] { Buttons.A, Buttons.Start }, new Keys[] { Keys.Space, Keys.Enter }, true);
            menuCancel = new InputAction(new Buttons[] { Buttons.B, Buttons.Back }, new Keys[] { Keys.Escape, Keys.Back }, true);

            // The usage lines are appended after the caller's text, so they grow the measured size
            // and the box drawn around it.
            if (includeUsageText)
                this.message = message + "\nO Button Exit Game\nB Button Return to Menu";
            else
                this.message = message;

            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;

            gradientTexture = content.Load<Texture2D>("ExitBox/ExitBoxTex");
        }

        #endregion

        #region Handle Input
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // Select is checked first, so if both a select and a cancel input are pressed in the
            // same update, only Accepted fires. The handler runs before ExitScreen, so it can
            // still act on the current screen stack.
            if(menuSelect.CheckInputPress(input, ControllingPlayer, out playerIndex))
            {
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));
                
                ExitScreen();
            }
            else if (menuCancel.CheckInputPress(input, ControllingPlayer, out playerIndex))
            {
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
        }

        #endregion

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Darkens the screens below to at most two thirds of the transition alpha, so they
            // stay partly visible behind the box.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);          
            Vector2 textPosition = (viewportSize - textSize) / 2;
            
            // Pads the text by 32 pixels left and right and 16 above and below. For a 1280x720
            // viewport and a 400x100 message, the text starts at (440, 310) and the box is (408,
            // 294, 464, 132).
            Rectangle gradientbox = new Rectangle((int)textPosition.X - 32, (int)textPosition.Y - 16, (int)textSize.X + 64, (int)textSize.Y + 32);

            // Multiplying by TransitionAlpha fades the box and text together during the 0.2-second
            // transitions.
            Color color = Color.White * TransitionAlpha;

            spriteBatch.Begin();
            spriteBatch.Draw(gradientTexture, gradientbox, color);
            spriteBatch.DrawString(font, message, textPosition, color);
            spriteBatch.End();
        }
        #endregion
    }
}
