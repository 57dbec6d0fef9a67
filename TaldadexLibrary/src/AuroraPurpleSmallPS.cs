/*
 * Only supplies settings through InitializeSettings; the ParticleSystem base does the rest, and
 * its colors run from a dark yellow, (150, 150, 0), to full yellow.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// The smaller sibling of AuroraPurpleBigPS: the same glow at half the size.
    /// </summary>
    public class AuroraPurpleSmallPS : ParticleSystem
    {
        public AuroraPurpleSmallPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\RedSpot";
            settings.MaxParticles = 25000;
            settings.Duration = TimeSpan.FromSeconds(.4f);

            // Speeds of up to 75 over a 0.4 s life move a particle at most 30 units each way
            // without gravity, small beside a start size of 150–200.
            settings.MinHorizontalVelocity = -75;
            settings.MaxHorizontalVelocity = 75;
            settings.MinVerticalVelocity = -75;
            settings.MaxVerticalVelocity = 75;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = new Color(150, 150, 0);
            settings.MaxColor = Color.Yellow;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 150;
            settings.MaxStartSize = 200;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            // SourceAlpha with DestinationAlpha adds the glow onto an opaque target instead of
            // covering it.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
