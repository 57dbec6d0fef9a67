/*
 * Configures a particle system for green-to-white bits that fall under gravity. Its settings
 * override allows 1000 particles and a random duration of a few seconds. It sets wider vertical
 * than horizontal velocity bounds, and sizes that shrink to almost nothing. A static Random on the
 * class feeds RandomBetween, which picks the duration.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class UIGreenBitPS : ParticleSystem
    {
        /// <summary>
        /// Static, so every instance shares this generator.
        /// </summary>
        static Random random = new Random();



        public UIGreenBitPS(Game game, ContentManager content)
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
            // Maps a NextDouble draw in [0, 1) onto [min, max). For example, 2 and 5 with a draw
            // of 0.5 give 2 + 0.5 * 3 = 3.5.
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\BulletHitGreen";
            settings.MaxParticles = 1000;
            // Picked once per fill: a single duration from 2 up to 5 seconds.
            float duration = RandomBetween(2, 5);
            settings.Duration = TimeSpan.FromSeconds(duration);

    
            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;


            settings.MinVerticalVelocity = -300;
            settings.MaxVerticalVelocity = 300;

            // Gravity points along negative Y with magnitude 600. It is the only non-zero gravity
            // apart from the yellow variant.
            settings.Gravity = new Vector3(0, -600, 0);

            settings.EndVelocity = 1;

            settings.MinColor = Color.Green;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2f;
            settings.MaxRotateSpeed = 2f;

            // The start sizes of 50–100 shrink to end sizes of 0–5.
            settings.MinStartSize = 50;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;

        }
    }
}
