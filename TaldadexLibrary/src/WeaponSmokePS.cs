/*
 * Configures a gun smoke effect: light grey to white puffs that are pushed one way along the
 * horizontal axis, pulled down by gravity and grow from 12 to 100 to 200 over half a second. The
 * values reach the ParticleSystem base through the InitializeSettings override.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace TaldadexLibrary
{
    /// <summary>
    /// Custom particle system for creating white smoke effect
    /// </summary>
    public class WeaponSmokePS : ParticleSystem
    {
        public WeaponSmokePS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\smoke";

            settings.MaxParticles = 500;

            settings.Duration = TimeSpan.FromSeconds(.50);

            // The range runs only from 0 to 250, so the smoke moves in the positive horizontal
            // direction and never the other way.
            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 250;

            settings.MinVerticalVelocity = -5;
            settings.MaxVerticalVelocity = 25;

            // This is the only effect here with gravity; it pulls along negative Y at 20 units.
            settings.Gravity = new Vector3(0, -20, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // The puffs start small at exactly 12 and swell to 100 to 200, as expanding smoke
            // would.
            settings.MinStartSize = 12;
            settings.MaxStartSize = 12;

            settings.MinEndSize = 100;
            settings.MaxEndSize = 200;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
