/*
 * Sets up a purple engine-exhaust particle system. InitializeSettings fills the given
 * ParticleSettings with a texture path, a particle cap, and a lifetime picked at random between
 * 0.25 and 0.5 seconds. It also sets velocity, color, rotation and size ranges, a Y-axis gravity
 * and blend modes. The randomness comes from a static generator owned by this class through
 * RandomBetween.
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
    /// Particle system for a large engine exhaust
    /// </summary>
    public class BigEngine2PS : ParticleSystem
    {
        #region Methods

        /// <summary>
        /// Constructs the particle system with the game reference
        /// </summary>
        /// <param name="game">Game Reference</param>
        public BigEngine2PS(Game game, ContentManager content)
            : base(game, content)
        { }

        /// <summary>
        /// Initializes the settings of this particle system
        /// </summary>
        /// <param name="settings">Particle Setting</param>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\bigEngine2";

            settings.MaxParticles = 1000;

            // One duration is picked each time InitializeSettings runs, not one per particle; a
            // draw of 0.4 gives 0.25 + 0.4 × 0.25 = 0.35 seconds.
            float duration = RandomBetween(0.25f, 0.5f);

            settings.Duration = TimeSpan.FromSeconds(duration);
            settings.MinHorizontalVelocity = -200;
            settings.MaxHorizontalVelocity = 200;

            // Vertical speed is never negative here, while horizontal speed spreads evenly either
            // way.
            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 1000;

            settings.Gravity = new Vector3(0, 500, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.Purple;
            settings.MaxColor = Color.BlueViolet;

            // The rotation speed range is -2 to 2, so particles can spin in either direction.
            settings.StartRotation = 10f;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 150;
            settings.MaxStartSize = 200;

            settings.MinEndSize = 25;
            settings.MaxEndSize = 75;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        #endregion
            /// <summary>
            /// Being static, the generator is created before any instance constructor runs, so it
            /// exists whenever InitializeSettings calls RandomBetween; it is shared by all
            /// BigEngine2PS instances.
            /// </summary>
            static Random random = new Random();
        public static Random Random
            {
                  get { return random; }
             }
        public static float RandomBetween(float min, float max)
        {

            // The result falls in [min, max) because NextDouble falls in [0, 1).
            return min + (float)random.NextDouble() * (max - min);


        }
    }
}
