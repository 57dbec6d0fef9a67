/*
 * Configures a bright burst from the whiteSpot texture, with up to 20000 particles, a fixed 0.40
 * second Duration and colors from Yellow to White. Everything is constant and nothing is drawn at
 * random when the override runs.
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
    public class WhiteSpot2PS : ParticleSystem {
        public WhiteSpot2PS(Game game, ContentManager content): base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            // Written as an escaped string, this path follows the same form as the verbatim paths
            // elsewhere.
            settings.TextureName = "Textures\\Particle Effects\\whiteSpot";
            settings.MaxParticles = 20000;
            settings.Duration = TimeSpan.FromSeconds(.40f);
            // Velocity spans -200 to 200 on both axes.
            settings.MinHorizontalVelocity = -200;
            settings.MaxHorizontalVelocity = 200;
            settings.MinVerticalVelocity = -200;
            settings.MaxVerticalVelocity = 200;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.White;
            // Both rotate speeds are 0.
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;
            // Start sizes of 200 to 300 shrink to end sizes of 0 to 50.
            settings.MinStartSize = 200;
            settings.MaxStartSize = 300;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 50;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
