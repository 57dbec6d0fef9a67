/*
 * Checks ClipPlayer on a hand-built three-bone chain whose single clip moves only bone 1, so the
 * expected matrices can be worked out by hand. PlayChain builds the skinning data and starts the
 * clip. Each test then calls Update with a time step and a root transform and reads the world and
 * skin transforms that result.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SkinnedModel;
using Xunit;

namespace Taldadex.Tests
{
    public class SkinnedModelTests
    {
        // Three bones in a chain, each 1 up from its parent; the clip lifts bone 1 to 2 up at
        // 0.5 s and lasts 1 s.
        static ClipPlayer PlayChain()
        {
            // Bind-pose matrices are local to each parent, so in world space the bones sit 1, 2
            // and 3 up. The inverse bind poses undo exactly those offsets.
            Matrix up = Matrix.CreateTranslation(0, 1, 0);
            SkinningData skd = new SkinningData
            {
                BindPose = new List<Matrix> { up, up, up },
                InverseBindPose = new List<Matrix> { Matrix.CreateTranslation(0, -1, 0), Matrix.CreateTranslation(0, -2, 0), Matrix.CreateTranslation(0, -3, 0) },
                SkeletonHierarchy = new List<int> { -1, 0, 1 },
                AnimationClips = new Dictionary<string, AnimationClip>
                {
                    ["Take 001"] = new AnimationClip
                    {
                        Duration = TimeSpan.FromSeconds(1),
                        Keyframes = new List<Keyframe>
                        {
                            new Keyframe { Bone = 1, Time = TimeSpan.Zero, Transform = up },
                            new Keyframe { Bone = 1, Time = TimeSpan.FromSeconds(0.5), Transform = Matrix.CreateTranslation(0, 2, 0) },
                        }
                    }
                }
            };
            ClipPlayer player = new ClipPlayer(skd, 30f);
            player.Play(skd.AnimationClips["Take 001"], 0f, 1f, true);
            return player;
        }

        [Fact]
        public void SkinTransformsCarryTheRootTransformAndMatchTheSkeleton()
        {
            ClipPlayer player = PlayChain();
            Assert.Equal(3, player.GetSkinTransforms().Length);
            Assert.Equal(3, player.WorldTransforms.Length);

            Matrix root = Matrix.CreateTranslation(100, 0, 0);
            // At 0.1 s the latest keyframe for bone 1 is the one at 0, which equals its bind pose.
            // The test expects no blending toward the 0.5 s keyframe.
            player.Update(TimeSpan.FromSeconds(0.1), true, root);

            // In the bind pose every skin matrix is the root transform alone.
            foreach (Matrix skin in player.GetSkinTransforms())
            {
                // A skin matrix is the inverse bind pose times the world transform, so in the bind
                // pose each bone's offset cancels and only the root is left.
                Assert.Equal(root, skin);
            }
            // Bone 2 sits 1 + 1 + 1 = 3 up, shifted 100 across by the root.
            Assert.Equal(new Vector3(100, 3, 0), player.WorldTransforms[2].Translation);
        }

        [Fact]
        public void ClipLoops()
        {
            ClipPlayer player = PlayChain();

            player.Update(TimeSpan.FromSeconds(0.6), true, Matrix.Identity);
            // Past 0.5 s, bone 1's local lift is 2, so bone 2 is at 1 + 2 + 1 = 4.
            Assert.Equal(new Vector3(0, 4, 0), player.WorldTransforms[2].Translation);

            // 1.2 s is 0.2 s into the second run, before the lift.
            player.Update(TimeSpan.FromSeconds(0.6), true, Matrix.Identity);
            Assert.Equal(new Vector3(0, 3, 0), player.WorldTransforms[2].Translation);
        }
    }
}
