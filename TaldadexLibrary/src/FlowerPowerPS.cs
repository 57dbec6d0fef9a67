/*
 * Configures a fast blue-to-white burst whose particles fly up to 800 units per second on both
 * axes, spin quickly and shrink from 100 to 200 down to 0. A private static Random, shared by
 * every instance of this class, picks the lifetime through RandomBetween. The values reach the
 * ParticleSystem base through the InitializeSettings override.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
#endregion

namespace TaldadexLibrary
{
    /// <summary>
    /// Custom particle system for creating flower power fire effect
    /// </summary>
    public class FlowerPowerPS : ParticleSystem
    {
        public FlowerPowerPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\FlowerBulletTexture";

            settings.MaxParticles = 10000;

            // The lifetime is drawn once each time this method runs; a NextDouble of 0.2 gives
            // 0.25 + 0.2 * 0.25 = 0.3 seconds.
            float particleLifetime = RandomBetween(.25f, .5f);

            settings.Duration = TimeSpan.FromSeconds(particleLifetime);

            settings.MinHorizontalVelocity = -800;
            settings.MaxHorizontalVelocity = 800;

            settings.MinVerticalVelocity = -800;
            settings.MaxVerticalVelocity = 800;

            settings.Gravity = Vector3.Zero;

            // EndVelocity is 1 here, where most effects in this library use 0.
            settings.EndVelocity = 1;

            settings.MinColor = Color.Blue;
            settings.MaxColor = Color.White;

            // A range of plus or minus 10 is the second-fastest spin here, after PentaBitPS.
            settings.MinRotateSpeed = -10;
            settings.MaxRotateSpeed = 10;

            settings.MinStartSize = 100;
            settings.MaxStartSize = 200;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 0;

            // Use additive blending
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        public static Random Random
        {
            get { return random; }
        }

        static Random random = new Random();

        /// <summary>
        /// Returns a value in [min, max) because NextDouble lies in [0, 1).
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
