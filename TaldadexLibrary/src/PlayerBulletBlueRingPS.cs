/*
 * Configures a brief blue-white ring flash. Up to 10000 stationary, non-rotating particles grow
 * from size 100 to 250 over 0.05 seconds, blended by source and destination alpha.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class PlayerBulletBlueRingPS : ParticleSystem
    {
        public PlayerBulletBlueRingPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PlayerBulletBlueRing";

            settings.MaxParticles = 10000;

            // At 60 frames per second, 0.05 seconds is three frames.
            settings.Duration = TimeSpan.FromSeconds(0.05f);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.LightBlue;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Min and max are equal, so every ring starts at 100 and ends at 250 with no random
            // size.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 100;
            settings.MinEndSize = 250;
            settings.MaxEndSize = 250;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
