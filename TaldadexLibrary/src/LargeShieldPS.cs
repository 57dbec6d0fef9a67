/*
 * Configures a particle system for a large, fixed-size blue-to-white shield flash. Its settings
 * override allows 1000 particles, a very short random duration, zero velocity bounds and no
 * gravity. Every size bound is 1500. A static Random on the class feeds RandomBetween, which picks
 * the duration.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class LargeShieldPS : ParticleSystem
    {
        /// <summary>
        /// A single generator shared across all instances of this class.
        /// </summary>
        static Random random = new Random();



        public LargeShieldPS(Game game, ContentManager content)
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
            // The result is min plus a [0, 1) fraction of the span. For example, 0.1 and 0.2 with
            // a draw of 0.3 give 0.13.
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PlayerHit";
            settings.MaxParticles = 1000;
            // Drawn once per fill, giving one duration from 0.1 up to 0.2 seconds.
            float duration = RandomBetween(.1f, .2f);
            settings.Duration = TimeSpan.FromSeconds(duration);

    
            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;


            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.DarkBlue;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -10;
            settings.MaxRotateSpeed = 10;

            // All four size bounds are 1500, so particles neither vary nor change in size.
            settings.MinStartSize = 1500;
            settings.MaxStartSize = 1500;

            settings.MinEndSize = 1500;
            settings.MaxEndSize = 1500;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
