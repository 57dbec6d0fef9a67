/*
 * Sets up a gray-to-light-gray smoke plume whose lifetime is drawn between 1.0 and 1.5 seconds per
 * settings call. Particles drift slowly within ±25 on both axes and spin within ±2. They grow from
 * a size of 0 to 10 up to 75 to 100, with up to 4000 alive.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class SmokePlumePS : ParticleSystem
    {
        /// <summary>
        /// Static generator shared by every instance of this class.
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
            // Maps NextDouble onto [min, max). For example, (1.0, 1.5) with a draw of .2 gives 1.0
            // + .2 × .5 = 1.1 seconds.
            return min + (float)random.NextDouble() * (max - min);
        }

        public SmokePlumePS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\smoke";

            settings.MaxParticles = 4000;
            // One duration is chosen per call, which makes this the longest-lived effect apart
            // from the UI blue bits.
            float duration = RandomBetween(1.0f, 1.5f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            settings.MinHorizontalVelocity = -25.0f;
            settings.MaxHorizontalVelocity = 25.0f;
            settings.MinVerticalVelocity = -25.0f;
            settings.MaxVerticalVelocity = 25.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Gray;
            settings.MaxColor = Color.LightGray;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // A start size of 0 to 10 against an end size of 75 to 100 makes the smoke puff out as
            // it ages.
            settings.MinStartSize = 0;
            settings.MaxStartSize = 10;

            settings.MinEndSize = 75;
            settings.MaxEndSize = 100;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
