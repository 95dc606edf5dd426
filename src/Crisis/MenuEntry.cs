#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Crisis
{
    class MenuEntry
    {
        #region Fields

        protected SpriteFont font;

        protected string text;
        protected Vector2 position;
        /// <summary>
        /// 0 when fully deselected, 1 when fully selected; drives the pulse amplitude.
        /// </summary>
        protected float selectionFade;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the text of this menu entry.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Gets or sets the position at which to draw this menu entry.
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        #endregion

        #region Events


        /// <summary>
        /// Event raised when the menu entry is selected.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Selected;


        /// <summary>
        /// Event raised when the menu entry is increased.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Increase;


        /// <summary>
        /// Event raised when the menu entry is decreased.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Decrease;

        /// <summary>
        /// Method for raising the Selected event.
        /// </summary>
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }


        /// <summary>
        /// Method for raising the Increase event.
        /// </summary>
        protected internal virtual void OnIncreaseEntry(PlayerIndex playerIndex)
        {
            if (Increase != null)
                Increase(this, new PlayerIndexEventArgs(playerIndex));
        }


        /// <summary>
        /// Method for raising the Decrease event.
        /// </summary>
        protected internal virtual void OnDecreaseEntry(PlayerIndex playerIndex)
        {
            if (Decrease != null)
                Decrease(this, new PlayerIndexEventArgs(playerIndex));
        }

        #endregion


        /// <summary>
        /// Multiplies the drawn size, the height and the width; the coloured Draw overload ignores
        /// it.
        /// </summary>
        public float basescale = 1;
        /// <summary>
        /// Constructs a new menu entry with the specified text.
        /// </summary>
        public MenuEntry(string text)
        {
            this.text = text;
        }
        public MenuEntry(string text, SpriteFont font)
        {
            this.text = text;
            this.font = font;
        }

        #region Update and Draw

        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        public virtual void Update(MenuScreen screen, bool isSelected,
                                                      GameTime gameTime)
        {
            // When the menu selection changes, entries gradually fade between
            // their selected and deselected appearance, rather than instantly
            // popping to the new state.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            // At 4 per second the fade takes a quarter second either way and stays clamped to 0–1.
            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
        }


        /// <summary>
        /// Draws the menu entry. This can be overridden to customize the appearance.
        /// </summary>
        public virtual void Draw(MenuScreen screen, bool isSelected,
                                 GameTime gameTime)
        {
            // Draw the selected entry in yellow, other entries in white.
            Color color = isSelected
                                ? Color.Yellow
                                : Color.White;

            // Pulsate the size of the select object being highlighted
            double time = gameTime.TotalGameTime.TotalSeconds;
            // Sine plus one keeps pulsate in 0–2, so at full selection the scale swings between
            // basescale and basescale + 0.1.
            float pulsate = (float)Math.Sin(time * 6) + 1;
            float scale = basescale + pulsate * 0.05f * selectionFade;

            // Modify the alpha to fade text out during transitions
            color *= screen.TransitionAlpha;

            // Captura o device
            ScreenManager screenManager = screen.ScreenManager;

            // Captura o desenhador de strings
            SpriteBatch batch = screenManager.SpriteBatch;

            // Entries built without a font fall back to the screen manager's font and keep it from
            // then on.
            if(font == null)
            {
                font = screenManager.Font; 
            }
            // Desenha a string usando as configurações default
            Vector2 origin = new Vector2(0, font.LineSpacing / 2);

            batch.DrawString(font, text, position, color, 0,
                                   origin, scale, SpriteEffects.None, 0);
        }


        public virtual void Draw(MenuScreen screen, bool isSelected,
                                 GameTime gameTime,Color Selectcol, Color UnSelectcol)
        {
            // Draw the selected entry in the selection colour, other entries in the unselected colour.
            Color color = isSelected
                                ? Selectcol
                                : UnSelectcol;

            // Pulsate the size of the select object being highlighted
            double time = gameTime.TotalGameTime.TotalSeconds;
            float pulsate = (float)Math.Sin(time * 6) + 1;
            // Uses a fixed base of 1 instead of basescale, so this overload does not honour
            // basescale.
            float scale = 1 + pulsate * 0.05f * selectionFade;

            // Modify the alpha to fade text out during transitions
            color *= screen.TransitionAlpha;

            // Captura o device
            ScreenManager screenManager = screen.ScreenManager;

            // Captura o desenhador de strings
            SpriteBatch batch = screenManager.SpriteBatch;

            if (font == null)
            {
                font = screenManager.Font;
            }
            // Desenha a string usando as configurações default
            Vector2 origin = new Vector2(0, font.LineSpacing / 2);

            batch.DrawString(font, text, position, color, 0,
                                   origin, scale, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Queries how much space this menu entry requires.
        /// </summary>
        public virtual float GetHeight(MenuScreen screen)
        {
            // Same fallback as Draw, so layout matches whichever font Draw ends up using.
            if (font == null)
                return screen.ScreenManager.Font.LineSpacing*basescale;
            else
                return font.LineSpacing * basescale;
        }


        /// <summary>
        /// Queries how wide the entry is, used for centering on the screen.
        /// </summary>
        public virtual float GetWidth(MenuScreen screen)
        {
            if (font == null)
                return (int)screen.ScreenManager.Font.MeasureString(Text).X*basescale;
            else
                return (int)font.MeasureString(Text).X*basescale;
        }
        #endregion
    }
}
