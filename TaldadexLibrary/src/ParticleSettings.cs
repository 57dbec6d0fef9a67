using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// The settings a particle system fills in its InitializeSettings. Each particle draws its own
    /// values between the Min and Max pairs when it is added.
    /// </summary>
    public class ParticleSettings
    {
        /// <summary>
        /// Texture asset of every particle, loaded through the system's content manager.
        /// </summary>
        public string TextureName;

        /// <summary>
        /// Most particles alive at once; AddParticle drops what would go over it.
        /// </summary>
        public int MaxParticles;

        /// <summary>
        /// How long each particle lives.
        /// </summary>
        public TimeSpan Duration;

        /// <summary>
        /// Random velocity added along x (horizontal) and y (vertical) to the one AddParticle gives.
        /// </summary>
        public float MinHorizontalVelocity;
        public float MaxHorizontalVelocity;
        public float MinVerticalVelocity;
        public float MaxVerticalVelocity;

        /// <summary>
        /// Acceleration applied to every particle.
        /// </summary>
        public Vector3 Gravity;

        /// <summary>
        /// Speed at the end of a particle's life as a fraction of its start speed: 1 keeps the
        /// speed, 0 eases it to a stop.
        /// </summary>
        public float EndVelocity;

        /// <summary>
        /// Each particle's colour is a random blend between these two; it fades out with age.
        /// </summary>
        public Color MinColor;
        public Color MaxColor;

        /// <summary>
        /// Rotation in radians of every particle at birth, added to the one AddParticle gives, and
        /// the range of its turning speed in radians per second.
        /// </summary>
        public float StartRotation;
        public float MinRotateSpeed;
        public float MaxRotateSpeed;

        /// <summary>
        /// Size in world units at birth and at the end of life, times AddParticle's scale.
        /// </summary>
        public float MinStartSize;
        public float MaxStartSize;
        public float MinEndSize;
        public float MaxEndSize;

        /// <summary>
        /// Blend factors for drawing the particles over what is already drawn.
        /// </summary>
        public Blend SourceBlend;
        public Blend DestinationBlend;
    }
}
