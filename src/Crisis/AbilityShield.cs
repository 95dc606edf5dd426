/*
 * Keeps a shield ship locked to the player ship's position and sets its health to 999 while the
 * ability is active and 0 otherwise. Activate and DeActivate only flip a flag, which Update
 * applies each frame before running the base ship update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using DPSF;
using XnaUtils;
using MathHelperXna = Microsoft.Xna.Framework.MathHelper;

namespace Crisis
{
    class AbilityShield : Ship
    {
        PlayerShip playerref;
        bool AbilityActive;
        public AbilityShield(Vector3 inPosition, Vector3 inHpr, Vector3 inScale, Microsoft.Xna.Framework.Graphics.Model inModel, float inSize, PlayerShip inplayerref) : base(inPosition, inHpr, inScale, inModel, inSize)
        {
            this.playerref = inplayerref;
            this.health = 0;
        }
        public override void Update(GameTime gameTime)
        {       
            // The position is copied from the player's translation every frame, so the shield
            // follows the player ship.
            this.position = this.playerref.TranslationMatrix.Translation;

            if (this.AbilityActive) this.health = 999;
            else this.health = 0;
            base.Update(gameTime);
        }
        public void Activate()
        {
            this.AbilityActive = true;
        }
        public void DeActivate()
        {
            this.AbilityActive = false;
        }
    }
}
