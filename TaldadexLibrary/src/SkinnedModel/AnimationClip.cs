using System;
using System.Collections.Generic;

namespace SkinnedModel
{
    /// <summary>
    /// One animation: its length and its keyframes, sorted by time.
    /// </summary>
    public class AnimationClip
    {
        public TimeSpan Duration { get; set; }

        public List<Keyframe> Keyframes { get; set; }
    }
}
