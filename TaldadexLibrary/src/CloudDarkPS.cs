/*
 * Sets up a slow, very large grey smoke system, filling in the ParticleSettings that the base
 * ParticleSystem provides. A class-wide Random picks a lifetime between 4 and 8.5 seconds; every
 * other value is fixed. The sizes are about ten times those of the cloud and explosion systems
 * beside it.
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
    public class CloudDarkPS : ParticleSystem
    {

        static Random random = new Random();
        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Linear map of NextDouble onto [min, max). A draw of 0.5 gives the lifetime below 4 + 0.5
        /// × 4.5 = 6.25 seconds.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public CloudDarkPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\smoke";

            settings.MaxParticles = 4000;

            float duration = RandomBetween(4f, 8.5f);
            settings.Duration = TimeSpan.FromSeconds(duration);


            settings.MinHorizontalVelocity = -50;
            settings.MaxHorizontalVelocity = 50;

            settings.MinVerticalVelocity = -50;
            settings.MaxVerticalVelocity = 50;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0f;

            settings.MinColor = Color.DarkGray;
            settings.MaxColor = Color.Gray;

            // Spin of ±0.2 and speed of ±50 are a tenth and a fifth of the brown cloud's ±2 and
            // ±250, so each puff turns and drifts much less.
            settings.MinRotateSpeed = -0.2f;
            settings.MaxRotateSpeed = 0.2f;

            // Particles start at 4000 to 8000 and end at 500 to 2000, so even the smallest end
            // size is larger than most start sizes in the other systems.
            settings.MinStartSize = 4000;
            settings.MaxStartSize = 8000;

            settings.MinEndSize = 500;
            settings.MaxEndSize = 2000;

            // Use particle blend.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

    }
}
