/*
 * Binds one logical action to a set of gamepad buttons and keyboard keys, and asks an InputState
 * whether any of them is active for a given player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Crisis
{
    public class InputAction
    {
        /// <summary>
        /// Delegate shapes matching the InputState queries, so one loop can use either the
        /// new-press or the held-down query.
        /// </summary>
        delegate bool ButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex player);
        delegate bool KeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex player);

        Buttons[] buttons;
        Keys[] keys;
        bool newPressOnly;

        public InputAction(Buttons[] buttons, Keys[] keys, bool newPressOnly)
        {
            // Cloning means later changes to the caller's arrays do not alter the binding; null
            // becomes an empty array, so the loops need no null check.
            this.buttons = buttons != null ? buttons.Clone() as Buttons[] : new Buttons[] { };
            this.keys = keys != null ? keys.Clone() as Keys[] : new Keys[] { };
            this.newPressOnly = newPressOnly;
        }

        /// <summary>
        /// Buttons are checked before keys and the first match wins, with player set by the state
        /// query; if nothing matches, player falls back to PlayerIndex.One and the result is false.
        /// </summary>
        public bool CheckInputPress(InputState state, PlayerIndex? controllingPlayer, out PlayerIndex player)
        {
            ButtonPress bPress;
            KeyPress kPress;

            if (newPressOnly)
            {
                bPress = new ButtonPress(state.IsNewButtonPress);
                kPress = new KeyPress(state.IsNewKeyPress);
            }
            else
            {
                bPress = new ButtonPress(state.IsButtonPressed);
                kPress = new KeyPress(state.IsKeyPressed);
            }

            foreach (Buttons button in buttons)
            {
                if (bPress(button, controllingPlayer, out player))
                    return true;
            }

            foreach (Keys key in keys)
            {
                if (kPress(key, controllingPlayer, out player))
                    return true;
            }

            player = PlayerIndex.One;
            return false;
        }

        /// <summary>
        /// Always uses the held-down queries and ignores newPressOnly, so it returns true on every
        /// frame the input stays down.
        /// </summary>
        public bool CheckInputDown(InputState state, PlayerIndex? controllingPlayer, out PlayerIndex player)
        {
            ButtonPress bPress = new ButtonPress(state.IsButtonPressed);
            KeyPress kPress = new KeyPress(state.IsKeyPressed);

            foreach (Buttons button in buttons)
            {
                if (bPress(button, controllingPlayer, out player))
                    return true;
            }

            foreach (Keys key in keys)
            {
                if (kPress(key, controllingPlayer, out player))
                    return true;
            }

            player = PlayerIndex.One;
            return false;
        }
    }
}
