/*
 * Sets up an alien-blood particle system. InitializeSettings fills the ParticleSettings it is
 * given with a texture path, a particle cap, a fixed lifetime, and ranges for velocity, color,
 * rotation and size, plus blend modes. The class also keeps its own static generator and a
 * RandomBetween helper.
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
    /// Particle system for alien blood
    /// </summary>
    public class AlienBloodPS : ParticleSystem
    {
        #region Methods

        /// <summary>
        /// Constructs the particle system with the game reference
        /// </summary>
        /// <param name="game">Game Reference</param>
        public AlienBloodPS(Game game, ContentManager content)
            : base(game, content)
        { }

        /// <summary>
        /// Initializes the settings of this particle system
        /// </summary>
        /// <param name="settings">Particle Setting</param>
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\AlienBlood";

            settings.MaxParticles = 10000;

            // The lifetime is a constant 0.05 seconds; unlike the engine and debris systems, it is
            // not drawn from RandomBetween.
            settings.Duration = TimeSpan.FromSeconds(.05f);
            settings.MinHorizontalVelocity = -50;
            settings.MaxHorizontalVelocity = 50;

            settings.MinVerticalVelocity = -50;
            settings.MaxVerticalVelocity = 50;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            // Color runs from a dark olive (50, 75, 25) up to DarkGreen.
            settings.MinColor = new Color(50, 75, 25);
            settings.MaxColor = Color.DarkGreen;

            settings.StartRotation = .001f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            // Each size pair has equal min and max, so sizes have no range: 250 at the start and
            // 150 at the end.
            settings.MinStartSize = 250;
            settings.MaxStartSize = 250;

            settings.MinEndSize = 150;
            settings.MaxEndSize = 150;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        #endregion
            /// <summary>
            /// Static, so one generator serves every AlienBloodPS instance.
            /// </summary>
            static Random random = new Random();
        public static Random Random
            {
                  get { return random; }
             }
        public static float RandomBetween(float min, float max)
        {

            // NextDouble lies in [0, 1), so the result lies in [min, max); with min -50, max 50
            // and a draw of 0.25, this gives -50 + 0.25 × 100 = -25.
            return min + (float)random.NextDouble() * (max - min);


        }
    }
}
