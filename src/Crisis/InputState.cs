using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Crisis
{
    /// <summary>
    /// Reads the keyboard and the four gamepads once a frame and keeps the previous frame's
    /// states, so a new press can be told from a held one. Both players share one keyboard, so
    /// the keyboard answers for every player index.
    /// </summary>
    public class InputState
    {
        public const int MaxInputs = 4;

        public KeyboardState CurrentKeyboardState;
        public readonly GamePadState[] CurrentGamePadStates;

        public KeyboardState LastKeyboardState;
        public readonly GamePadState[] LastGamePadStates;

        public InputState()
        {
            CurrentGamePadStates = new GamePadState[MaxInputs];
            LastGamePadStates = new GamePadState[MaxInputs];
        }

        public void Update()
        {
            LastKeyboardState = CurrentKeyboardState;
            CurrentKeyboardState = Keyboard.GetState();

            for (int i = 0; i < MaxInputs; i++)
            {
                LastGamePadStates[i] = CurrentGamePadStates[i];
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);
            }
        }

        /// <summary>
        /// The key went down this frame. A null controllingPlayer reports PlayerIndex.One, the
        /// first player the shared keyboard answers for.
        /// </summary>
        public bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            playerIndex = controllingPlayer ?? PlayerIndex.One;

            return CurrentKeyboardState.IsKeyDown(key) && LastKeyboardState.IsKeyUp(key);
        }

        public bool IsKeyPressed(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            playerIndex = controllingPlayer ?? PlayerIndex.One;

            return CurrentKeyboardState.IsKeyDown(key);
        }

        /// <summary>
        /// The button went down this frame on the controlling player's pad, or on any pad when
        /// controllingPlayer is null; playerIndex tells whose.
        /// </summary>
        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                playerIndex = controllingPlayer.Value;

                int i = (int)playerIndex;

                return CurrentGamePadStates[i].IsButtonDown(button) && LastGamePadStates[i].IsButtonUp(button);
            }

            for (int i = 0; i < MaxInputs; i++)
            {
                if (IsNewButtonPress(button, (PlayerIndex)i, out playerIndex))
                    return true;
            }

            playerIndex = PlayerIndex.One;
            return false;
        }

        public bool IsButtonPressed(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                playerIndex = controllingPlayer.Value;

                return CurrentGamePadStates[(int)playerIndex].IsButtonDown(button);
            }

            for (int i = 0; i < MaxInputs; i++)
            {
                if (IsButtonPressed(button, (PlayerIndex)i, out playerIndex))
                    return true;
            }

            playerIndex = PlayerIndex.One;
            return false;
        }
    }
}
