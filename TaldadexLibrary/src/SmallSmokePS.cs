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
    /// <summary>
    /// Particle preset for small smoke puffs that spread out and grow as they fade.
    /// </summary>
    public class SmallSmokePS : ParticleSystem
    {

        /// <summary>
        /// One static generator per class, shared by all instances of this preset.
        /// </summary>
        static Random random = new Random();
        public static Random Random
        {
            get { return random; }
        }

        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public SmallSmokePS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\smoke";

            settings.MaxParticles = 4000;

            // Drawn once at setup, so the whole system uses one lifetime between 1 and 1.5
            // seconds.
            float duration = RandomBetween(1f, 1.5f);
            settings.Duration = TimeSpan.FromSeconds(duration);


            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;

            settings.MinVerticalVelocity = -150;
            settings.MaxVerticalVelocity = 150;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0f;

            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // Puffs start at up to 30 and grow to 100 to 200, so smoke widens over its life.
            settings.MinStartSize = 0;
            settings.MaxStartSize = 30;
            settings.MinEndSize = 100;
            settings.MaxEndSize = 200;

            // Use particle blend.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;

        }

    }
}
