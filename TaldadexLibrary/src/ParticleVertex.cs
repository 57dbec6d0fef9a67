using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// Vertex layout for one particle. Its field order and sizes must match VertexElements and
    /// SizeInBytes.
    /// </summary>
    struct ParticleVertex
    {
        /// <summary>
        /// Per-particle position vector.
        /// </summary>
        public Vector3 Position;
        public Vector3 Velocity;
        /// <summary>
        /// Four random bytes packed as a Color, read by the shader as per-particle random values.
        /// </summary>
        public Color Random;
        /// <summary>
        /// Birth time in seconds, the scale and the rotation given to AddParticle.
        /// </summary>
        public Vector3 Time;


        /// <summary>
        /// Size of this vertex structure in bytes.
        /// </summary>
        public const int SizeInBytes = 40;


        /// <summary>
        /// Vertex element layout, used to declare the format used in this vertex.
        /// </summary>
        public static readonly VertexElement[] VertexElements =
        {
            // Float3 at offset zero receives the particle Position.
            new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),

            // Next comes the particle Velocity, a random color and the
            // particle's time values.

            new VertexElement(12, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0),
            new VertexElement(24, VertexElementFormat.Color, VertexElementUsage.Color, 0),
            new VertexElement(28, VertexElementFormat.Vector3, VertexElementUsage.TextureCoordinate, 0),

        };
    }
}
