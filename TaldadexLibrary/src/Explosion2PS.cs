/*
 * Sets up a large explosion effect from the explosion texture, with up to 4000 particles, colors
 * from Red to White and a Duration chosen at random on each InitializeSettings call. The random
 * draw goes through this class's own static Random, so every instance shares one generator.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldadexLibrary {
    public class Explosion2PS : ParticleSystem {
        public Explosion2PS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\explosion";
            settings.MaxParticles = 4000;

            // Picks one Duration in [0.25, 0.50) seconds for the whole settings object on each
            // call.
            float duration = RandomBetween(0.25f, 0.50f);

            settings.Duration = TimeSpan.FromSeconds(duration);
            // Both axes span -600 to 600, which is wider than the hit effects' ±400 horizontal
            // range.
            settings.MinHorizontalVelocity = -600;
            settings.MaxHorizontalVelocity = 600;
            settings.MinVerticalVelocity = -600;
            settings.MaxVerticalVelocity = 600;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            settings.MinColor = Color.Red;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;
            // Start sizes of 400 to 800 shrink to end sizes of 0 to 60.
            settings.MinStartSize = 400;
            settings.MaxStartSize = 800;
            settings.MinEndSize = 0f;
            settings.MaxEndSize = 60f;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        public static Random Random {
            get { return random; }
        }

        /// <summary>
        /// Result is min + t × (max − min) for t in [0, 1); with t = 0.4 on (0.25, 0.50), that
        /// gives 0.35.
        /// </summary>
        public static float RandomBetween(float min, float max) {
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// One generator per class, created by the static initializer.
        /// </summary>
        static Random random = new Random();
    }
}
