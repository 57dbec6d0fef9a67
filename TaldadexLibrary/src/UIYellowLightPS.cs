/*
 * Sets up a yellow-to-light-yellow UI light using the bullet-hit-yellow texture. It has a fixed
 * 0.4-second lifetime, a ±125 spread, no gravity and a spin within ±4. Particles grow from size 0
 * to 10 up to 250 to 450, and at most 100 exist at once.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary {
    public class UIYellowLightPS : ParticleSystem {
        public UIYellowLightPS(Game game, ContentManager content)
            : base(game, content) {

        }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\BulletHitYellow";

            // This is the smallest particle cap in these systems, which limits the light to 100
            // live particles.
            settings.MaxParticles = 100;
            settings.Duration = TimeSpan.FromSeconds(.4f);

            settings.MinHorizontalVelocity = -125;
            settings.MaxHorizontalVelocity = 125;
            settings.MinVerticalVelocity = -125;
            settings.MaxVerticalVelocity = 125;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.LightYellow;

            settings.MinRotateSpeed = -4;
            settings.MaxRotateSpeed = 4;

            settings.MinStartSize = 0;
            settings.MaxStartSize = 10;

            // End sizes far above the start sizes make each light swell outward over its life.
            settings.MinEndSize = 250;
            settings.MaxEndSize = 450;
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
