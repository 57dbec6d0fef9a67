/*
 * Sets up a turquoise-to-white nova burst with a fixed 0.5-second lifetime and up to 2000
 * particles. Particles fly out within ±500 on both axes with no gravity or spin, and shrink from
 * size 250 to 0. The random helper is provided on the class, but the duration here is a constant.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class ExplosionNovaPS : ParticleSystem
    {
        /// <summary>
        /// A single static generator serves every instance of this class.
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
        /// Linear mapping of NextDouble onto [min, max). For example, min -1, max 1 and a draw of
        /// .25 give -1 + .25 × 2 = -0.5.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public ExplosionNovaPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\whiteSpot";

            settings.MaxParticles = 2000;

            // This is a double literal, unlike the float literals used for the other durations,
            // and it yields exactly half a second.
            settings.Duration = TimeSpan.FromSeconds(.5);

            settings.MinHorizontalVelocity = -500f;
            settings.MaxHorizontalVelocity = 500f;
            settings.MinVerticalVelocity = -500f;
            settings.MaxVerticalVelocity = 500f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Turquoise;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;
            settings.MinStartSize = 250;
            settings.MaxStartSize = 250;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 0;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
