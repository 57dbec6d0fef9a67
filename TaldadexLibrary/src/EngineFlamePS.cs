/*
 * Sets up a light-gray-to-white engine flame with a fixed 0.25-second lifetime. Particles start at
 * size 100 and end at 0, with small spreads of ±25 horizontally and ±5 vertically. A strong
 * gravity acts on Y.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class EngineFlamePS : ParticleSystem
    {
        public EngineFlamePS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\enginefire";

            settings.MaxParticles = 1000;

            settings.Duration = TimeSpan.FromSeconds(.25f);

            settings.MinHorizontalVelocity = -25.0f;
            settings.MaxHorizontalVelocity = 25.0f;
            settings.MinVerticalVelocity = -5.0f;
            settings.MaxVerticalVelocity = 5.0f;

            // A Y gravity of -1000 is far larger than the ±5 starting vertical speed, so gravity
            // outweighs the initial vertical motion.
            settings.Gravity = new Vector3(0, -1000, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 100;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 0;

            settings.SourceBlend = Blend.SourceAlpha;

            // The colour under the flame is scaled by the destination alpha.
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
