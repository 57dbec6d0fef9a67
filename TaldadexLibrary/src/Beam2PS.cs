/*
 * Sets up a particle system that draws the beam texture as large particles that do not travel:
 * every velocity, the gravity and the end velocity are zero. Start and end size are both 300, each
 * particle lasts 0.1 seconds, and colours run from turquoise to white.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class Beam2PS : ParticleSystem
    {
        public Beam2PS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\beam";

            settings.MaxParticles = 5000;

            settings.Duration = TimeSpan.FromSeconds(.1f);

            settings.MinHorizontalVelocity = 0.0f;
            settings.MaxHorizontalVelocity = 0.0f;
            settings.MinVerticalVelocity = 0.0f;
            settings.MaxVerticalVelocity = 0.00f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Turquoise;
            settings.MaxColor = Color.White;
            settings.StartRotation = 0;
            // Even with no movement, a rotate speed between 1 and 2 keeps every beam particle
            // spinning.
            settings.MinRotateSpeed = 1;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 300;
            settings.MaxStartSize = 300;

            settings.MinEndSize = 300;
            settings.MaxEndSize = 300;

            // The source colour is weighted by its own alpha, and the colour already on screen is
            // weighted by the destination alpha.
            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
