/*
 * Builds a large drifting fog from the YellowFog texture, with up to 25000 particles and a
 * Duration drawn at random through this class's own static Random. It has the widest Duration
 * range of these classes, and its colors are given as explicit RGB values instead of named colors.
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
    public class YellowSmokePS : ParticleSystem {
        public YellowSmokePS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\YellowFog";
            settings.MaxParticles = 25000;

            // The Duration falls in [0.25, 2.50) seconds, and one value is drawn for each call.
            float duration = RandomBetween(0.25f, 2.50f);

            settings.Duration = TimeSpan.FromSeconds(duration);
            settings.MinHorizontalVelocity = -250;
            settings.MaxHorizontalVelocity = 250;
            settings.MinVerticalVelocity = -250;
            settings.MaxVerticalVelocity = 250;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            // Both colors are opaque, since the three-int constructor sets alpha to 255: a dark
            // red at one bound and an olive yellow at the other.
            settings.MinColor = new Color(82, 20, 20);
            settings.MaxColor = new Color(125, 125, 0);
            // Rotate speed spans -5 to 5.
            settings.MinRotateSpeed = -5f;
            settings.MaxRotateSpeed = 5f;
            // Start sizes of 400 to 600 shrink to end sizes of 0 to 150.
            settings.MinStartSize = 400;
            settings.MaxStartSize = 600;
            settings.MinEndSize = 0f;
            settings.MaxEndSize = 150f;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        public static Random Random {
            get { return random; }
        }

        /// <summary>
        /// For (0.25, 2.50), a NextDouble of 0.5 gives 0.25 + 0.5 × 2.25 = 1.375.
        /// </summary>
        public static float RandomBetween(float min, float max) {
            return min + (float)random.NextDouble() * (max - min);
        }

        static Random random = new Random();
    }
}
