/*
 * Sets up a blue-to-white UI effect that reuses the bullet-hit-blue texture. Its lifetime is drawn
 * between 2 and 5 seconds per settings call. Particles spread within ±150 horizontally and ±300
 * vertically, are pulled by -600 gravity on Y, and shrink from size 50 to 100 down to 0 to 5.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary {
    public class UIBlueBitPS : ParticleSystem {
        /// <summary>
        /// This generator is shared across all instances of this class.
        /// </summary>
        private static System.Random random = new System.Random();

        public static System.Random Random {
            get {
                return random;
            }
        }

        public static float RandomBetween(float min, float max) {
            // Returns a value in [min, max). For example, (2, 5) with a draw of .5 gives 2 + .5 ×
            // 3 = 3.5 seconds.
            return min + (float)random.NextDouble() * (max - min);
        }

        public UIBlueBitPS(Game game, ContentManager content)
            : base(game, content) {
        }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\BulletHitBlue";

            settings.MaxParticles = 1000;
            float duration = RandomBetween(2f, 5f);
            // This is the longest duration range in these systems. One value is drawn and stored
            // per call.
            settings.Duration = TimeSpan.FromSeconds(duration);

            settings.MinHorizontalVelocity = -150.0f;
            settings.MaxHorizontalVelocity = 150.0f;
            settings.MinVerticalVelocity = -300.0f;
            settings.MaxVerticalVelocity = 300.0f;

            settings.Gravity = new Vector3(0, -600, 0);
            // EndVelocity is 1 here, unlike the 0 used by most systems.
            settings.EndVelocity = 1;

            settings.MinColor = Color.Blue;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;
            settings.MinStartSize = 50;
            settings.MaxStartSize = 100;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
