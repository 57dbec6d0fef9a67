/*
 * Sets up a yellow-to-white spark burst using the white spot texture, with a fixed 0.25-second
 * lifetime. Speeds reach ±2000 on both axes with no gravity or spin, and particles shrink from
 * size 100 to 200 down to 0 to 50.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary {
    public class WhiteSparkPS : ParticleSystem {
        public WhiteSparkPS(Game game, ContentManager content)
            : base(game, content) {
        }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\whiteSpot";

            // At 20000, this is the highest particle cap here, suited to many simultaneous sparks.
            settings.MaxParticles = 20000;

            settings.Duration = TimeSpan.FromSeconds(.25f);

            // ±2000 is the widest speed range in these systems.
            settings.MinHorizontalVelocity = -2000.0f;
            settings.MaxHorizontalVelocity = 2000.0f;
            settings.MinVerticalVelocity = -2000.0f;
            settings.MaxVerticalVelocity = 2000.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;
            settings.MinStartSize = 100;
            settings.MaxStartSize = 200;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 50;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
