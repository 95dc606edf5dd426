using System;

namespace Crisis
{
    #region Enums

    /// <summary>
    /// Enum describes the screen transition state.
    /// </summary>
    public enum ScreenState
    {
        /// <summary>
        /// The screen is animating onto the display.
        /// </summary>
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }

    #endregion
}
