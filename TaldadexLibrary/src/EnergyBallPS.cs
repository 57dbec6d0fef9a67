/*
 * Configures a stationary energy ball. Its particles have zero velocity and zero gravity, start
 * very large (750 to 1000) and shrink to nothing over 0.75 seconds, tinted between light blue and
 * white. A random helper belonging to this class supplies one start rotation.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class EnergyBallPS : ParticleSystem
    {
        public EnergyBallPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\BulletHit";

            settings.MaxParticles = 5000;

            settings.Duration = TimeSpan.FromSeconds(0.75f);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.LightBlue;
            settings.MaxColor = Color.White;

            // A single start rotation in [-3, 3) is drawn per call. It is separate from the spin
            // rate range set below.
            float startRotation = RandomBetween(-3, 3);
            settings.StartRotation = startRotation;
            settings.MinRotateSpeed = -10;
            settings.MaxRotateSpeed = 10;

            settings.MinStartSize = 750;
            settings.MaxStartSize = 1000;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 0;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
        /// <summary>
        /// This generator is static, so one generator is shared by every EnergyBallPS and created
        /// once when the class is first used.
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
