/*
 * Configures a particle system for short red-to-white flame bursts. Its settings override allows
 * up to 4000 particles, a short random duration, ±200 velocity on both axes, no gravity and fast
 * spin. Sizes start at zero and grow to 400–800. A static Random on the class feeds RandomBetween,
 * which picks the duration.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class FlameThrowerPS : ParticleSystem
    {
        /// <summary>
        /// Static, so every instance of this class uses the same generator.
        /// </summary>
        static Random random = new Random();



        public FlameThrowerPS(Game game, ContentManager content)
            : base(game, content)
        {
        }
        public static Random Random
        {
            get { return random; }
        }
        /// <summary>
        /// Generates a random float between the supplied min and max values
        /// </summary>
        /// <param name="min">The minimum float value</param>
        /// <param name="max">The maximum float value</param>
        /// <returns>The generated float.</returns>
        public static float RandomBetween(float min, float max)
        {
            // Maps a [0, 1) draw onto [min, max). For example, 0.25 and 0.5 with a draw of 0.8
            // give 0.25 + 0.8 * 0.25 = 0.45.
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\explosion";
            settings.MaxParticles = 4000;
            // Chosen once per fill: one duration between a quarter and half a second.
            float duration = RandomBetween(.25f, .5f);
            settings.Duration = TimeSpan.FromSeconds(duration);

    
            settings.MinHorizontalVelocity = -200;
            settings.MaxHorizontalVelocity = 200;


            settings.MinVerticalVelocity = -200;
            settings.MaxVerticalVelocity = 200;

            settings.Gravity = new Vector3(0, 0, 0 );

            settings.EndVelocity = 0;

            settings.MinColor = Color.Red;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -10f;
            settings.MaxRotateSpeed = 10f;

            // Both start-size bounds are zero, so each particle begins at no size and grows to the
            // end range.
            settings.MinStartSize = 0;
            settings.MaxStartSize = 0;

            settings.MinEndSize = 400;
            settings.MaxEndSize = 800;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;

        }
    }
}
