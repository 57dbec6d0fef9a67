/*
 * Sets up a particle system of orange-to-white droplets that scatter in all directions at up to
 * 150 in each axis, with no gravity, and shrink from up to 50 to up to 5. A shared static Random
 * picks the duration.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    public class UIOrangeDropletsPS : ParticleSystem
    {
        public UIOrangeDropletsPS(Game game, ContentManager content) : base(game, content)
        { 
            
        }

        protected override void
            InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\BulletHitOrange";

            settings.MaxParticles = 10000;

            // Picked once each time the settings are initialized, so one duration between 0.25 and
            // 0.5 s applies to the whole settings object rather than to each particle.
            float time = RandomBetween(0.25f, 0.5f);

            settings.Duration = TimeSpan.FromSeconds(time);

            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;

            settings.MinVerticalVelocity = -150;
            settings.MaxVerticalVelocity = 150;

            settings.Gravity = Vector3.Zero;

            settings.EndVelocity = 1.00f;

            settings.MinColor = Color.Orange;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 0;
            settings.MaxStartSize = 50;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            settings.SourceBlend = Blend.InverseSourceAlpha;
            settings.DestinationBlend = Blend.InverseDestinationAlpha;
        }

        /// <summary>
        /// Shared random number generator.
        /// </summary>
        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Helper for computing the next random value.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            // Scales NextDouble's [0, 1) range onto [min, max). For example, min 0.25, max 0.5 and
            // a draw of 0.4 give 0.25 + 0.4 × 0.25 = 0.35.
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Static, so every instance shares this one generator.
        /// </summary>
        static Random random = new Random();
    }
}
