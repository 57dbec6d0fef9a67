/*
 * Configures a particle system by filling the ParticleSettings object handed to this override:
 * RedSpot texture, at most 25000 particles living 0.4 s each, no gravity or spin, a yellowish
 * tint, and large starting sizes that shrink to almost nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldadexLibrary
{
    public class AuroraPurpleBigPS : ParticleSystem
    {
        public AuroraPurpleBigPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\RedSpot";
            settings.MaxParticles = 25000;
            settings.Duration = TimeSpan.FromSeconds(.4f);

            settings.MinHorizontalVelocity = -75;
            settings.MaxHorizontalVelocity = 75;

            settings.MinVerticalVelocity = -75;
            settings.MaxVerticalVelocity = 75;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            // Color(150, 150, 0) is an opaque dark yellow, so the tint range runs from it up to
            // full Yellow.
            settings.MinColor = new Color(150, 150, 0);
            settings.MaxColor = Color.Yellow;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Starting at 300 to 400 and ending at 0 to 10 makes each particle shrink sharply over
            // its short life.
            settings.MinStartSize = 300;
            settings.MaxStartSize = 400;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 10;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
