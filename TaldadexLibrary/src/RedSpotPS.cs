/*
 * Configures a particle system for short red-to-salmon spots. Its settings override allows up to
 * 25000 particles and a fixed 0.4-second duration. It sets ±75 velocity on both axes, no gravity
 * and no spin. Sizes shrink from 125–250 to almost nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class RedSpotPS : ParticleSystem
    {        

        public RedSpotPS(Game game, ContentManager content)
            : base(game, content)
        {
        }


        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\RedSpot";
            // The highest capacity among these systems.
            settings.MaxParticles = 25000;

            settings.Duration = TimeSpan.FromSeconds(.4f);

            settings.MinHorizontalVelocity = -75;
            settings.MaxHorizontalVelocity = 75;


            settings.MinVerticalVelocity = -75;
            settings.MaxVerticalVelocity = 75;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Red;
            settings.MaxColor = Color.Salmon;

            // Both rotate-speed bounds are zero, leaving no spin range.
            settings.MinRotateSpeed = 0f;
            settings.MaxRotateSpeed = 0f;

            // The start sizes of 125–250 drop to end sizes of 0–10 over the 0.4 seconds.
            settings.MinStartSize = 125;
            settings.MaxStartSize = 250;

            settings.MinEndSize = 0f;
            settings.MaxEndSize = 10f;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
