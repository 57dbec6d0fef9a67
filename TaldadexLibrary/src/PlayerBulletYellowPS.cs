/*
 * Configures a yellow-to-white bullet glow whose particles drift only sideways, spin slightly and
 * grow from 100 to 150 within 0.15 seconds. The values reach the ParticleSystem base through the
 * InitializeSettings override.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
#endregion

namespace TaldadexLibrary
{
    /// <summary>
    /// Custom particle system for creating fire yellow blast effect
    /// </summary>
    public class PlayerBulletYellowPS : ParticleSystem
    {
        public PlayerBulletYellowPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\PlayerBulletYellow";

            settings.MaxParticles = 10000;

            settings.Duration = TimeSpan.FromSeconds(.15f);

            settings.MinHorizontalVelocity = -25;
            settings.MaxHorizontalVelocity = 25;

            // With no vertical speed, the particles spread only along the horizontal axis, at up
            // to 25 units per second.
            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = Vector3.Zero;

            settings.EndVelocity = 0;

            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // The particles grow from 100 to 150, unlike the hit effects, which shrink.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 150;
            settings.MaxEndSize = 150;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            // The destination keeps full weight, so each particle's colour is added on top of what
            // is already drawn; most effects here use DestinationAlpha instead.
            settings.DestinationBlend = Blend.One;
        }
    }
}
