/*
 * Sets up a particle system for a green splat. The settings override fills a ParticleSettings
 * object with a texture, room for 200 particles and a random duration. It also sets zero motion
 * and gravity, a green colour range, and sizes that grow. A static Random on the class feeds
 * RandomBetween, which picks the duration.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class AlienBloodSplatPS : ParticleSystem
    {
        /// <summary>
        /// Static, so every instance of this class draws from this one generator.
        /// </summary>
        static Random random = new Random();



        public AlienBloodSplatPS(Game game, ContentManager content)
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
            // NextDouble returns a value in [0, 1), so the result lies in [min, max). For example,
            // min 0.5, max 1 and a draw of 0.4 give 0.5 + 0.4 * 0.5 = 0.7.
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\AlienBloodSplat";
            settings.MaxParticles = 200;
            // Drawn once each time the settings are filled, so these settings carry one duration
            // between 0.5 and 1 second.
            float duration = RandomBetween(.5f, 1);
            settings.Duration = TimeSpan.FromSeconds(duration);

    
            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;


            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0 );

            settings.EndVelocity = 0;

            settings.MinColor = new Color(50, 75, 25);
            settings.MaxColor = Color.DarkGreen;

            settings.StartRotation = .001f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // End sizes of 750–1500 are well above start sizes of 150–250, so the splat is set up
            // to grow over its life.
            settings.MinStartSize = 150;
            settings.MaxStartSize = 250;

            settings.MinEndSize = 750;
            settings.MaxEndSize = 1500;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
