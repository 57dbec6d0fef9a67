/*
 * Configures a ParticleSystem of 400-unit quads that live 0.05 seconds, with no random velocity or
 * turning. Up to 10000 may be alive, and AddParticle drops any beyond that.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// Purple beam segments, like YellowBeamPS.
    /// </summary>
    public class PurpleBeamPS : ParticleSystem
    {
        public PurpleBeamPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\beam";
            settings.MaxParticles = 10000;
            settings.Duration = TimeSpan.FromSeconds(.05f);

            settings.MinHorizontalVelocity = 0.0f;
            settings.MaxHorizontalVelocity = 0.0f;
            settings.MinVerticalVelocity = 0.0f;
            settings.MaxVerticalVelocity = 0.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            // Each particle gets its own random blend of purple and white, and its alpha falls
            // linearly to zero by the end of the 0.05 seconds.
            settings.MinColor = Color.Purple;
            settings.MaxColor = Color.White;

            // Each particle's rotation is 0.01 radians plus the rotation passed to AddParticle;
            // with a zero rotate speed it keeps that angle for its whole life.
            settings.StartRotation = .01f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 400;
            settings.MaxStartSize = 400;
            settings.MinEndSize = 400;
            settings.MaxEndSize = 400;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
