/*
 * Gives a yellow droplet burst its look: the ParticleSystem base is built from the game and
 * content manager as given, and the InitializeSettings override fills the settings object it is
 * handed with the texture, particle cap, lifetime, velocity, colour, spin, size and blend values.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// Yellow Shield Collision effect.
    /// </summary>
    public class UIYellowDropletsPS : ParticleSystem
    {
        public UIYellowDropletsPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\BulletHitYellow";
            settings.MaxParticles = 10000;
            settings.Duration = TimeSpan.FromSeconds(.4f);

            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;
            settings.MinVerticalVelocity = -150;
            settings.MaxVerticalVelocity = 150;

            settings.Gravity = Vector3.Zero;
            settings.EndVelocity = 1;

            settings.MinColor = Color.Goldenrod;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // Start sizes of 0 to 50 against end sizes of 0 to 5 let each particle shrink over its
            // 0.4-second life.
            settings.MinStartSize = 0;
            settings.MaxStartSize = 50;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            settings.SourceBlend = Blend.InverseSourceAlpha;
            settings.DestinationBlend = Blend.InverseDestinationAlpha;
        }
    }
}
