/*
 * Configures a particle system for short purple-to-white spots. Its settings override allows up to
 * 10000 particles and a fixed 0.2-second duration. It sets ±125 velocity on both axes, no gravity
 * and no spin. Sizes shrink from 100–150 to 0–25.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class PurpleSpot2PS : ParticleSystem
    {        

        public PurpleSpot2PS(Game game, ContentManager content)
            : base(game, content)
        {
        }


        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\purpleSpot";
            settings.MaxParticles = 10000;

            // A constant duration; no value here is randomised by this class.
            settings.Duration = TimeSpan.FromSeconds(.2f);

            settings.MinHorizontalVelocity = -125;
            settings.MaxHorizontalVelocity = 125;


            settings.MinVerticalVelocity = -125;
            settings.MaxVerticalVelocity = 125;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Purple;
            settings.MaxColor = Color.White;

            // Both rotate-speed bounds are zero, leaving no spin range.
            settings.MinRotateSpeed = 0f;
            settings.MaxRotateSpeed = 0f;

            // The start sizes sit above the end sizes of 0–25, so spots shrink toward nothing.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 150;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 25;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
