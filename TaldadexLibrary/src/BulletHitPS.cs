/*
 * Configures a hit effect from the BulletHit texture, with up to 1000 particles and colors from
 * LightBlue to White. Its Duration is not fixed: the override asks the class's own RandomBetween
 * for it, and that helper draws from one static Random shared by every BulletHitPS instance.
 */
using TaldadexLibrary;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldadexLibrary {
    public class BulletHitPS : ParticleSystem {
        public BulletHitPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\BulletHit";
            settings.MaxParticles = 1000;

            // Drawn once per InitializeSettings call, so each call gets one value between 0.25 and
            // 0.50 seconds for the single Duration setting.
            float duration = RandomBetween(0.25f, 0.50f);

            settings.Duration = TimeSpan.FromSeconds(duration);
            // The horizontal span (±400) is five times the vertical span (±80).
            settings.MinHorizontalVelocity = -400;
            settings.MaxHorizontalVelocity = 400;
            settings.MinVerticalVelocity = -80;
            settings.MaxVerticalVelocity = 80;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            settings.MinColor = Color.LightBlue;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;
            settings.MinStartSize = 75f;
            settings.MaxStartSize = 125f;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 5f;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        public static Random Random {
            get { return random; }
        }

        /// <summary>
        /// Scales NextDouble's [0, 1) result into [min, max); for 0.25 and 0.50, a draw of 0.6
        /// gives 0.25 + 0.6 × 0.25 = 0.40.
        /// </summary>
        public static float RandomBetween(float min, float max) {
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// The static initializer creates this once for the class, and the Random property returns
        /// this same instance.
        /// </summary>
        static Random random = new Random();
    }
}
