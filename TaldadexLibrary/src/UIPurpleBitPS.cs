/*
 * Configures a long-lived magenta-to-white spray that falls. Particles live 2 to 5 seconds, drawn
 * once per call from the class-wide Random. They are thrown up to ±300 vertically and ±150
 * sideways, pulled toward -Y, and shrink from 50–100 to 0–5.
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
    public class UIPurpleBitPS : ParticleSystem
    {

        static Random random = new Random();
        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Maps NextDouble onto [min, max). A draw of 0.5 gives 2 + 0.5 × 3 = 3.5 seconds.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public UIPurpleBitPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\BulletHitPurple";

            settings.MaxParticles = 1000;

            float duration = RandomBetween(2f, 5f);
            settings.Duration = TimeSpan.FromSeconds(duration);


            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;

            settings.MinVerticalVelocity = -300;
            settings.MaxVerticalVelocity = 300;

            // This is the only system here with negative Y gravity, and EndVelocity is 1 where
            // every other system uses 0.
            settings.Gravity = new Vector3(0, -600, 0);
            settings.EndVelocity = 1f;

            // Full red and blue with no green.
            settings.MinColor = new Color(255, 0, 255);
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 50;
            settings.MaxStartSize = 100;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            // Use particle blend.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

    }
}
