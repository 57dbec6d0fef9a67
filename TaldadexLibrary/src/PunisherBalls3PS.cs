/*
 * Configures a particle system for brief blue to light blue bursts. Its settings override allows
 * up to 10000 particles and a fixed 0.1-second duration. It sets ±100 velocity on both axes, no
 * gravity and fast spin. Sizes shrink from 100–200 down to 10–50.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class PunisherBalls3PS : ParticleSystem
    {        

        public PunisherBalls3PS(Game game, ContentManager content)
            : base(game, content)
        {
        }


        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PunisherBalls";
            settings.MaxParticles = 10000;

            // Fixed, so every fill gives the same tenth of a second.
            settings.Duration = TimeSpan.FromSeconds(.1f);

            settings.MinHorizontalVelocity = -100;
            settings.MaxHorizontalVelocity = 100;


            settings.MinVerticalVelocity = -100;
            settings.MaxVerticalVelocity = 100;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Blue;
            settings.MaxColor = Color.LightBlue;

            settings.StartRotation = 0;
            // The ±20 spin bounds are ten times those of the 2-second variant.
            settings.MinRotateSpeed = -20f;
            settings.MaxRotateSpeed = 20f;

            // The start range is well above the end range, so each burst shrinks over its brief
            // life.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 200;

            settings.MinEndSize = 10;
            settings.MaxEndSize = 50;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
