/*
 * Configures a turquoise-to-white beam effect whose particles neither move, rotate nor change
 * size. Each particle lives only 0.05 seconds, so a beam that stays visible needs fresh particles
 * every few hundredths of a second. The values reach the ParticleSystem base through the
 * InitializeSettings override.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
#endregion

namespace TaldadexLibrary
{
    public class CannonBeamPS : ParticleSystem
    {
        public CannonBeamPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\beam";

            settings.MaxParticles = 10000;

            settings.Duration = TimeSpan.FromSeconds(.05f);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = Vector3.Zero;

            settings.EndVelocity = 0;

            settings.MinColor = Color.Turquoise;
            settings.MaxColor = Color.White;

            // A fixed start angle of 0.1 together with zero rotate speed keeps every beam sprite
            // at the same tilt.
            settings.StartRotation = .1f;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Start and end sizes are both 400, so a sprite keeps one size for its whole life.
            settings.MinStartSize = 400;
            settings.MaxStartSize = 400;

            settings.MinEndSize = 400;
            settings.MaxEndSize = 400;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
