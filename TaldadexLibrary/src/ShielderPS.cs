/*
 * Configures a shield flash from the PlayerHit texture. At most 1000 fixed-size 1000-unit
 * particles stay in place, spin at up to 10 either way, are tinted from dark blue to white, and
 * last 0.1 to 0.2 seconds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class ShielderPS : ParticleSystem
    {
        public ShielderPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PlayerHit";

            settings.MaxParticles = 1000;

            // A single lifetime in [0.1, 0.2) is drawn per settings call. For example, a draw of
            // 0.5 gives 0.15 seconds.
            float duration = RandomBetween(0.1f, 0.2f);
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

            // All four size limits are 1000, so the flash neither grows nor shrinks.
            settings.MinStartSize = 1000;
            settings.MaxStartSize = 1000;
            settings.MinEndSize = 1000;
            settings.MaxEndSize = 1000;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
        /// <summary>
        /// This generator is static and shared by all ShielderPS instances.
        /// </summary>
        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
