/*
 * Sets up a small, very fast debris effect from the RedPixel texture, with up to 5000 particles
 * and a Duration drawn at random on each InitializeSettings call. The draw comes from this class's
 * own static Random through RandomBetween, and that generator is shared by all RedPixel2PS
 * instances.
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
    public class RedPixel2PS : ParticleSystem {
        public RedPixel2PS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\RedPixel";
            settings.MaxParticles = 5000;

            // One Duration in [0.25, 0.50) seconds for each call.
            float duration = RandomBetween(0.25f, 0.50f);

            settings.Duration = TimeSpan.FromSeconds(duration);
            // At ±1000 on both axes, this is the widest velocity range among these particle
            // classes.
            settings.MinHorizontalVelocity = -1000;
            settings.MaxHorizontalVelocity = 1000;
            settings.MinVerticalVelocity = -1000;
            settings.MaxVerticalVelocity = 1000;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            // XNA's three-int Color constructor sets alpha to 255, so this is an opaque olive
            // tone, paired with DarkGreen as the other bound.
            settings.MinColor = new Color(50, 75, 25);
            settings.MaxColor = Color.DarkGreen;
            settings.MinRotateSpeed =0;
            settings.MaxRotateSpeed = 0;
            // Sizes are fixed: 15 at the start and 2 at the end.
            settings.MinStartSize = 15;
            settings.MaxStartSize = 15;
            settings.MinEndSize = 2;
            settings.MaxEndSize = 2;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        public static Random Random {
            get { return random; }
        }

        /// <summary>
        /// For (0.25, 0.50), a NextDouble of 0.8 gives 0.25 + 0.8 × 0.25 = 0.45; the result stays
        /// below max.
        /// </summary>
        public static float RandomBetween(float min, float max) {
            return min + (float)random.NextDouble() * (max - min);
        }

        static Random random = new Random();
    }
}
