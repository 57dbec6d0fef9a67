/*
 * Sets up a fast, small particle burst using the red pixel texture but tinted from a dark olive
 * green to dark green. Lifetime is drawn between 0.5 and 1 second per settings call. Speeds reach
 * ±1500 on both axes, and particles shrink from size 15 to 2.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class RedPixelPS : ParticleSystem
    {
        /// <summary>
        /// Shared static generator used by RandomBetween across all instances of this class.
        /// </summary>
        private static System.Random random = new System.Random();

        public static System.Random Random
        {
            get
            {
                return random;
            }
        }

        public static float RandomBetween(float min, float max)
        {
            // Gives a value in [min, max). For example, (.5, 1) with a draw of .6 gives .5 + .6 ×
            // .5 = .8 seconds.
            return min + (float)random.NextDouble() * (max - min);
        }

        public RedPixelPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\RedPixel";

            settings.MaxParticles = 5000;
            // The duration is picked once here and then stored as one fixed TimeSpan.
            float duration = RandomBetween(.5f, 1f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            settings.MinHorizontalVelocity = -1500.0f;
            settings.MaxHorizontalVelocity = 1500.0f;
            settings.MinVerticalVelocity = -1500.0f;
            settings.MaxVerticalVelocity = 1500.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            // These are byte components for red 50, green 75 and blue 25, which give a muted green
            // as the lower colour bound.
            settings.MinColor = new Color(50, 75, 25);
            settings.MaxColor = Color.DarkGreen;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;
            settings.MinStartSize = 15;
            settings.MaxStartSize = 15;
            settings.MinEndSize = 2;
            settings.MaxEndSize = 2;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
