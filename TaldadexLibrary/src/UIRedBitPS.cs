/*
 * Configures a red bit splash from the BulletHitRed texture. Up to 1000 particles are thrown at up
 * to 150 sideways and 300 vertically, pulled by a gravity of 600, and shrink from 50–100 to 0–5.
 * Their lifetime of 2 to 5 seconds is chosen per settings call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    /// <summary>
    /// Red Bit Splash effect.
    /// </summary>
    public class UIRedBitPS : ParticleSystem
    {
        public UIRedBitPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\BulletHitRed";

            settings.MaxParticles = 1000;

            // This is the longest lifetime range in the set: a draw of 0.5 gives 2 + 0.5 × 3 = 3.5
            // seconds.
            float duration = RandomBetween(2, 5);
            settings.Duration = TimeSpan.FromSeconds(duration);

            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;

            settings.MinVerticalVelocity = -300;
            settings.MaxVerticalVelocity = 300;

            // This is the only effect in this set with nonzero gravity, and it pulls toward
            // negative Y.
            settings.Gravity = new Vector3(0, -600, 0);

            settings.EndVelocity = 1;

            settings.MinColor = Color.Red;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 50;
            settings.MaxStartSize = 100;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
