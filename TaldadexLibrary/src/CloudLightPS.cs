/*
 * Configures a particle system for large, slow, long-lived grey-to-white clouds. Its settings
 * override allows up to 4000 particles, a random duration of several seconds, small symmetric
 * velocities and no gravity. Start sizes are large and shrink toward smaller end sizes. A static
 * Random on the class feeds RandomBetween, which picks the duration.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class CloudLightPS : ParticleSystem
    {
        /// <summary>
        /// One shared generator for the whole class.
        /// </summary>
        static Random random = new Random();



        public CloudLightPS(Game game, ContentManager content)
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
            // Scales a [0, 1) draw onto [min, max). For example, min 4 and max 8.5 with a draw of
            // 0.2 give 4 + 0.2 * 4.5 = 4.9.
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\smoke";
            settings.MaxParticles = 4000;
            // Picked once per fill, so these settings get a single duration from 4 up to 8.5
            // seconds.
            float duration = RandomBetween(4, 8.5f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            settings.MinHorizontalVelocity = -50;
            settings.MaxHorizontalVelocity = 50;


            settings.MinVerticalVelocity = -50;
            settings.MaxVerticalVelocity = 50;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -.2f;
            settings.MaxRotateSpeed = .2f;

            // Start sizes of 4000–8000 shrink toward end sizes of 500–2000.
            settings.MinStartSize = 4000;
            settings.MaxStartSize = 8000;

            settings.MinEndSize = 500;
            settings.MaxEndSize = 2000;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;

        }
    }
}
