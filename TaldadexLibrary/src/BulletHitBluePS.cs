/*
 * Sets up a blue-to-white hit burst whose lifetime is drawn between 0.25 and 0.5 seconds whenever
 * the settings are filled in. Particles spread wide horizontally (±400) but narrowly vertically
 * (±80), with no gravity. They spin within ±2, start 75 to 125 in size and end 0 to 5.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary {
    public class BulletHitBluePS : ParticleSystem {
        /// <summary>
        /// This generator is shared across all instances of this class and is seeded by the default
        /// constructor.
        /// </summary>
        private static System.Random random = new System.Random();

        public static System.Random Random {
            get {
                return random;
            }
        }

        /// <summary>
        /// Returns a value in [min, max). For example, with (.25, .5) and a draw of .8 it gives .25
        /// + .8 × .25 = .45.
        /// </summary>
        public static float RandomBetween(float min, float max) {
            return min + (float)random.NextDouble() * (max - min);
        }

        public BulletHitBluePS(Game game, ContentManager content)
            : base(game, content) {
        }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\BulletHitBlue";

            settings.MaxParticles = 1000;
            // The duration is fixed once per settings call rather than stored as a range.
            float duration = RandomBetween(.25f, .5f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            // The horizontal spread is five times the vertical one, which flattens the burst
            // sideways.
            settings.MinHorizontalVelocity = -400.0f;
            settings.MaxHorizontalVelocity = 400.0f;
            settings.MinVerticalVelocity = -80.0f;
            settings.MaxVerticalVelocity = 80.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Blue;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;
            settings.MinStartSize = 75;
            settings.MaxStartSize = 125;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
