/*
 * Configures a ParticleSystem for fast debris. Each particle gets up to 2000 units per second of
 * random x and y speed on top of the velocity it is added with. It slows to a stop over one
 * second, shrinks from 10 to 2 units and fades.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// Fast orange debris flung out of an explosion, like BitPS.
    /// </summary>
    public class ExplosionBitsPS : ParticleSystem
    {
        public ExplosionBitsPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\Bit";
            settings.MaxParticles = 4000;
            settings.Duration = TimeSpan.FromSeconds(1);

            // EndVelocity 0 halves the distance travelled: a particle at 2000 units per second
            // covers 750 units by half life and 1000 by the end.
            settings.MinHorizontalVelocity = -2000;
            settings.MaxHorizontalVelocity = 2000;
            settings.MinVerticalVelocity = -2000;
            settings.MaxVerticalVelocity = 2000;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.OrangeRed;
            settings.MaxColor = Color.Yellow;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 10;
            settings.MaxStartSize = 10;
            settings.MinEndSize = 2;
            settings.MaxEndSize = 2;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
