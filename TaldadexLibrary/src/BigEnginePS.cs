/*
 * Sets up a green-to-turquoise exhaust particle system whose lifetime is drawn at random between
 * 0.25 and 0.5 seconds each time the settings are filled in. Particles start 150 to 200 in size
 * and end 25 to 75. Horizontal speed is within ±200, vertical speed is 0 to 1000, and gravity is
 * 500 on Y.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class BigEnginePS : ParticleSystem
    {
        /// <summary>
        /// One generator is shared by every instance of this class, so successive settings calls
        /// draw from the same sequence.
        /// </summary>
        private static System.Random random = new System.Random();

        public static System.Random Random
        {
            get
            {
                return random;
            }
        }

        /// <summary>
        /// Scales NextDouble's [0, 1) onto [min, max). For example, min .25, max .5 and a draw of
        /// .4 give .25 + .4 × .25 = .35.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public BigEnginePS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\bigEngine";

            settings.MaxParticles = 1000;
            // Only one value is drawn per call, and it is the only duration written into the
            // settings.
            float duration = RandomBetween(.25f, .5f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            settings.MinHorizontalVelocity = -200.0f;
            settings.MaxHorizontalVelocity = 200.0f;
            settings.MinVerticalVelocity = 0f;
            settings.MaxVerticalVelocity = 1000.0f;

            settings.Gravity = new Vector3(0, 500f, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Green;
            settings.MaxColor = Color.Turquoise;
            settings.StartRotation = 10;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 150;
            settings.MaxStartSize = 200;

            settings.MinEndSize = 25;
            settings.MaxEndSize = 75;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
