/*
 * Sets up a yellow-to-light-yellow photon torpedo glow with a 0.1-second lifetime and no starting
 * velocity or gravity. Particles spin within ±2, start at size 150 and end between 100 and 200.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class PhotonTorpedoPS : ParticleSystem
    {
        public PhotonTorpedoPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PhotonTorpedo";

            settings.MaxParticles = 2000;

            settings.Duration = TimeSpan.FromSeconds(.1f);

            settings.MinHorizontalVelocity = 0.0f;
            settings.MaxHorizontalVelocity = 0.0f;
            settings.MinVerticalVelocity = 0.0f;
            settings.MaxVerticalVelocity = 0.0f;

            settings.Gravity = new Vector3(0, 0, 0);
            // This is set to 1, where most systems here use 0. With every start velocity at zero,
            // it has no motion to act on.
            settings.EndVelocity = 1;

            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.LightYellow;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 150;
            settings.MaxStartSize = 150;

            // The end range straddles the start size of 150, so a particle can end smaller or
            // larger than it began.
            settings.MinEndSize = 100;
            settings.MaxEndSize = 200;

            settings.SourceBlend = Blend.SourceAlpha;

            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
