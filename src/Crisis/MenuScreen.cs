using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Crisis
{
    /// <summary>
    /// Base class for screens that contain a menu of options. It can be
    /// controlled by players one through four.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        #region Fields

        // Input configuration
        protected InputAction menuUp;
        protected InputAction menuDown;
        protected InputAction menuSelect;
        protected InputAction menuCancel;

        // The index of the currently selected menu entry.
        int selectedEntry = 0;

        // The title that this menu screen will display.
        string menuTitle;

        /// <summary>
        /// A stick axis at or below 0.25 in magnitude counts as centred.
        /// </summary>
        private float StickDeadZone = 0.25f;

        /// <summary>
        /// One slot per gamepad index. LeftStickUp and LeftStickDown request a single move.
        /// CanLeftStickUp and CanLeftStickDown block further moves until that stick returns to
        /// centre, so holding the stick moves the selection once.
        /// </summary>
        private bool[] LeftStickUp = new bool[InputState.MaxInputs];
        private bool[] LeftStickDown = new bool[InputState.MaxInputs];

        private bool[] CanLeftStickUp = new bool[InputState.MaxInputs];
        private bool[] CanLeftStickDown = new bool[InputState.MaxInputs];

        Vector2[] linput = new Vector2[InputState.MaxInputs];
        #endregion

        #region Properties
        /// <summary>
        /// Gets the list of menu entries, so derived classes can add
        /// or change the menu contents.
        /// </summary>
        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        #endregion
        List<MenuEntry> menuEntries = new List<MenuEntry>();

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            menuUp = new InputAction(
                new Buttons[] { Buttons.DPadUp },
                new Keys[] { Keys.Up },
                true);
            menuDown = new InputAction(
                new Buttons[] { Buttons.DPadDown },
                new Keys[] { Keys.Down },
                true);
            menuSelect = new InputAction(
                new Buttons[] { Buttons.A, Buttons.Start },
                new Keys[] { Keys.Enter, Keys.Space },
                true);
            menuCancel = new InputAction(
                new Buttons[] { Buttons.B, Buttons.Back },
                new Keys[] { Keys.Escape },
                true);
        }


        #endregion

        #region Handle Input

        /// <summary>
        /// Responds to user input, changing the selected entry and accepting
        /// the menu.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            #region new inputs
            // Polls all four pads whatever ControllingPlayer is.
            for (int i = 0; i < InputState.MaxInputs; i++)
            {
                linput[i] = Vector2.Zero;
                // A stick pushed up is positive Y, so it lands in the Y > 0 branch and moves to
                // the entry above, as the Up key does.
                linput[i] = input.CurrentGamePadStates[i].ThumbSticks.Left;

                if (Math.Abs(linput[i].X) <= StickDeadZone)
                    linput[i].X = 0;

                if (Math.Abs(linput[i].Y) <= StickDeadZone)
                    linput[i].Y = 0;

                // Moves are re-armed only when both axes are inside the dead zone. A stick held
                // off-centre in any direction keeps further moves blocked.
                if (linput[i] != Vector2.Zero)
                {
                    if (linput[i].Y > 0 && CanLeftStickUp[i])
                        LeftStickUp[i] = true;

                    if (linput[i].Y < 0 && CanLeftStickDown[i])
                        LeftStickDown[i] = true;
                }
                else
                {
                    CanLeftStickUp[i] = true;
                    CanLeftStickDown[i] = true;
                }

                // A request is cleared and disarmed in the same pass it is raised, giving one move
                // per push.
                if (LeftStickUp[i])
                {
                    LeftStickUp[i] = false;
                    CanLeftStickUp[i] = false;
                    selectedEntry--;

                    // Wraps from the first entry to the last. With no entries this leaves
                    // selectedEntry at -1.
                    if (selectedEntry < 0)
                        selectedEntry = menuEntries.Count - 1;
                }
                else if (LeftStickDown[i])
                {
                    LeftStickDown[i] = false;
                    CanLeftStickDown[i] = false;
                    selectedEntry++;

                    // Wraps from the last entry back to the first.
                    if (selectedEntry >= menuEntries.Count)
                        selectedEntry = 0;
                }
            }
            #endregion
            PlayerIndex playerIndex;
            // menuDown moves to the next index and wraps to 0; menuUp moves to the previous one.
            if (menuDown.CheckInputPress(input, ControllingPlayer, out playerIndex))
            {
                selectedEntry++;

                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
                if(ScreenManager.IsSoundOn)
                {
                    SoundEffect effect;
                    // When sound is on, "SelectMove" must be registered. Otherwise TryGetValue
                    // leaves effect null and Play throws.
                    ScreenManager.SoundEffects.TryGetValue("SelectMove", out effect);
                    effect.Play();
                }
            }
            if (menuUp.CheckInputPress(input, ControllingPlayer, out playerIndex))
            {
                selectedEntry--;

                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;

                if (ScreenManager.IsSoundOn)
                {
                    SoundEffect effect;
                    ScreenManager.SoundEffects.TryGetValue("SelectMove", out effect);
                    effect.Play();
                }
            }

            // Accept the menu? We pass in our ControllingPlayer, which may
            // either be null (to accept input from any player) or a specific index.
            // If we pass a null controlling player, the InputState helper returns to
            // us which player actually provided the input. We pass that through to
            // OnSelectEntry, so it can tell which player triggered it.
            if (menuSelect.CheckInputPress(input, ControllingPlayer, out playerIndex))
            {
                // The entry's handler runs before the confirm sound is played. selectedEntry must
                // be a valid index here, since the entries are indexed directly.
                OnSelectEntry(selectedEntry, playerIndex);
                if (ScreenManager.IsSoundOn)
                {
                    SoundEffect effect;
                    // When sound is on, "SelectConfirm" must be registered, for the same reason as
                    // "SelectMove".
                    ScreenManager.SoundEffects.TryGetValue("SelectConfirm", out effect);
                    effect.Play();
                }
            }
            base.HandleInput(input);
        }
        /// <summary>
        /// Handler for when the user has chosen a menu entry.
        /// </summary>
        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            menuEntries[entryIndex].OnSelectEntry(playerIndex);
        }


        protected virtual void OnIncreaseEntry(int entryIndex, PlayerIndex playerIndex)
        {
            menuEntries[entryIndex].OnIncreaseEntry(playerIndex);
        }


        protected virtual void OnDecreaseEntry(int entryIndex, PlayerIndex playerIndex)
        {
            menuEntries[entryIndex].OnDecreaseEntry(playerIndex);
        }

        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }


        /// <summary>
        /// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }


        /// <summary>
        /// Helper method updates each menu entry's location in turn.
        /// </summary>
        protected virtual void UpdateMenuEntryLocations()
        {
            // Make the menu slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            // Entries start at y = 275 and stack downward, each by its own height.
            Vector2 position = new Vector2(0f, 275);

            // update each menu entry's location in turn
            for (int i = 0; i < menuEntries.Count; ++i)
            {
                MenuEntry menuEntry = menuEntries[i];

                // Each entry is centred by its own width, so entries of different widths stay
                // centred.
                position.X = ScreenManager.GraphicsDevice.Viewport.Width / 2 - menuEntry.GetWidth(this) / 2;

                // The slide is up to 256 px from the left while transitioning on and up to 512 px
                // to the right otherwise. A TransitionPosition of 0.5 squares to 0.25, which gives
                // 64 px left during transition on.
                if (ScreenState == ScreenState.TransitionOn)
                    position.X -= transitionOffset * 256;
                else
                    position.X += transitionOffset * 512;

                // set the entry's position
                menuEntry.Position = position;

                // move down for the next entry the size of this entry
                position.Y += menuEntry.GetHeight(this);
            }
        }



        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Update each nested MenuEntry object.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                // Only the screen with focus shows a selected entry.
                bool isSelected = IsActive && (i == selectedEntry);

                menuEntries[i].Update(this, isSelected, gameTime);
            }
        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // make sure our entries are in the right place before we draw them
            UpdateMenuEntryLocations();

            GraphicsDevice graphics = ScreenManager.GraphicsDevice;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            spriteBatch.Begin();

            // Draw each menu entry in turn.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                bool isSelected = IsActive && (i == selectedEntry);

                // Set on every draw, so any basescale assigned elsewhere is replaced before the
                // entry is drawn.
                menuEntry.basescale = 1.5f;
                menuEntry.Draw(this, isSelected, gameTime);
            }

            // Make the menu slide into place during transitions, using a
            // power curve to make things look more interesting (this makes
            // the movement slow down as it nears the end).
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // Draw the menu title centered on the screen
            Vector2 titlePosition = new Vector2(graphics.Viewport.Width / 2, 80);
            // The origin is half the string's size, so titlePosition is the title's centre and the
            // 1.25 scale grows about that centre.
            Vector2 titleOrigin = font.MeasureString(menuTitle) / 2;
            // The title fades with TransitionAlpha during transitions.
            Color titleColor = new Color(255, 69, 0)
                             * TransitionAlpha;
            float titleScale = 1.25f;

            // The title rises up to 100 px as it transitions.
            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(font, menuTitle, titlePosition, titleColor, 0,
                                   titleOrigin, titleScale, SpriteEffects.None, 0);

            spriteBatch.End();
        }

        #endregion
    }
}
