/*
 * Names the two shader modes, Basic and HighLight, as a public enum for callers choosing between
 * them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Crisis
{
    public enum ShaderUse
    {
        Basic,
        HighLight
    }
}
