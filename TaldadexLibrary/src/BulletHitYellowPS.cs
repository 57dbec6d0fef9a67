/*
 * Matches BulletHitPS value for value, except for the BulletHitYellow texture and a MinColor of
 * Yellow instead of LightBlue. It has its own static Random and RandomBetween, separate from the
 * ones in BulletHitPS, and the override uses them to pick a Duration each time it runs.
 */
using TaldadexLibrary;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldadexLibrary {
    public class BulletHitYellowPS : ParticleSystem {
        public BulletHitYellowPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\BulletHitYellow";
            settings.MaxParticles = 1000;

            // One draw per call yields a single Duration between 0.25 and 0.50 seconds; two
            // instances will usually get different values.
            float duration = RandomBetween(0.25f, 0.50f);

            settings.Duration = TimeSpan.FromSeconds(duration);
            settings.MinHorizontalVelocity = -400;
            settings.MaxHorizontalVelocity = 400;
            settings.MinVerticalVelocity = -80;
            settings.MaxVerticalVelocity = 80;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            // Colors range from Yellow to White, the only values that differ from the blue
            // variant.
            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;
            settings.MinStartSize = 75f;
            settings.MaxStartSize = 125f;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 5f;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        public static Random Random {
            get { return random; }
        }

        /// <summary>
        /// Maps NextDouble into [min, max), so max itself is never returned; with (0.25, 0.50), a
        /// draw of 0.2 gives 0.30.
        /// </summary>
        public static float RandomBetween(float min, float max) {
            return min + (float)random.NextDouble() * (max - min);
        }

        static Random random = new Random();
    }
}
