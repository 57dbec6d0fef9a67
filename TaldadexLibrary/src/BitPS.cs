/*
 * Sets up a particle system of small grey bits flung out fast in every direction with no gravity.
 * Its private static Random picks a lifetime once each time the settings are filled, so the whole
 * system shares one duration between 0.5 and 1 second.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldadexLibrary
{
    public class BitPS : ParticleSystem
    {
        /// <summary>
        /// One generator shared by every BitPS instance and by the static helper below.
        /// </summary>
        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Maps the [0, 1) sample from NextDouble linearly onto [min, max). For example, min 0.5,
        /// max 1 and a sample of 0.4 give 0.5 + 0.4 × 0.5 = 0.7.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public BitPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\Bit";
            settings.MaxParticles = 4000;

            float randomDuration = RandomBetween(.5f, 1);

            settings.Duration = TimeSpan.FromSeconds(randomDuration);

            settings.MinHorizontalVelocity = -2000;
            settings.MaxHorizontalVelocity = 2000;

            settings.MinVerticalVelocity = -2000;
            settings.MaxVerticalVelocity = 2000;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = new Color(150, 150, 150);
            settings.MaxColor = new Color(150, 150, 150);

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 5;
            // Start and end sizes are fixed at 5 and 2, and both colours are the same grey, so
            // every bit looks alike.
            settings.MaxStartSize = 5;

            settings.MinEndSize = 2;
            settings.MaxEndSize = 2;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
