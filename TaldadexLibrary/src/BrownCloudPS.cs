/*
 * Configures a particle system for brown and grey cloud bursts by overriding InitializeSettings to
 * fill in the ParticleSettings the base ParticleSystem hands over. The lifetime is the only
 * randomised value, drawn from a Random shared by the whole class; texture, capacity, speeds,
 * colours, spin and sizes are fixed.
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
    public class BrownCloudPS : ParticleSystem
    {

        static Random random = new Random();
        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Maps NextDouble's range of [0, 1) onto [min, max). For example, RandomBetween(1, 1.5)
        /// with a draw of 0.4 gives 1 + 0.4 × 0.5 = 1.2.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public BrownCloudPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\BrownCloud";

            settings.MaxParticles = 4000;

            // Drawn once for each call of this method and stored as a single TimeSpan in settings,
            // not one value per particle.
            float duration = RandomBetween(1f, 1.5f);
            settings.Duration = TimeSpan.FromSeconds(duration);


            settings.MinHorizontalVelocity = -250;
            settings.MaxHorizontalVelocity = 250;

            settings.MinVerticalVelocity = -250;
            settings.MaxVerticalVelocity = 250;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0f;

            settings.MinColor = Color.DarkGray;
            settings.MaxColor = Color.SaddleBrown;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 200;
            settings.MaxStartSize = 400;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 30;

            // Use particle blend.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

    }
}
