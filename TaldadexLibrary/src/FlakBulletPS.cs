/*
 * Configures a flak bullet particle system with at most 500 particles that have no launch speed,
 * no gravity and no spin. Each lives only 0.1 s as a dark red to slate grey sprite of fixed size.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldadexLibrary
{
    public class FlakBulletPS : ParticleSystem
    {
        public FlakBulletPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\flakBullet";
            settings.MaxParticles = 500;
            settings.Duration = TimeSpan.FromSeconds(.1f);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0);

            // EndVelocity is 1 here, while the sibling systems use 0.
            settings.EndVelocity = 1;

            settings.MinColor = Color.DarkRed;
            settings.MaxColor = Color.DarkSlateGray;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Start and end sizes are both 50, so the sprite keeps one size for its whole 0.1 s
            // life.
            settings.MinStartSize = 50;
            settings.MaxStartSize = 50;

            settings.MinEndSize = 50;
            settings.MaxEndSize = 50;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
