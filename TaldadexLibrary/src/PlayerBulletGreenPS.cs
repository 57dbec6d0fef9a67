/*
 * Sets up the particle system for green player-bullet particles. As with the other ParticleSystem
 * subclasses, it only supplies the settings the base reads. Each particle lasts 0.15 seconds and
 * is tinted between green and white.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary

{
    public class PlayerBulletGreenPS : ParticleSystem
    {
        #region Create Particle System
        public PlayerBulletGreenPS(Game game, ContentManager content) : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PlayerBulletGreen";

            settings.MaxParticles = 10000;

            settings.Duration = TimeSpan.FromSeconds(.15f);

            // The horizontal range of -25 to 25, with both vertical bounds at 0, scatters
            // particles sideways only.
            settings.MinHorizontalVelocity = -25;
            settings.MaxHorizontalVelocity = 25;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0.0f, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Green;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // The start size is fixed at 100 and the end size at 150, with no random variation in
            // either.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 150;
            settings.MaxEndSize = 150;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.One;
        }

        #endregion
    }
}
