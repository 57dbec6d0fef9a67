using System;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    /// <summary>
    /// Plays an animation clip on a skeleton and keeps its bone and skin matrices.
    /// </summary>
    public class ClipPlayer
    {
        SkinningData skinningData;
        float framesPerSecond;
        AnimationClip clip;
        float time;
        float speed;
        bool loop;
        int keyframe;

        Matrix[] boneTransforms;
        Matrix[] worldTransforms;
        Matrix[] skinTransforms;

        /// <summary>
        /// The pose moves on in whole frames at framesPerSecond. The matrix arrays have one entry
        /// per bone from the start.
        /// </summary>
        public ClipPlayer(SkinningData skd, float framesPerSecond)
        {
            skinningData = skd;
            this.framesPerSecond = framesPerSecond;

            boneTransforms = new Matrix[skd.BindPose.Count];
            worldTransforms = new Matrix[skd.BindPose.Count];
            skinTransforms = new Matrix[skd.BindPose.Count];
        }

        /// <summary>
        /// Each bone's world matrix, root transform included.
        /// </summary>
        public Matrix[] WorldTransforms
        {
            get { return worldTransforms; }
        }

        /// <summary>
        /// Starts the clip at startTime seconds, run at speed times normal.
        /// </summary>
        public void Play(AnimationClip clip, float startTime, float speed, bool loop)
        {
            this.clip = clip;
            this.speed = speed;
            this.loop = loop;
            time = startTime;
            keyframe = 0;
            skinningData.BindPose.CopyTo(boneTransforms, 0);
        }

        public void Update(TimeSpan elapsed, bool relativeToCurrentTime, Matrix rootTransform)
        {
            float newTime = (float)elapsed.TotalSeconds * speed;
            if (relativeToCurrentTime)
            {
                newTime += time;
            }

            float duration = (float)clip.Duration.TotalSeconds;
            if (loop && duration > 0)
            {
                newTime %= duration;
            }
            else
            {
                newTime = Math.Min(newTime, duration);
            }

            // Going back in time means starting again from the bind pose.
            if (newTime < time)
            {
                keyframe = 0;
                skinningData.BindPose.CopyTo(boneTransforms, 0);
            }
            time = newTime;

            float frameTime = (float)Math.Floor(time * framesPerSecond) / framesPerSecond;
            while (keyframe < clip.Keyframes.Count && clip.Keyframes[keyframe].Time.TotalSeconds <= frameTime)
            {
                boneTransforms[clip.Keyframes[keyframe].Bone] = clip.Keyframes[keyframe].Transform;
                keyframe++;
            }

            worldTransforms[0] = boneTransforms[0] * rootTransform;
            for (int bone = 1; bone < worldTransforms.Length; bone++)
            {
                worldTransforms[bone] = boneTransforms[bone] * worldTransforms[skinningData.SkeletonHierarchy[bone]];
            }

            for (int bone = 0; bone < skinTransforms.Length; bone++)
            {
                skinTransforms[bone] = skinningData.InverseBindPose[bone] * worldTransforms[bone];
            }
        }

        public Matrix[] GetSkinTransforms()
        {
            return skinTransforms;
        }
    }
}
