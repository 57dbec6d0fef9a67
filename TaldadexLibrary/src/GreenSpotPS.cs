/*
 * Configures a green glow particle system: up to 50000 particles, each lasting 0.5 s, drifting at
 * most 75 units per second per axis with no gravity or spin, tinted green to pale green, and
 * shrinking from 50 to 100 down to 0 to 10.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldadexLibrary
{
    public class GreenSpotPS : ParticleSystem
    {
        public GreenSpotPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\GreenSpot";
            settings.MaxParticles = 50000;
            settings.Duration = TimeSpan.FromSeconds(.5f);

            settings.MinHorizontalVelocity = -75;
            settings.MaxHorizontalVelocity = 75;

            settings.MinVerticalVelocity = -75;
            settings.MaxVerticalVelocity = 75;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Green;
            settings.MaxColor = Color.PaleGreen;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 50;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 10;

            // SourceAlpha scales the incoming texel by its own alpha, and DestinationAlpha scales
            // the existing pixel by the target's alpha, before the two are added.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
