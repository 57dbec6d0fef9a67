/*
 * Configures a light grey to white burst whose particles spread up to 150 units per second on both
 * axes and shrink from up to 50 to at most 5, with the lifetime picked at random. A private static
 * Random, shared by every instance of this class, backs RandomBetween. The values reach the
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
    /// Custom particle system for creating flash white explosion
    /// </summary>
    public class UIWhiteDropletsPS : ParticleSystem
    {
        public UIWhiteDropletsPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\BulletHitWhite";

            settings.MaxParticles = 10000;

            // The lifetime is drawn once each time this method runs; a NextDouble of 0.6 gives
            // 0.25 + 0.6 * 0.25 = 0.4 seconds.
            float particleLifetime = RandomBetween(.25f, .5f);

            settings.Duration = TimeSpan.FromSeconds(particleLifetime);

            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;

            settings.MinVerticalVelocity = -150;
            settings.MaxVerticalVelocity = 150;

            settings.Gravity = Vector3.Zero;

            // EndVelocity is 1 here, as in FlowerPowerPS, where the other effects use 0.
            settings.EndVelocity = 1;

            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 0;
            settings.MaxStartSize = 50;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            // Use additive blending
            settings.SourceBlend = Blend.InverseSourceAlpha;
            // The source colour is weighted by 1 minus its own alpha and the destination by 1
            // minus the destination alpha, unlike the SourceAlpha and DestinationAlpha pair used
            // by most effects here.
            settings.DestinationBlend = Blend.InverseDestinationAlpha;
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
