using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace TaldadexLibrary
{
    /// <summary>
    /// Custom particle system for creating an bgSmoke2PS cloud effect.
    /// </summary>
    public class BgSmoke2PS : ParticleSystem
    {
        /// <summary>
        /// One generator is shared by every instance and by callers of Random.
        /// </summary>
        private static Random random = new Random();

        public BgSmoke2PS(Game game, ContentManager content)
            : base(game, content)
        {
        }


        /// <summary>
        /// Set the properties that control the appearance of this specific particle system.
        /// </summary>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\BgSmoke2";
            settings.MaxParticles = 1000;
            settings.Duration = TimeSpan.FromSeconds(40);

            settings.MinHorizontalVelocity = -10;
            settings.MaxHorizontalVelocity = 10;

            settings.MinVerticalVelocity = -100;
            // Vertical speed is never positive, so every particle drifts in one direction only.
            settings.MaxVerticalVelocity = 0;

            // Zero gravity and zero end velocity keep each particle at its start speed for the
            // full 40 seconds.
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;

            settings.MinColor = Color.Turquoise;
            settings.MaxColor = Color.GreenYellow;


            // Called with min 3 and max -3, so the value lands anywhere in -3 to 3; it is drawn
            // once per system, not per particle.
            float startRotation = RandomBetween(3, -3);
            settings.StartRotation = startRotation;
            settings.MinRotateSpeed = -0.2f;
            settings.MaxRotateSpeed = 0.2f;

            settings.MinStartSize = 2500;
            settings.MaxStartSize = 4000;

            // End sizes match start sizes, so clouds keep roughly constant scale over their life.
            settings.MinEndSize = 2500;
            settings.MaxEndSize = 4000;

            settings.SourceBlend = Blend.SourceAlpha;
            // Destination alpha weights the existing backdrop, so overlapping clouds brighten
            // rather than cover one another.
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        /// <summary>
        /// Gets the shared random number generator.
        /// </summary>
        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Returns a random float between min and max.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            // Returns a value in [min, max); swapped bounds still work.
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
