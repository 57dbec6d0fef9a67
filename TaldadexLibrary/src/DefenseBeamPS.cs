/*
 * Configures a red-to-salmon beam made of particles that stay still, never rotate and keep a fixed
 * size of 125 for 0.4 seconds. The values reach the ParticleSystem base through the
 * InitializeSettings override.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
#endregion

namespace TaldadexLibrary
{
    /// <summary>
    /// Custom particle system for creating laser beam effect
    /// </summary>
    public class DefenseBeamPS : ParticleSystem
    {
        public DefenseBeamPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\RedSpot";

            // 50000 is the highest cap among these effects; particles that stay still and live 0.4
            // seconds remain on screen long enough for many to overlap.
            settings.MaxParticles = 50000;

            settings.Duration = TimeSpan.FromSeconds(.4f);

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = Vector3.Zero;

            settings.EndVelocity = 0;

            // The colour only varies between red and salmon, while most effects here fade toward
            // white.
            settings.MinColor = Color.Red;
            settings.MaxColor = Color.Salmon;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 125;
            settings.MaxStartSize = 125;

            settings.MinEndSize = 125;
            settings.MaxEndSize = 125;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
