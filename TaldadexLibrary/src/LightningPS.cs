/*
 * Configures a lightning flash: pale turquoise to white sprites that stay still, never spin and
 * live only 0.02 seconds at a large size. The start angle is picked at random through
 * RandomBetween, backed by a private static Random shared by every instance of this class. The
 * values reach the ParticleSystem base through the InitializeSettings override.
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
    public class LightningPS : ParticleSystem
    {
        public LightningPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\Lightning";

            settings.MaxParticles = 1000;

            // At 0.02 seconds this is the shortest lifetime among these effects, giving a flicker
            // rather than a lasting glow.
            settings.Duration = TimeSpan.FromSeconds(.02f);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity =0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = Vector3.Zero;

            settings.EndVelocity = 0;

            settings.MinColor = Color.PaleTurquoise;
            settings.MaxColor = Color.White;

            // The angle is drawn once each time this method runs; a NextDouble of 0.75 gives -180
            // + 0.75 * 360 = 90.
            float particleRotation = RandomBetween(-180, 180);

            settings.StartRotation = particleRotation;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // The start and end ranges are identical, from 250 to 1750, which is the widest size
            // spread of these effects.
            settings.MinStartSize = 250;
            settings.MaxStartSize = 1750;

            settings.MinEndSize = 250;
            settings.MaxEndSize = 1750;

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
        /// Returns a value in [min, max) because NextDouble lies in [0, 1).
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
