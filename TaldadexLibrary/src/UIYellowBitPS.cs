/*
 * Configures a particle system for yellow-to-white bits that fall under gravity. It uses the same
 * velocity, gravity, spin and size values as the green variant, and a different texture and colour
 * range. Its settings override allows 1000 particles and a random duration. A static Random on the
 * class feeds RandomBetween, which picks the duration.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class UIYellowBitPS : ParticleSystem
    {
        /// <summary>
        /// One generator shared across this class's instances.
        /// </summary>
        static Random random = new Random();



        public UIYellowBitPS(Game game, ContentManager content)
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
            // The result is min plus a [0, 1) fraction of the span. For example, 2 and 5 with a
            // draw of 0.9 give 4.7.
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\BulletHitYellow";
            settings.MaxParticles = 1000;
            // Drawn once per fill, so these settings get one duration in [2, 5) seconds.
            float duration = RandomBetween(2, 5);
            settings.Duration = TimeSpan.FromSeconds(duration);

    
            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;


            settings.MinVerticalVelocity = -300;
            settings.MaxVerticalVelocity = 300;

            // Gravity of 600 along negative Y pulls the bits downward over their life.
            settings.Gravity = new Vector3(0, -600, 0);

            settings.EndVelocity = 1;

            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2f;
            settings.MaxRotateSpeed = 2f;

            settings.MinStartSize = 50;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;

        }
    }
}
