/*
 * Configures a large, slow smoke-cloud particle effect. Particles start 4000 to 8000 in size,
 * shrink to 500 to 2000, and drift at up to 50 per axis. Their lifetime is chosen at random each
 * time the settings are built.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldadexLibrary
{
    public class CloudPS : ParticleSystem
    {
        public CloudPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        /// <summary>
        /// Static, so every CloudPS draws from this one shared sequence.
        /// </summary>
        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Maps NextDouble's [0, 1) range onto [min, max); for example, a draw of 0.5 with min 4
        /// and max 8.5 gives 4 + 0.5 * 4.5 = 6.25.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\smoke";
            settings.MaxParticles = 4000;

            // Drawn once per call, so every particle of this system shares one lifetime, from 4 up
            // to 8.5 seconds.
            float dur = RandomBetween(4, 8.5f);
            settings.Duration = TimeSpan.FromSeconds(dur);

            settings.MinHorizontalVelocity = -50;
            settings.MaxHorizontalVelocity = 50;
            settings.MinVerticalVelocity = -50;
            settings.MaxVerticalVelocity = 50;
            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Gray;
            settings.MaxColor = Color.LightGray;

            settings.MinRotateSpeed = -0.2f;
            settings.MaxRotateSpeed = 0.2f;

            settings.MinStartSize = 4000;
            settings.MaxStartSize = 8000;

            settings.MinEndSize = 500;
            settings.MaxEndSize = 2000;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
