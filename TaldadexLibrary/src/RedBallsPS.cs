/*
 * Configures a ParticleSystem of 0.1-second particles, coloured dark red to red, that jitter by up
 * to 10 units per second in x and y while they spin and shrink.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// Red balls that spin and shrink, like PunisherBallsPS.
    /// </summary>
    public class RedBallsPS : ParticleSystem
    {
        public RedBallsPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PunisherBalls";
            settings.MaxParticles = 10000;
            settings.Duration = TimeSpan.FromSeconds(.1f);

            settings.MinHorizontalVelocity = -10.0f;
            settings.MaxHorizontalVelocity = 10.0f;
            settings.MinVerticalVelocity = -10.0f;
            settings.MaxVerticalVelocity = 10.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.DarkRed;
            settings.MaxColor = Color.Red;

            // At up to 20 radians per second either way, a particle turns at most 2 radians over
            // its 0.1-second life.
            settings.MinRotateSpeed = -20;
            settings.MaxRotateSpeed = 20;

            // Start and end sizes are drawn from separate random channels, so a particle starting
            // at 50 may end at 25, while one starting at 75 may end at 0.
            settings.MinStartSize = 50;
            settings.MaxStartSize = 75;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 25;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
