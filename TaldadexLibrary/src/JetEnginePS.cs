/*
 * Configures a jet flame whose particles shift from dark red to light yellow, drift up to 75 units
 * per second on either axis and shrink from 60 to 75 down to 0 to 10 over 0.2 seconds. The values
 * reach the ParticleSystem base through the InitializeSettings override.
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
    /// Custom particle system for creating flame effect mid-air
    /// </summary>
    public class JetEnginePS : ParticleSystem
    {
        public JetEnginePS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\jetEngine";

            // A cap of 5000 combined with a 0.2 second life allows dense continuous emission.
            settings.MaxParticles = 5000;

            settings.Duration = TimeSpan.FromSeconds(.2f);

            settings.MinHorizontalVelocity = -75;
            settings.MaxHorizontalVelocity = 75;

            settings.MinVerticalVelocity = -75;
            settings.MaxVerticalVelocity = 75;

            settings.Gravity = Vector3.Zero;

            settings.EndVelocity = 0;

            // This is one of the few effects here that does not fade toward white; the range runs
            // from dark red to light yellow.
            settings.MinColor = Color.DarkRed;
            settings.MaxColor = Color.LightYellow;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // End sizes of 0 to 10 against start sizes of 60 to 75 make each puff taper away.
            settings.MinStartSize = 60;
            settings.MaxStartSize = 75;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 10;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
