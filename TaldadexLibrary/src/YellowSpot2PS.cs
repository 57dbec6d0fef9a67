/*
 * Configures a short yellow to white spot burst loaded from the purpleSpot texture. Up to 10000
 * non-rotating particles spread at up to 125 on each axis and shrink from 100–150 to 0–25 over a
 * fixed 0.2 seconds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class YellowSpot2PS : ParticleSystem
    {
        public YellowSpot2PS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\purpleSpot";
            settings.MaxParticles = 10000;
            // The duration is fixed, and this class has no random helper of its own.
            settings.Duration = TimeSpan.FromSeconds(0.20f);
            settings.MinHorizontalVelocity = -125.0f;
            settings.MaxHorizontalVelocity = 125.0f;
            settings.MinVerticalVelocity = -125.0f;
            settings.MaxVerticalVelocity = 125.0f;
            settings.Gravity = new Vector3(0.0f, 0.0f, 0.0f);
            settings.EndVelocity = 0.0f;
            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.White;
            // Both spin limits are 0, so the spots never turn.
            settings.MinRotateSpeed = 0f;
            settings.MaxRotateSpeed = 0f;
            settings.MinStartSize = 100;
            settings.MaxStartSize = 150;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 25;
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
