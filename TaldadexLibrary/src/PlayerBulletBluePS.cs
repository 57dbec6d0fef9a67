/*
 * Sets up a blue-to-white player bullet effect lasting 0.15 seconds. Particles drift only
 * horizontally, within ±25, and spin within ±2. They grow from size 100 to size 150, with up to
 * 10000 alive.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class PlayerBulletBluePS : ParticleSystem
    {
        public PlayerBulletBluePS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PlayerBulletBlue";

            settings.MaxParticles = 10000;
            settings.Duration = TimeSpan.FromSeconds(.15f);

            settings.MinHorizontalVelocity = -25.0f;
            settings.MaxHorizontalVelocity = 25.0f;
            // Zero vertical speed keeps every particle on its emitted vertical position, apart
            // from horizontal drift.
            settings.MinVerticalVelocity = 0.0f;
            settings.MaxVerticalVelocity = 0.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Blue;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 100;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 150;
            settings.MaxEndSize = 150;

            settings.SourceBlend = Blend.SourceAlpha;

            // Blend.One keeps the destination colour at full weight instead of scaling it by its
            // alpha. The particle's alpha-weighted colour is then combined with the full
            // background.
            settings.DestinationBlend = Blend.One;
        }
    }
}
