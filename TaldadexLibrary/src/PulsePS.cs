/*
 * Sets up a particle system for turquoise pulse particles, supplying only settings for the
 * ParticleSystem base. Particles get zero velocity and gravity, spin at a random speed between -1
 * and 1, and last a quarter of a second.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary

{
    public class PulsePS : ParticleSystem
    {
        #region Create Particle System
        public PulsePS(Game game, ContentManager content) : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\Pulse";
            settings.MaxParticles = 500;

            settings.Duration = TimeSpan.FromSeconds(.25);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Turquoise;
            settings.MaxColor = Color.White;

            settings.StartRotation = 0;

            settings.MinRotateSpeed = -1.0f;
            settings.MaxRotateSpeed = 1.0f;

            settings.MinStartSize = 100;
            settings.MaxStartSize = 100;

            // An end size of 3000 against a start size of 100 is a thirtyfold growth, so each
            // pulse swells quickly across its 0.25 seconds.
            settings.MinEndSize = 3000;
            settings.MaxEndSize = 3000;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        #endregion
    }
}
