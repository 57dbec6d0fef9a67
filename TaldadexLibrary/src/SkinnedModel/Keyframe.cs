using System;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    /// <summary>
    /// The local transform of one bone at one time of an animation clip.
    /// </summary>
    public class Keyframe
    {
        /// <summary>
        /// Index of the bone this keyframe moves.
        /// </summary>
        public int Bone { get; set; }

        /// <summary>
        /// Time from the start of the clip.
        /// </summary>
        public TimeSpan Time { get; set; }

        /// <summary>
        /// The bone's transform relative to its parent.
        /// </summary>
        public Matrix Transform { get; set; }
    }
}
