/*
 * Configures a short-lived blue-white jet in which every setting is fixed and nothing is random.
 * Particles live 0.15 seconds, spread far more sideways than vertically, and go from a size of 75
 * down to 0.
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
    public class EnemyEngineFlame : ParticleSystem
    {

        public EnemyEngineFlame(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\enemyengine";

            settings.MaxParticles = 1000;

            settings.Duration = TimeSpan.FromSeconds(.15f);


            // The horizontal spread of ±75 against a vertical spread of only ±5, together with the
            // strong +Y gravity below, keeps the flame narrow and pushes it in one direction.
            settings.MinHorizontalVelocity = -75;
            settings.MaxHorizontalVelocity = 75;

            settings.MinVerticalVelocity = -5;
            settings.MaxVerticalVelocity = 5;

            // Set gravity upside down, so the flames will 'fall' upward.
            settings.Gravity = new Vector3(0, 1000, 0);
            settings.EndVelocity = 0f;

            settings.MinColor = Color.LightBlue;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // Minimum and maximum are equal on both ends, so every particle starts at exactly 75
            // and ends at exactly 0.
            settings.MinStartSize = 75;
            settings.MaxStartSize = 75;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 0;

            // Use particle blend.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

    }
}
