/*
 * Configures quick sparks with the whiteSpot texture: up to 1000 turquoise to white particles fly
 * out at up to 1000 units per second per axis for 0.25 s, with no gravity or spin, shrinking from
 * 25 to 50 down to 5 to 10.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldadexLibrary
{
    public class WhiteSpotPS : ParticleSystem
    {
        public WhiteSpotPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\whiteSpot";
            settings.MaxParticles = 1000;
            settings.Duration = TimeSpan.FromSeconds(0.25f);

            // At full speed on one axis for the whole 0.25 s life, 1000 × 0.25 gives at most 250
            // units of travel per axis.
            settings.MinHorizontalVelocity = -1000;
            settings.MaxHorizontalVelocity = 1000;

            settings.MinVerticalVelocity = -1000;
            settings.MaxVerticalVelocity = 1000;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Turquoise;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 25;
            settings.MaxStartSize = 50;

            settings.MinEndSize = 5;
            settings.MaxEndSize = 10;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
