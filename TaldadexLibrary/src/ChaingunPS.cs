/*
 * Configures a particle effect of short-lived gray sprites: each particle lasts 0.2 seconds, keeps
 * a constant size of 25 and spins at a random rate between -2 and 2. No random drift or gravity is
 * added, so the settings themselves move nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldadexLibrary
{
    public class ChaingunPS : ParticleSystem
    {
        public ChaingunPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\chaingun";
            // Caps the number of live particles at 10000.
            settings.MaxParticles = 10000;
            settings.Duration = TimeSpan.FromSeconds(0.2f);

            // All velocity ranges and gravity are zero, so these settings give particles no motion
            // of their own.
            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;
            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;
            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 1;

            settings.MinColor = Color.Gray;
            settings.MaxColor = Color.LightGray;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // Start and end size ranges are both fixed at 25, so particles neither grow nor shrink
            // over their 0.2 second life.
            settings.MinStartSize = 25;
            settings.MaxStartSize = 25;

            settings.MinEndSize = 25;
            settings.MaxEndSize = 25;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
