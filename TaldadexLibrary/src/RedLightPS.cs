/*
 * Defines a fixed, non-random light particle from the RedLight texture, with up to 1000 particles
 * and a 0.2 second Duration. Every Min/Max pair here is equal, so velocity, color, rotation and
 * size each take a single value.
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
    public class RedLightPS : ParticleSystem {
        public RedLightPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\RedLight";
            settings.MaxParticles = 1000;
            settings.Duration = TimeSpan.FromSeconds(0.2f);
            // The horizontal velocity is fixed at 0, and the vertical velocity is fixed at -50.
            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;
            settings.MinVerticalVelocity = -50;
            settings.MaxVerticalVelocity = -50;
            // Vector3.Zero gives the same value as the new Vector3(0, 0, 0) used in the other
            // classes.
            settings.Gravity = Vector3.Zero;
            // EndVelocity is 1 here, while most of these classes use 0.
            settings.EndVelocity = 1;
            // Both color bounds are White, so the RedLight texture is the only source of color.
            settings.MinColor = Color.White;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;
            // Size goes from 150 to 0.
            settings.MinStartSize = 150;
            settings.MaxStartSize = 150;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 0;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
