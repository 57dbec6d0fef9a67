/*
 * Describes a tiny, brief flak particle using the flakBullet texture: up to 2000 particles, a
 * fixed 0.1 second Duration, and no velocity range at all. Sizes and colors are the only values
 * given a span.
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
    public class FlakSmallPS : ParticleSystem {
        public FlakSmallPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\flakBullet";
            settings.MaxParticles = 2000;
            settings.Duration = TimeSpan.FromSeconds(0.1f);
            // All four velocity bounds are zero, so no spread in speed is configured on either
            // axis.
            settings.MinHorizontalVelocity = 0f;
            settings.MaxHorizontalVelocity = 0f;
            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;
            settings.Gravity = new Vector3(0, 0, 0);
            // EndVelocity is 1 here, where most of these particle classes use 0.
            settings.EndVelocity = 1;
            // Colors range between DarkSlateGray and DarkRed.
            settings.MinColor = Color.DarkSlateGray;
            settings.MaxColor = Color.DarkRed;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;
            // Every start size is exactly 50, and every end size is exactly 0.
            settings.MinStartSize = 50f;
            settings.MaxStartSize = 50f;
            settings.MinEndSize = 0f;
            settings.MaxEndSize = 0f;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
