/*
 * Configures a yellow-to-purple particle effect whose particles drift slowly, spin fast and shrink
 * from 100 to 200 down to 0 to 50 over one second. The start angle is picked at random through
 * RandomBetween, backed by a private static Random shared by every instance of this class. The
 * values reach the ParticleSystem base through the InitializeSettings override.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
#endregion

namespace TaldadexLibrary
{
    /// <summary>
    /// Custom particle system for creating yellow pentagon effect
    /// </summary>
    public class PentaBitPS : ParticleSystem
    {
        public PentaBitPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\PentaBit";

            // A one-second life, the longest here, keeps many particles alive at once; hence the
            // cap of 20000.
            settings.MaxParticles = 20000;

            settings.Duration = TimeSpan.FromSeconds(1f);

            settings.MinHorizontalVelocity = -20;
            settings.MaxHorizontalVelocity = 20;

            settings.MinVerticalVelocity = -20;
            settings.MaxVerticalVelocity = 20;

            settings.Gravity = Vector3.Zero;

            settings.EndVelocity = 0;

            settings.MinColor = Color.Yellow;
            settings.MaxColor = Color.Purple;

            // The angle is drawn once each time this method runs; a NextDouble of 0.25 gives -180
            // + 0.25 * 360 = -90.
            float particleRotation = RandomBetween(-180, 180);

            settings.StartRotation = particleRotation;

            // A range of plus or minus 20 is the fastest spin among these effects.
            settings.MinRotateSpeed = -20;
            settings.MaxRotateSpeed = 20;

            settings.MinStartSize = 100;
            settings.MaxStartSize = 200;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 50;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        public static Random Random
        {
            get { return random; }
        }

        static Random random = new Random();

        /// <summary>
        /// Returns a value in [min, max) because NextDouble lies in [0, 1).
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
