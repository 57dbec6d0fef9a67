/*
 * Configures a ParticleSystem of light gray to white puffs that live 1.5 seconds, drift slowly
 * apart, turn gently and grow while they fade.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// Explosion smoke that spreads and grows, like SmallSmokePS at a larger size.
    /// </summary>
    public class SmokePS : ParticleSystem
    {
        public SmokePS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\smoke";
            settings.MaxParticles = 4000;
            settings.Duration = TimeSpan.FromSeconds(1.5f);

            // EndVelocity 0 eases the speed to a stop, so a puff given 100 units per second of
            // random drift covers 100 × 1.5 / 2 = 75 units before it dies.
            settings.MinHorizontalVelocity = -100;
            settings.MaxHorizontalVelocity = 100;
            settings.MinVerticalVelocity = -100;
            settings.MaxVerticalVelocity = 100;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // Size grows from 50–100 to 200–300, times AddParticle's scale; a puff that draws 50
            // and 300 is 175 units across at half life.
            settings.MinStartSize = 50;
            settings.MaxStartSize = 100;
            settings.MinEndSize = 200;
            settings.MaxEndSize = 300;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
