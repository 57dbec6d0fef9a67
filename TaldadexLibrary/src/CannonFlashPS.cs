/*
 * Configures a particle system for a light blue to white flash. Its settings override fills a
 * ParticleSettings object with a texture and room for 1000 particles. It sets a random duration,
 * symmetric velocity bounds on both axes, no gravity, spin, and sizes that shrink. A static Random
 * on the class feeds RandomBetween, which picks the duration.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class CannonFlashPS : ParticleSystem
    {
        /// <summary>
        /// Static, so all instances of this class share one generator.
        /// </summary>
        static Random random = new Random();



        public CannonFlashPS(Game game, ContentManager content)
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
            // With a draw d from NextDouble in [0, 1), the result is min + d * (max - min). For
            // example, 0.75 and 1.5 with d = 0.5 give 1.125.
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\BulletHit";
            settings.MaxParticles = 1000;
            // One value in [0.75, 1.5) seconds is picked each time these settings are filled.
            float duration = RandomBetween(.75f, 1.5f);
            settings.Duration = TimeSpan.FromSeconds(duration);

    
            settings.MinHorizontalVelocity = -400;
            settings.MaxHorizontalVelocity = 400;


            settings.MinVerticalVelocity = -400;
            settings.MaxVerticalVelocity = 400;

            settings.Gravity = new Vector3(0, 0, 0 );

            settings.EndVelocity = 0;

            settings.MinColor = Color.LightBlue;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2f;
            settings.MaxRotateSpeed = 2f;

            settings.MinStartSize = 75;
            settings.MaxStartSize = 100;

            // End sizes of 0–25 sit below start sizes of 75–100, so the flash is set up to shrink.
            settings.MinEndSize = 0;
            settings.MaxEndSize = 25;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;

        }
    }
}
