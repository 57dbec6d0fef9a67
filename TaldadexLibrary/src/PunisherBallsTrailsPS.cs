/*
 * Configures a trail of dark blue to light blue particles that stay where they are emitted, never
 * spin and shrink from 50 to 0 within 0.1 seconds. The values reach the ParticleSystem base
 * through the InitializeSettings override.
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
    /// Custom particle system for creating darkblue smoke effect
    /// </summary>
    public class PunisherBallsTrailsPS : ParticleSystem
    {
        public PunisherBallsTrailsPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\PunisherBalls";

            // Particles live only 0.1 seconds, yet the cap is set at 25000.
            settings.MaxParticles = 25000;

            settings.Duration = TimeSpan.FromSeconds(0.1f);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = Vector3.Zero;

            settings.EndVelocity = 0;

            settings.MinColor = Color.DarkBlue;
            settings.MaxColor = Color.LightBlue;


            // A start rotation of 0 with zero rotate speed keeps every trail sprite unrotated.
            settings.StartRotation = 0;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Every particle shrinks from exactly 50 to 0, so the oldest points of the trail fade
            // to nothing.
            settings.MinStartSize = 50;
            settings.MaxStartSize = 50;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 0;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
