/*
 * Builds a particle effect from the RedSpot texture, with up to 15000 particles, a fixed 0.2
 * second Duration and colors between DarkGreen and Green. The override writes every value into the
 * ParticleSettings object the base class hands it and reads nothing back.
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
    public class AuroraBombBitsPS : ParticleSystem {
        public AuroraBombBitsPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\RedSpot";
            settings.MaxParticles = 15000;
            settings.Duration = TimeSpan.FromSeconds(.2f);
            // The horizontal and vertical ranges are the same span, -175 to 175, centered on zero,
            // so neither axis or direction is offset.
            settings.MinHorizontalVelocity = -175;
            settings.MaxHorizontalVelocity = 175;
            settings.MinVerticalVelocity = -175;
            settings.MaxVerticalVelocity = 175;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            settings.MinColor = Color.DarkGreen;
            settings.MaxColor = Color.Green;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;
            // Start sizes run from 100 to 200, while both end sizes are 0.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 200;
            settings.MinEndSize = 0f;
            settings.MaxEndSize = 0f;

            // With XNA's Blend factors, the incoming color is weighted by its own alpha and the
            // color already in the target by the target's alpha.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
