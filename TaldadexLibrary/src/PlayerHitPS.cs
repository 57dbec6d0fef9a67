/*
 * Configures a ParticleSystem whose particles live 0.15 seconds and keep a constant 500-unit size
 * times AddParticle's scale. They take no random velocity, so they stay where they were added
 * unless given a velocity, which then eases to zero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// Flash where a ship is hit, like the shield flashes of ShielderPS at a smaller size.
    /// </summary>
    public class PlayerHitPS : ParticleSystem
    {
        public PlayerHitPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PlayerHit";
            settings.MaxParticles = 1000;
            settings.Duration = TimeSpan.FromSeconds(.15f);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;
            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.DarkBlue;
            settings.MaxColor = Color.White;

            // Turning speed is drawn between -10 and 10 radians per second, so over its
            // 0.15-second life a particle turns at most 1.5 radians from its start rotation.
            settings.MinRotateSpeed = -10;
            settings.MaxRotateSpeed = 10;

            settings.MinStartSize = 500;
            settings.MaxStartSize = 500;
            settings.MinEndSize = 500;
            settings.MaxEndSize = 500;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
