/*
 * Sets up a particle system whose particles stay still and keep one size, each lasting 0.02
 * seconds, tinted between turquoise and white. The base ParticleSystem class takes these values
 * through the InitializeSettings override.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    public class BeamPS : ParticleSystem
    {
        public BeamPS(Game game, ContentManager content) : base(game, content)
        {


        }

        protected override void
            InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\beam";

            settings.MaxParticles = 5000;

            float time = 0.02f;

            settings.Duration = TimeSpan.FromSeconds(time);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0f;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0f;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Turquoise;
            settings.MaxColor = Color.White;
            settings.StartRotation = 0.01f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Start and end sizes are all 250, so every particle is drawn at 250 for its whole
            // life, and the zero velocities, gravity and end velocity keep it where it was
            // emitted.
            settings.MinStartSize = 250;
            settings.MaxStartSize = 250;

            settings.MinEndSize = 250;
            settings.MaxEndSize = 250;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
