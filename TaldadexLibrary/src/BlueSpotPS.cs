/*
 * Sets up a dark-to-light blue spot particle system with a fixed 0.2-second lifetime and up to
 * 10000 particles. Particles spread within ±125 on both axes, have no gravity or spin, start 100
 * to 200 in size and end 0 to 25.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary {
    public class BlueSpotPS : ParticleSystem {
        public BlueSpotPS(Game game, ContentManager content)
            : base(game, content) {
        }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\BlueSpot";

            // This is the cap on particles alive at once for this system. It is the highest of the
            // blue effects here, alongside the other 10000-particle systems.
            settings.MaxParticles = 10000;

            settings.Duration = TimeSpan.FromSeconds(.2f);

            settings.MinHorizontalVelocity = -125.0f;
            settings.MaxHorizontalVelocity = 125.0f;
            settings.MinVerticalVelocity = -125.0f;
            settings.MaxVerticalVelocity = 125.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.DarkBlue;
            settings.MaxColor = Color.LightBlue;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // The end sizes are far below these start sizes, so the spot shrinks over its short
            // life.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 200;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 25;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
