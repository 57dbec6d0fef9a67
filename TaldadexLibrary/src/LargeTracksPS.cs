/*
 * Configures a track mark from the Tracks texture. Its particles never move, spin or change size,
 * stay at 250 units, and are tinted between dark gray and brown. Their lifetime of 2 to 2.5
 * seconds is drawn once per settings call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class LargeTracksPS : ParticleSystem
    {
        public LargeTracksPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\Tracks";
            /// Max particles around 4000 for background explosion.
            settings.MaxParticles = 4000;

            float duration = RandomBetween(2, 2.5f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.DarkGray;
            settings.MaxColor = Color.SaddleBrown;


            // The start rotation is fixed at 0.01 and both spin limits are zero, so no random turn
            // is added.
            settings.StartRotation = .01f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Start and end sizes are both 250, so the mark keeps the same size for its whole
            // life.
            settings.MinStartSize = 250;
            settings.MaxStartSize = 250;
            settings.MinEndSize = 250;
            settings.MaxEndSize = 250;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// For example, RandomBetween(2, 2.5f) with a draw of 0.4 returns 2.2.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
