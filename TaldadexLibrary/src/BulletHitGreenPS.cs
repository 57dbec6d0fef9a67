/*
 * Configures a particle effect that throws green-to-white sprites mostly sideways and shrinks them
 * almost to nothing, with a lifetime picked at random. The ParticleSystem base receives the values
 * through the InitializeSettings override. A private static Random, shared by every instance of
 * this class, backs the RandomBetween helper that picks the lifetime.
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
    /// Custom particle system for creating blast green explosion effect
    /// </summary>
    public class BulletHitGreenPS : ParticleSystem
    {
        public BulletHitGreenPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\BulletHitGreen";

            settings.MaxParticles = 1000;

            // The lifetime is drawn once each time this method runs, not per particle here; a
            // NextDouble of 0.4 gives 0.25 + 0.4 * 0.25 = 0.35 seconds.
            float particleLifetime = RandomBetween(.25f, .50f);

            settings.Duration = TimeSpan.FromSeconds(particleLifetime);

            // The horizontal speed range is five times the vertical one, so the burst spreads
            // wider than it is tall.
            settings.MinHorizontalVelocity = -400;
            settings.MaxHorizontalVelocity = 400;

            settings.MinVerticalVelocity = -80;
            settings.MaxVerticalVelocity = 80;

            settings.Gravity = Vector3.Zero;

            settings.EndVelocity = 0;

            settings.MinColor = Color.Green;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 75;
            settings.MaxStartSize = 125;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        public static Random Random
        {
            get { return random; }
        }

        static Random random = new Random();

        /// <summary>
        /// Returns a value in [min, max) because NextDouble lies in [0, 1); if min exceeds max, the
        /// range simply runs backwards.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
