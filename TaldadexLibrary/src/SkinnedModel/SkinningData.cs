using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    /// <summary>
    /// What a skinned model carries in its Tag: its clips by name and its skeleton.
    /// </summary>
    public class SkinningData
    {
        public Dictionary<string, AnimationClip> AnimationClips { get; set; }

        /// <summary>
        /// Each bone's transform relative to its parent when not animated.
        /// </summary>
        public List<Matrix> BindPose { get; set; }

        /// <summary>
        /// Each bone's inverse absolute bind transform, from model space into bone space.
        /// </summary>
        public List<Matrix> InverseBindPose { get; set; }

        /// <summary>
        /// The parent index of each bone; bones come after their parents and bone 0 is the root.
        /// </summary>
        public List<int> SkeletonHierarchy { get; set; }
    }
}
