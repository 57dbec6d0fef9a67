/*
 * Configures a gold to light yellow explosion burst from the TorpedoTrail texture. Up to 4000
 * particles are thrown at up to 400 on both axes and shrink from 100–200 toward 0–30. Their
 * lifetime of 0.25 to 0.5 seconds comes from a generator belonging to this class.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class TorpedoExplosionPS : ParticleSystem
    {
        public TorpedoExplosionPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\TorpedoTrail";

            settings.MaxParticles = 4000;

            // The lifetime is drawn once per call, not once per particle.
            float duration = RandomBetween(0.25f, 0.5f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            // The ranges are symmetric around zero, so no direction is favored.
            settings.MinHorizontalVelocity = -400f;
            settings.MaxHorizontalVelocity = 400f;

            settings.MinVerticalVelocity = -400f;
            settings.MaxVerticalVelocity = 400f;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Gold;
            settings.MaxColor = Color.LightYellow;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 100;
            settings.MaxStartSize = 200;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 30;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Returns min plus a fraction of the span. For 0.25 and 0.5, a draw of 0.8 gives 0.45.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
