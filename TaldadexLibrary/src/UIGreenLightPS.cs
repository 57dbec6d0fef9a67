/*
 * Configures a small green-to-light-green glow whose particles spread up to 125 units per second
 * on both axes and grow from almost nothing to 250 to 450 within 0.4 seconds. The values reach the
 * ParticleSystem base through the InitializeSettings override.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
#endregion

namespace TaldadexLibrary
{
    /// <summary>
    /// Custom particle system for creating blast green explosion effect
    /// </summary>
    public class UIGreenLightPS : ParticleSystem
    {
        public UIGreenLightPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            // Uses the same texture as BulletHitGreenPS, but with different motion and sizes.
            settings.TextureName = "Textures\\Particle Effects\\BulletHitGreen";

            // The cap of 100 is the smallest among these effects.
            settings.MaxParticles = 100;

            settings.Duration = TimeSpan.FromSeconds(.4f);

            settings.MinHorizontalVelocity = -125;
            settings.MaxHorizontalVelocity = 125;

            settings.MinVerticalVelocity = -125;
            settings.MaxVerticalVelocity = 125;

            settings.Gravity = Vector3.Zero;

            settings.EndVelocity = 0;

            settings.MinColor = Color.Green;
            settings.MaxColor = Color.LightGreen;

            settings.MinRotateSpeed = -4;
            settings.MaxRotateSpeed = 4;

            // The particles start at 0 to 10 and end at 250 to 450, the reverse of the bullet
            // hits, which shrink.
            settings.MinStartSize = 0;
            settings.MaxStartSize = 10;

            settings.MinEndSize = 250;
            settings.MaxEndSize = 450;

            // Use additive blending
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
