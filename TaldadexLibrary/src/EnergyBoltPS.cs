/*
 * Configures a brief light-blue impact spark system with room for 10000 particles.
 * InitializeSettings fills the base ParticleSettings, drawing a lifetime of 0.1 to 0.2 seconds
 * from the class-wide Random once per call and fixing every other value.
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
    public class EnergyBoltPS : ParticleSystem
    {

        static Random random = new Random();
        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Scales NextDouble's [0, 1) into [min, max). A draw of 0.3 gives 0.1 + 0.3 × 0.1 = 0.13
        /// seconds for the lifetime.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public EnergyBoltPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\BulletHit";


            settings.MaxParticles = 10000;

            float duration = RandomBetween(0.1f, 0.2f);
            settings.Duration = TimeSpan.FromSeconds(duration);


            settings.MinHorizontalVelocity = -100;
            settings.MaxHorizontalVelocity = 100;

            settings.MinVerticalVelocity = -100;
            settings.MaxVerticalVelocity = 100;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0f;

            settings.MinColor = Color.LightBlue;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // Start sizes of 100 to 150 shrink to a fixed 50, so particles end at a third to a
            // half of their start size instead of vanishing.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 150;
            settings.MinEndSize = 50;
            settings.MaxEndSize = 50;

            // Use particle blend.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

    }
}
