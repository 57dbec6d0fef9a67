/*
 * Sets up an orange-to-red missile glow using the red spot texture. Each particle lives 0.4
 * seconds and spreads within ±75 on both axes with no gravity or spin. Particles start 80 to 200
 * in size and end 0 to 10, with up to 10000 alive.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class OrangeMissilePS : ParticleSystem
    {
        public OrangeMissilePS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\RedSpot";

            settings.MaxParticles = 10000;

            settings.Duration = TimeSpan.FromSeconds(.4f);

            settings.MinHorizontalVelocity = -75.0f;
            settings.MaxHorizontalVelocity = 75.0f;
            settings.MinVerticalVelocity = -75.0f;
            settings.MaxVerticalVelocity =75.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Orange;
            settings.MaxColor = Color.Red;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;
            // The wide start range from 80 to 200 gives uneven blob sizes, and all of them fall
            // toward 0 to 10.
            settings.MinStartSize =  80;
            settings.MaxStartSize = 200;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 10;

            settings.SourceBlend = Blend.SourceAlpha;

            // The background colour is weighted by the destination alpha.
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
