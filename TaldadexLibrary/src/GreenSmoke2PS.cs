/*
 * Configures a dense dark green smoke burst of up to 25000 particles. They move at up to 250
 * either way on both axes and shrink from 400–600 toward 0–150. Their lifetime comes from a
 * generator belonging to this class.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class GreenSmoke2PS : ParticleSystem
    {
        public GreenSmoke2PS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\GreenSmoke2";

            settings.MaxParticles = 25000;

            // The lifetime range is wide: a draw of 0.2 gives 0.25 + 0.2 × 2.25 = 0.7 seconds.
            float duration = RandomBetween(0.25f, 2.5f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            settings.MinHorizontalVelocity = -250;
            settings.MaxHorizontalVelocity = 250;

            settings.MinVerticalVelocity = -250;
            settings.MaxVerticalVelocity = 250;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            // Colors are given as RGB bytes, which keeps the range between a dark green and a mid
            // green.
            settings.MinColor = new Color(0, 50, 0);
            settings.MaxColor = new Color(30, 120, 30);

            settings.MinRotateSpeed = -5;
            settings.MaxRotateSpeed = 5;

            settings.MinStartSize = 400;
            settings.MaxStartSize = 600;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 150;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// The result lies in [min, max). When min equals max it always returns min.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
