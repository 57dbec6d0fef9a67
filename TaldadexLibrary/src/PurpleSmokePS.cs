/*
 * Configures a smoke puff system that fills the base ParticleSettings with a yellow-to-white
 * colour range. Its lifetime of 0.5 to 1 second is drawn once per call from the class-wide Random.
 * Speeds, spin and sizes are identical to GreenSmokePS.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldadexLibrary
{
    public class PurpleSmokePS : ParticleSystem
    {

        static Random random = new Random();
        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Scales NextDouble's [0, 1) to [min, max). A draw of 0.9 gives 0.5 + 0.9 × 0.5 = 0.95
        /// seconds.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public PurpleSmokePS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\PurpleSmoke";

            settings.MaxParticles = 4000;

            float duration = RandomBetween(.5f, 1f);
            settings.Duration = TimeSpan.FromSeconds(duration);


            settings.MinHorizontalVelocity = -125;
            settings.MaxHorizontalVelocity = 125;

            settings.MinVerticalVelocity = -125;
            settings.MaxVerticalVelocity = 125;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0f;

            // The colour range runs from Yellow to White.
            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // Particles shrink from 100–200 to 0–30.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 200;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 30;

            // Use particle blend.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;

        }

    }
}
