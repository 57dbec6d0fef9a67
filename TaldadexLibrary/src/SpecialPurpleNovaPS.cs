/*
 * Configures a purple nova from the RedSpot texture: up to 15000 particles live 0.5 s, drift at up
 * to 75 units per second per axis with no gravity or rotation, are tinted purple to white, and
 * shrink from 275 to 450 down to 0 to 20.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldadexLibrary
{
    public class SpecialPurpleNovaPS : ParticleSystem
    {
        public SpecialPurpleNovaPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\RedSpot";
            settings.MaxParticles = 15000;
            settings.Duration = TimeSpan.FromSeconds(.5f);

            settings.MinHorizontalVelocity = -75;
            settings.MaxHorizontalVelocity = 75;

            settings.MinVerticalVelocity = -75;
            settings.MaxVerticalVelocity = 75;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Purple;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // A start of at least 275 against an end of at most 20 means every particle loses over
            // 92 percent of its size, since 20 / 275 is about 7.3 percent.
            settings.MinStartSize = 275;
            settings.MaxStartSize = 450;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 20;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
