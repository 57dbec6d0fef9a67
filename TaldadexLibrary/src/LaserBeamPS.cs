/*
 * Sets up a particle system for laser-beam flashes. The ParticleSystem base does the work, and
 * this subclass only fills in the settings it reads. Particles get no spread in speed or size and
 * are tinted between pale turquoise and white.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary

{
    public class LaserBeamPS : ParticleSystem
    {
        #region Create Particle System
        public LaserBeamPS(Game game, ContentManager content) : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\LaserBeam";
            settings.MaxParticles = 1000;

            // 0.025 seconds is about one and a half frames at 60 frames per second.
            settings.Duration = TimeSpan.FromSeconds(.025f);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0.0f, 0, 0);

            settings.EndVelocity = 1;

            settings.MinColor = Color.PaleTurquoise;
            settings.MaxColor = Color.White;

            settings.StartRotation = 0.01f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Start and end sizes are both 250, so each particle keeps one size throughout.
            settings.MinStartSize = 250;
            settings.MaxStartSize = 250;

            settings.MinEndSize = 250;
            settings.MaxEndSize = 250;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        #endregion
    }
}
