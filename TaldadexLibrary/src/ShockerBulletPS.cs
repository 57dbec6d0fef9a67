/*
 * Configures a particle system for a yellow to light yellow bullet glow. Its settings override
 * allows up to 2000 particles and a fixed 0.2-second duration. It sets zero velocity bounds and no
 * gravity. Every size bound is 50.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class ShockerBulletPS : ParticleSystem
    {        

        public ShockerBulletPS(Game game, ContentManager content)
            : base(game, content)
        {
        }


        /// <summary>
        /// Set the ParticleSettings defaults.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\ShockerBullet";
            settings.MaxParticles = 2000;

            settings.Duration = TimeSpan.FromSeconds(.2f);

            // The horizontal and vertical bounds are all zero, giving no velocity spread.
            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 1;

            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.LightYellow;

            // A fixed start rotation with zero rotate speed, so every particle keeps one set
            // angle.
            settings.StartRotation = .1f;
            settings.MinRotateSpeed = 0f;
            settings.MaxRotateSpeed = 0f;

            // All four size bounds are 50, so the glow keeps one size from start to end.
            settings.MinStartSize = 50;
            settings.MaxStartSize = 50;

            settings.MinEndSize = 50;
            settings.MaxEndSize = 50;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
