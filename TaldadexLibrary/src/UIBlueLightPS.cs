/*
 * Configures a small interface glow from the BulletHitBlue texture, with up to 100 particles, the
 * lowest MaxParticles among these classes, a 0.40 second Duration and colors from Blue to
 * LightBlue. Its particles start nearly zero in size and grow large.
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
    public class UIBlueLightPS : ParticleSystem {
        public UIBlueLightPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\BulletHitBlue";
            settings.MaxParticles = 100;
            settings.Duration = TimeSpan.FromSeconds(0.40f);
            // Velocity spans -125 to 125 on both axes.
            settings.MinHorizontalVelocity = -125;
            settings.MaxHorizontalVelocity = 125;
            settings.MinVerticalVelocity = -125;
            settings.MaxVerticalVelocity = 125;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            settings.MinColor = Color.Blue;
            settings.MaxColor = Color.LightBlue;
            // Rotate speed spans -4 to 4.
            settings.MinRotateSpeed = -4;
            settings.MaxRotateSpeed = 4;
            // Start sizes of 0 to 10 rise to end sizes of 250 to 450, the reverse of the shrinking
            // effects.
            settings.MinStartSize = 0;
            settings.MaxStartSize = 10;
            settings.MinEndSize = 250f;
            settings.MaxEndSize = 450;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
