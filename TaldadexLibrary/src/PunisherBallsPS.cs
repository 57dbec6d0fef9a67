/*
 * Sets up a blue-to-light-blue ball effect with a 0.1-second lifetime. Particles have small ±10
 * speeds on both axes and no gravity. They start 50 to 75 in size and end 0 to 25, with up to
 * 10000 alive.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class PunisherBallsPS : ParticleSystem
    {
        public PunisherBallsPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PunisherBalls";

            settings.MaxParticles = 10000;
            settings.Duration = TimeSpan.FromSeconds(.1f);

            settings.MinHorizontalVelocity = -10.0f;
            settings.MaxHorizontalVelocity = 10.0f;
            settings.MinVerticalVelocity = -10.0f;
            settings.MaxVerticalVelocity = 10.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Blue;
            settings.MaxColor = Color.LightBlue;
            settings.StartRotation = 0;
            // A rotate speed range of ±20 is ten times the ±2 used by several other systems here,
            // so these particles spin much faster.
            settings.MinRotateSpeed = -20;
            settings.MaxRotateSpeed = 20;

            settings.MinStartSize = 50;
            settings.MaxStartSize = 75;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 25;

            settings.SourceBlend = Blend.SourceAlpha;

            // Background colour is scaled by the destination alpha.
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
