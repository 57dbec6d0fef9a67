/*
 * Configures a fast red-to-white burst by filling the ParticleSettings from the base
 * ParticleSystem. The lifetime of 0.25 to 0.5 seconds comes from the class-wide Random once per
 * call. Speed reaches ±400 on both axes, and particles shrink from 200–400 to 0–30.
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
    public class ExplosionPS : ParticleSystem
    {

        static Random random = new Random();
        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Result lies in [min, max). A draw of 0.8 gives 0.25 + 0.8 × 0.25 = 0.45 seconds for the
        /// lifetime below.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public ExplosionPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\explosion";

            settings.MaxParticles = 4000;

            float duration = RandomBetween(0.25f, 0.5f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            // The same ±400 limit on both axes gives a square spread. Among these burst systems,
            // only the purple spot's ±750 is faster.
            settings.MinHorizontalVelocity = -400;
            settings.MaxHorizontalVelocity = 400;

            settings.MinVerticalVelocity = -400;
            settings.MaxVerticalVelocity = 400;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0f;

            settings.MinColor = Color.Red;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // Particles end at no more than 30, under a sixth of the smallest start size.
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
