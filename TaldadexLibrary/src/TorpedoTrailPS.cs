/*
 * Sets up a yellow-to-light-yellow torpedo trail whose particles do not move or spin. Each lasts
 * 0.25 seconds and shrinks from size 25 to 40 down to 0, with up to 2000 alive.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class TorpedoTrailPS : ParticleSystem
    {
        public TorpedoTrailPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\TorpedoTrail";

            settings.MaxParticles = 2000;

            settings.Duration = TimeSpan.FromSeconds(.25f);

            // All speeds are zero, so each trail particle stays where it was emitted and the
            // trail's shape comes from successive emit positions.
            settings.MinHorizontalVelocity = 0.0f;
            settings.MaxHorizontalVelocity = 0.0f;
            settings.MinVerticalVelocity = 0.0f;
            settings.MaxVerticalVelocity = 0.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.LightYellow;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 25;
            settings.MaxStartSize = 40;

            // Both end bounds are 0, so every trail particle shrinks to nothing by the end of its
            // quarter second.
            settings.MinEndSize = 0;
            settings.MaxEndSize = 0;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
