/*
 * Sets up a particle system for small grey debris. InitializeSettings fills the given
 * ParticleSettings with a texture path, a cap of 4000 particles, and a lifetime drawn between 0.5
 * and 1 second. It also sets a wide symmetric velocity spread with no gravity, a single fixed
 * color and fixed sizes. A static generator owned by this class feeds RandomBetween.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace TaldadexLibrary
{
    /// <summary>
    /// Particle system for small debris bits
    /// </summary>
    public class TinyBitPS : ParticleSystem
    {
        #region Methods

        /// <summary>
        /// Constructs the particle system with the game reference
        /// </summary>
        /// <param name="game">Game Reference</param>
        public TinyBitPS(Game game, ContentManager content)
            : base(game, content)
        { }

        /// <summary>
        /// Initializes the settings of this particle system
        /// </summary>
        /// <param name="settings">Particle Setting</param>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\Bit";

            settings.MaxParticles = 4000;

            // One duration is picked per InitializeSettings call; a draw of 0.5 gives 0.5 + 0.5 ×
            // 0.5 = 0.75 seconds.
            float duration = RandomBetween(0.5f, 1f);

            settings.Duration = TimeSpan.FromSeconds(duration);
            // Both axes span -800 to 800 with zero gravity, so bits fly outward evenly in all
            // directions.
            settings.MinHorizontalVelocity = -800;
            settings.MaxHorizontalVelocity = 800;

            settings.MinVerticalVelocity = -800;
            settings.MaxVerticalVelocity = 800;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            // Min and max color are the same grey, so every bit gets one color.
            settings.MinColor = new Color(150, 150, 150);
            settings.MaxColor = new Color(150, 150, 150);

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Sizes are fixed, shrinking from 15 to 5.
            settings.MinStartSize = 15;
            settings.MaxStartSize = 15;

            settings.MinEndSize = 5;
            settings.MaxEndSize = 5;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        #endregion
            /// <summary>
            /// Static and shared by every TinyBitPS instance; each particle class here declares its
            /// own generator.
            /// </summary>
            static Random random = new Random();
        public static Random Random
            {
                  get { return random; }
             }
        public static float RandomBetween(float min, float max)
        {

            return min + (float)random.NextDouble() * (max - min);


        }
    }
}
