/*
 * Sets up a long-lived track mark from the Tracks texture, with up to 4000 particles and colors
 * from DarkGray to SaddleBrown. Its Duration is drawn at random from this class's own static
 * Random, and its size, rotation and velocity are held constant.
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
    public class TracksPS : ParticleSystem {
        public TracksPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\Tracks";
            settings.MaxParticles = 4000;

            // The int 2 converts to float, so the Duration falls in [2, 2.5) seconds, the highest
            // minimum among these classes.
            float duration = RandomBetween(2,2.50f);

            settings.Duration = TimeSpan.FromSeconds(duration);
            // Horizontal velocity is fixed at 0 and vertical at -100, so every particle gets one
            // fixed velocity.
            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;
            settings.MinVerticalVelocity = -100;
            settings.MaxVerticalVelocity = -100;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            settings.MinColor = Color.DarkGray;
            settings.MaxColor = Color.SaddleBrown;
            // A StartRotation of 0.01 is paired with zero rotate speeds.
            settings.StartRotation = .01f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;
            // Size stays at 35 from start to end.
            settings.MinStartSize = 35;
            settings.MaxStartSize = 35;
            settings.MinEndSize = 35;
            settings.MaxEndSize = 35;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        public static Random Random {
            get { return random; }
        }

        /// <summary>
        /// For (2, 2.5), a NextDouble of 0.5 gives 2 + 0.5 × 0.5 = 2.25.
        /// </summary>
        public static float RandomBetween(float min, float max) {
            return min + (float)random.NextDouble() * (max - min);
        }

        static Random random = new Random();
    }
}
