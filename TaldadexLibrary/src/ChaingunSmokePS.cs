/*
 * Configures a particle system for grey-to-white smoke. Its settings override gives it room for
 * 500 particles and a fixed 0.2-second duration. It has no gravity and a start size of 25 that
 * grows to 200–400. Unlike the systems with a static Random, no value here is randomised by the
 * class itself.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class ChaingunSmokePS : ParticleSystem
    {        

        public ChaingunSmokePS(Game game, ContentManager content)
            : base(game, content)
        {
        }


        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\smoke";
            settings.MaxParticles = 500;

            // Fixed duration, so every call to this override gives the same 0.2 seconds.
            settings.Duration = TimeSpan.FromSeconds(.2f);

            settings.MinHorizontalVelocity = -25;
            settings.MaxHorizontalVelocity = 25;

            settings.MinVerticalVelocity = 5;
            settings.MaxVerticalVelocity = -5;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2f;
            settings.MaxRotateSpeed = 2f;

            // Both start-size bounds are 25, so there is no spread in starting size.
            settings.MinStartSize = 25;
            settings.MaxStartSize = 25;

            // The end sizes of 200–400 are far above the start, so the puff widens as it ages.
            settings.MinEndSize = 200;
            settings.MaxEndSize = 400;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
