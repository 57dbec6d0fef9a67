/*
 * Sets up a yellow-to-white beam particle of size 400 that does not move and lives 0.05 seconds.
 * It has no gravity and no spin, and up to 10000 particles may be alive.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class YellowBeamPS : ParticleSystem
    {
        public YellowBeamPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\yellowBeam";

            settings.MaxParticles = 10000;

            settings.Duration = TimeSpan.FromSeconds(.05f);

            settings.MinHorizontalVelocity = 0.0f;
            settings.MaxHorizontalVelocity = 0.0f;
            settings.MinVerticalVelocity = 0.0f;
            settings.MaxVerticalVelocity = 0.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.White;
            // A start rotation of .01 and zero rotate speeds leave every particle at that small
            // fixed angle for its whole life.
            settings.StartRotation = .01f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 400;
            settings.MaxStartSize = 400;

            // The end size equals the start size, so the beam does not change size while it lives.
            settings.MinEndSize = 400;
            settings.MaxEndSize = 400;

            settings.SourceBlend = Blend.SourceAlpha;

            // The colour already drawn is weighted by its own alpha.
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
