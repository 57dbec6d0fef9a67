/*
 * Configures player bullet rings: yellow to white sprites with no launch speed, gravity or
 * rotation, growing from size 100 to 250 over only 0.05 s, with MaxParticles set to 10000.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldadexLibrary
{
    public class PlayerBulletYellowRingPS : ParticleSystem
    {
        public PlayerBulletYellowRingPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PlayerBulletYellowRing";
            settings.MaxParticles = 10000;
            // A life of 0.05 s is about three frames at 60 frames per second, so each ring shows
            // only as a brief expanding flash.
            settings.Duration = TimeSpan.FromSeconds(.05f);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // A fixed start of 100 and end of 250 give every ring the same 2.5× growth.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 250;
            settings.MaxEndSize = 250;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
