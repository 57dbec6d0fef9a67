/*
 * Configures a short smoke trail from the smoke texture. Up to 8000 light gray to white puffs
 * drift at up to 25 either way on each axis and expand from 25 to between 75 and 150 over half a
 * second.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    /// <summary>
    /// Gray Smoke effect.
    /// </summary>
    public class SmokeTrailPS : ParticleSystem
    {
        public SmokeTrailPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\smoke";

            settings.MaxParticles = 8000;

            // The duration is fixed here, unlike the effects that draw one at random.
            settings.Duration = TimeSpan.FromSeconds(0.5f);

            settings.MinHorizontalVelocity = -25;
            settings.MaxHorizontalVelocity = 25;

            settings.MinVerticalVelocity = -25;
            settings.MaxVerticalVelocity = 25;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // The start size is fixed while the end size varies, so the puffs differ only in how
            // far they grow.
            settings.MinStartSize = 25;
            settings.MaxStartSize = 25;
            settings.MinEndSize = 75;
            settings.MaxEndSize = 150;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
