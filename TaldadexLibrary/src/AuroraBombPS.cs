/*
 * Only supplies settings through InitializeSettings; emitting, moving and drawing the particles
 * are left to the ParticleSystem base.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// Green glow of an aurora bomb, shrinking from 300–400 to almost nothing over 200 ms.
    /// </summary>
    public class AuroraBombPS : ParticleSystem
    {
        public AuroraBombPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\RedSpot";
            settings.MaxParticles = 15000;
            settings.Duration = TimeSpan.FromSeconds(.2f);

            // With no gravity and speeds of at most 25 in each direction, a particle drifts at
            // most 25 × 0.2 = 5 units in its life, little beside its size, so the glow stays where
            // it was set off.
            settings.MinHorizontalVelocity = -25;
            settings.MaxHorizontalVelocity = 25;
            settings.MinVerticalVelocity = -25;
            settings.MaxVerticalVelocity = 25;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.DarkGreen;
            settings.MaxColor = Color.Green;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 300;
            settings.MaxStartSize = 400;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 10;

            // Source times its alpha plus destination times its own alpha: over an opaque target
            // the glow is added to what lies beneath.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
