/*
 * Sets up a pink-to-white ring for the player bullet that does not move and lasts only 0.05
 * seconds. It grows from size 100 to 250, with no spin or gravity and up to 10000 particles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class PlayerBulletRedRingPS : ParticleSystem
    {
        public PlayerBulletRedRingPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PlayerBulletRedRing";

            settings.MaxParticles = 10000;
            // At 0.05 seconds, a single ring is gone after about three frames at 60 frames per
            // second.
            settings.Duration = TimeSpan.FromSeconds(.05f);

            settings.MinHorizontalVelocity = 0.0f;
            settings.MaxHorizontalVelocity = 0.0f;
            settings.MinVerticalVelocity = 0.0f;
            settings.MaxVerticalVelocity = 0.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Pink;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 100;
            settings.MaxStartSize = 100;

            // The end size is 2.5 times the start size, so each ring expands quickly in its short
            // life.
            settings.MinEndSize = 250;
            settings.MaxEndSize = 250;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
