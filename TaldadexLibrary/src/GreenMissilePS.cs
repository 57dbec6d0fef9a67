/*
 * Configures a smoke trail from the GreenSmoke texture, with up to 10000 particles, a fixed 0.5
 * second Duration and colors from Green to Yellow. Unlike most of these particle classes, its end
 * sizes are larger than its start sizes, so the range grows rather than shrinks.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldadexLibrary {
    public class GreenMissilePS : ParticleSystem {
        public GreenMissilePS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\GreenSmoke";
            settings.MaxParticles = 10000;
            settings.Duration = TimeSpan.FromSeconds(0.50);
            // Velocities run symmetrically from -150 to 150 on both axes.
            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;
            settings.MinVerticalVelocity = -150;
            settings.MaxVerticalVelocity = 150;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            settings.MinColor = Color.Green;
            settings.MaxColor = Color.Yellow;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;
            // Start sizes of 50 to 150 lead to end sizes of 200 to 400, at least 50 larger than
            // any start size.
            settings.MinStartSize = 50;
            settings.MaxStartSize = 150;
            settings.MinEndSize = 200f;
            settings.MaxEndSize = 400f;
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
