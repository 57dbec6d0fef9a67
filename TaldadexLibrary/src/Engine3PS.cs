/*
 * Configures a short engine flame: light grey to white puffs that drift slowly in any direction
 * and spin a little. Each puff starts at size 100 and ends at 0 within a quarter of a second. The
 * values reach the ParticleSystem base through the InitializeSettings override.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace TaldadexLibrary
{
    /// <summary>
    /// Custom particle system for creating flame engine effect
    /// </summary>
    public class Engine3PS : ParticleSystem
    {
        public Engine3PS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\enginefire";

            settings.MaxParticles = 1000;

            // A quarter-second life, combined with the shrink to 0 below, keeps the flame short
            // behind its emitter.
            settings.Duration = TimeSpan.FromSeconds(.25);

            // Equal ranges of plus or minus 25 on both axes give a small, even drift with no
            // preferred direction.
            settings.MinHorizontalVelocity = -25;
            settings.MaxHorizontalVelocity = 25;

            settings.MinVerticalVelocity = -25;
            settings.MaxVerticalVelocity = 25;

            settings.Gravity = Vector3.Zero;

            settings.EndVelocity = 0;

            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // Every particle starts at exactly 100 and ends at 0, so all puffs follow the same
            // size curve.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 0;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
