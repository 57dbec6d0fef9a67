/*
 * Builds an animated model in two passes: the skeleton and its animation channels are read into a
 * SkinningData first, with every bone named by its index in the flattened skeleton, and then the
 * stock ModelProcessor builds the meshes and calls ConvertMaterial for each material. A model
 * without a skeleton, or with a channel for a bone the skeleton lacks, stops the build with
 * InvalidContentException.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using SkinnedModel;

namespace TaldadexContentPipelineExtension
{
    /// <summary>
    /// Builds a model whose Tag is the SkinningData of its skeleton and animations, with the
    /// game's model effect on every mesh part.
    /// </summary>
    [ContentProcessor(DisplayName = "Skinned Model - Taldadex")]
    public class SkinnedModelProcessor : ModelProcessor
    {
        /// <summary>
        /// The model effect, relative to the content project.
        /// </summary>
        [DefaultValue("Effects/ModelEffect.fx")]
        public string Effect { get; set; } = "Effects/ModelEffect.fx";

        /// <summary>
        /// The processor that builds the effect.
        /// </summary>
        [DefaultValue("EffectProcessor")]
        public string EffectProcessor { get; set; } = "EffectProcessor";

        public override ModelContent Process(NodeContent input, ContentProcessorContext context)
        {
            BoneContent skeleton = MeshHelper.FindSkeleton(input);
            if (skeleton == null)
                throw new InvalidContentException("The model has no skeleton to animate.", input.Identity);
            // This list's order fixes every bone index stored below, in BindPose, InverseBindPose,
            // SkeletonHierarchy and the keyframes.
            IList<BoneContent> bones = MeshHelper.FlattenSkeleton(skeleton);

            // Bones come after their parents, so the root (index 0) has parent -1.
            SkinningData skinningData = new SkinningData
            {
                AnimationClips = new Dictionary<string, AnimationClip>(),
                BindPose = new List<Matrix>(),
                InverseBindPose = new List<Matrix>(),
                SkeletonHierarchy = new List<int>()
            };
            Dictionary<string, int> boneMap = new Dictionary<string, int>();
            foreach (BoneContent bone in bones)
            {
                // Each bone's index is the map's count before it is added, so it matches its place
                // in bones; two bones of one name make Add throw.
                boneMap.Add(bone.Name, boneMap.Count);
                skinningData.BindPose.Add(bone.Transform);
                // The inverse of the absolute bind transform carries a vertex from model space
                // into the bone's own space, whereas BindPose above keeps the transform relative
                // to the parent.
                skinningData.InverseBindPose.Add(Matrix.Invert(bone.AbsoluteTransform));
                // A parent that is not a BoneContent becomes null under as, and IndexOf then gives
                // -1.
                skinningData.SkeletonHierarchy.Add(bones.IndexOf(bone.Parent as BoneContent));
            }

            // Only animations stored on the skeleton's root bone are read.
            foreach (KeyValuePair<string, AnimationContent> animation in skeleton.Animations)
            {
                AnimationClip clip = new AnimationClip { Duration = animation.Value.Duration, Keyframes = new List<Keyframe>() };
                foreach (KeyValuePair<string, AnimationChannel> channel in animation.Value.Channels)
                {
                    if (!boneMap.TryGetValue(channel.Key, out int bone))
                        throw new InvalidContentException("An animation channel names bone '" + channel.Key + "', which the skeleton lacks.", input.Identity);
                    foreach (AnimationKeyframe keyframe in channel.Value)
                        clip.Keyframes.Add(new Keyframe { Bone = bone, Time = keyframe.Time, Transform = keyframe.Transform });
                }
                // Keyframes of all bones share one list ordered by time: bone 0 at 0 s and 1 s
                // with bone 1 at 0.5 s come out as 0, 0.5, 1.
                clip.Keyframes.Sort((a, b) => a.Time.CompareTo(b.Time));
                skinningData.AnimationClips.Add(animation.Key, clip);
            }

            // The meshes are built only after the skeleton has been checked, so a model rejected
            // above costs no mesh processing.
            ModelContent model = base.Process(input, context);
            model.Tag = skinningData;
            return model;
        }

        /// <summary>
        /// Every material becomes the game's model effect, built by EffectProcessor.
        /// </summary>
        protected override MaterialContent ConvertMaterial(MaterialContent material, ContentProcessorContext context)
        {
            EffectMaterialContent effectMaterial = new EffectMaterialContent();
            // The material's own textures and settings are dropped; only the effect, relative to
            // the content project, is kept.
            effectMaterial.Effect = new ExternalReference<EffectContent>(Path.Combine(context.ProjectDirectory, Effect));
            effectMaterial.CompiledEffect = context.BuildAsset<EffectContent, CompiledEffectContent>(effectMaterial.Effect, EffectProcessor);
            return effectMaterial;
        }
    }
}
