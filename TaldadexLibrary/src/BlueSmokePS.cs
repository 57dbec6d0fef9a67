/*
 * Configures a blue smoke burst: it loads the BlueSmoke texture and fills the settings object with
 * velocity, color, rotation, size and blending ranges. A random helper belonging to this class
 * picks the effect's lifetime.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class BlueSmokePS : ParticleSystem
    {
        public BlueSmokePS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\BlueSmoke";

            settings.MaxParticles = 4000;

            // One duration between 0.5 and 1 second is drawn each time this method runs, not once
            // per particle.
            float duration = RandomBetween(0.5f, 1f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            settings.MinHorizontalVelocity = -125;
            settings.MaxHorizontalVelocity = 125;

            settings.MinVerticalVelocity = -125;
            settings.MaxVerticalVelocity = 125;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Blue;
            settings.MaxColor = Color.LightBlue;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 100;
            settings.MaxStartSize = 200;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 30;

            // The incoming color is weighted by its own alpha, and the existing pixel is weighted
            // by the destination alpha.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
        /// <summary>
        /// This generator is static, so every BlueSmokePS shares it.
        /// </summary>
        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// The result lies in [min, max) because NextDouble is in [0, 1). For 0.5 and 1, a draw of
        /// 0.5 gives 0.75.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
