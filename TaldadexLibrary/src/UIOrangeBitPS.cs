/*
 * Configures a ParticleSystem of orange to white splashes that live three seconds. They fly out at
 * random and fall under gravity while shrinking from 50–100 units to at most 5.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// Orange Bit Splash effect.
    /// </summary>
    public class UIOrangeBitPS : ParticleSystem
    {
        public UIOrangeBitPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\BulletHitOrange";
            settings.MaxParticles = 1000;
            settings.Duration = TimeSpan.FromSeconds(3);

            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;
            settings.MinVerticalVelocity = -300;
            settings.MaxVerticalVelocity = 300;

            // EndVelocity 1 keeps the start speed, so height follows vy·t − 300·t². A particle
            // thrown up at 300 peaks 75 units higher at 0.5 seconds and is 1800 units below its
            // start at three seconds.
            settings.Gravity = new Vector3(0, -600, 0);
            settings.EndVelocity = 1;

            settings.MinColor = Color.Orange;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 50;
            settings.MaxStartSize = 100;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
