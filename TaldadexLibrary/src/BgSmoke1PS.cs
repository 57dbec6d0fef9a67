/*
 * Only supplies settings through InitializeSettings; the ParticleSystem base emits, moves and
 * draws the particles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// Slow background clouds like BgSmoke2PS, in blues.
    /// </summary>
    public class BgSmoke1PS : ParticleSystem
    {
        public BgSmoke1PS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\BgSmoke2";
            settings.MaxParticles = 1000;
            settings.Duration = TimeSpan.FromSeconds(40);

            settings.MinHorizontalVelocity = -10;
            settings.MaxHorizontalVelocity = 10;
            // Vertical speed runs from -100 to 0, so no cloud rises; at 100 a cloud moves up to
            // 4000 units over its 40 s life, about its own width.
            settings.MinVerticalVelocity = -100;
            settings.MaxVerticalVelocity = 0;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.SteelBlue;
            settings.MaxColor = Color.LightBlue;

            settings.MinRotateSpeed = -0.2f;
            settings.MaxRotateSpeed = 0.2f;

            // Start and end sizes share the 2500–4000 range, so a cloud may grow or shrink a
            // little but keeps its scale.
            settings.MinStartSize = 2500;
            settings.MaxStartSize = 4000;
            settings.MinEndSize = 2500;
            settings.MaxEndSize = 4000;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
