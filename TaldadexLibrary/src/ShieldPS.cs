/*
 * Sets up a large shield particle of size 500 that does not move, lives 0.05 seconds and shades
 * from dark blue to white. Its start rotation is drawn between -3 and 3 each time the settings are
 * filled in, and its rotate speed ranges over ±10.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class ShieldPS : ParticleSystem
    {
        /// <summary>
        /// One generator shared by all instances of this class, used only for the start rotation
        /// here.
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
            // Scales NextDouble into [min, max). For example, (-3, 3) with a draw of .75 gives -3
            // + .75 × 6 = 1.5.
            return min + (float)random.NextDouble() * (max - min);
        }

        public ShieldPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\Shield";

            settings.MaxParticles = 1000;
            settings.Duration = TimeSpan.FromSeconds(.05f);

            settings.MinHorizontalVelocity = 0.0f;
            settings.MaxHorizontalVelocity = 0.0f;
            settings.MinVerticalVelocity = 0.0f;
            settings.MaxVerticalVelocity = 0.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.DarkBlue;
            settings.MaxColor = Color.White;
            // Drawn once per settings call, so the single stored StartRotation differs between
            // calls but not within one settings object.
            float startRot = RandomBetween(-3, 3);
            settings.StartRotation = startRot;
            settings.MinRotateSpeed = -10;
            settings.MaxRotateSpeed = 10;

            // Start and end sizes are equal at 500, so the shield keeps one size across its life.
            settings.MinStartSize = 500;
            settings.MaxStartSize = 500;

            settings.MinEndSize = 500;
            settings.MaxEndSize = 500;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
