/*
 * Configures a yellow-to-purple blast with the largest capacity here, 20000 particles. Unlike the
 * other systems, it randomises two settings from the class-wide Random on each call: the lifetime
 * of 0.1 to 0.2 seconds and a starting rotation. Spin of ±6 is the fastest of these systems.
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
    public class PentaBlastPS : ParticleSystem
    {

        static Random random = new Random();
        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Linear map into [min, max). RandomBetween(-180, 180) with a draw of 0.75 gives -180 +
        /// 0.75 × 360 = 90.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public PentaBlastPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\PentaBlast";

            settings.MaxParticles = 20000;

            float duration = RandomBetween(0.1f, 0.2f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            settings.MinHorizontalVelocity = -200;
            settings.MaxHorizontalVelocity = 200;

            settings.MinVerticalVelocity = -200;
            settings.MaxVerticalVelocity = 200;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0f;

            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.Purple;

            // A single value in [-180, 180) is stored in settings for this call, not one per
            // particle.
            settings.StartRotation = RandomBetween(-180, 180);

            settings.MinRotateSpeed = -6;
            settings.MaxRotateSpeed = 6;

            // End sizes reach up to 150, so some particles stay as large as the smallest start
            // size.
            settings.MinStartSize = 150;
            settings.MaxStartSize = 300;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 150;

            // Use particle blend.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;

        }

    }
}
