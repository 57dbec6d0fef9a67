/*
 * Configures an engine flame particle system: at most 1000 particles, each living 0.25 s, spread
 * wide sideways but little vertically, pulled hard along negative Y, turning slowly, shrinking
 * from size 100 to 0, and tinted red to white.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldadexLibrary
{
    public class EngineFlame2PS : ParticleSystem
    {
        public EngineFlame2PS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\enginefire2";
            settings.MaxParticles = 1000;
            settings.Duration = TimeSpan.FromSeconds(.25f);

            settings.MinHorizontalVelocity = -25;
            settings.MaxHorizontalVelocity = 25;

            settings.MinVerticalVelocity = -5;
            settings.MaxVerticalVelocity = 5;

            // The pull of -1000 on Y far outweighs the ±5 vertical launch speed, so motion along Y
            // comes mostly from this gravity.
            settings.Gravity = new Vector3(0, -1000, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Red;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 100;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 0;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
