/*
 * Configures a particle system for blue to light blue balls. Its settings override allows up to
 * 20000 particles and a fixed 2-second duration. It sets small symmetric velocities, no gravity
 * and spin. No class-level randomness is involved.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class PunisherBalls2PS : ParticleSystem
    {        

        public PunisherBalls2PS(Game game, ContentManager content)
            : base(game, content)
        {
        }


        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PunisherBalls";
            // The largest particle count set by these systems, enough for many 2-second particles
            // at once.
            settings.MaxParticles = 20000;

            settings.Duration = TimeSpan.FromSeconds(2);

            settings.MinHorizontalVelocity = -10;
            settings.MaxHorizontalVelocity = 10;


            settings.MinVerticalVelocity = -10;
            settings.MaxVerticalVelocity = 10;

            settings.Gravity = new Vector3(0, 0, 0);

            // Unlike most of these systems, the end velocity here is not 0 or 1.
            settings.EndVelocity = 20;

            settings.MinColor = Color.Blue;
            settings.MaxColor = Color.LightBlue;

            settings.StartRotation = 0;
            settings.MinRotateSpeed = -2f;
            settings.MaxRotateSpeed = 2f;

            // The start and end ranges are both 25–50, so the size range stays the same across the
            // particle's life.
            settings.MinStartSize = 25;
            settings.MaxStartSize = 50;

            settings.MinEndSize = 25;
            settings.MaxEndSize = 50;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
