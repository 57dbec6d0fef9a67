/*
 * Configures a brief green-white ring flash with the same shape as the blue ring. Stationary,
 * non-rotating particles grow from 100 to 250 over 0.05 seconds, with up to 10000 live at once.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class PlayerBulletGreenRingPS : ParticleSystem
    {
        public PlayerBulletGreenRingPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PlayerBulletGreenRing";

            settings.MaxParticles = 10000;

            settings.Duration = TimeSpan.FromSeconds(0.05f);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            // Only the texture and this light green minimum color set this effect apart from the
            // blue ring.
            settings.MinColor = Color.LightGreen;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // The sizes are fixed with no random spread. Changing one end only changes how far the
            // ring grows.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 100;
            settings.MinEndSize = 250;
            settings.MaxEndSize = 250;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
