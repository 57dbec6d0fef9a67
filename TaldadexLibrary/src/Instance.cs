/*
 * Base for animated model instances. Every Update overload advances the skinned clip player by the
 * elapsed frame time under the instance's world matrix, then stores the resulting skin transforms
 * in the instance data. The extra arguments are ignored here; overriding classes use whichever
 * signature they need.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SkinnedModel;

namespace TaldadexLibrary
{
    public abstract class Instance
    {
        /// <summary>
        /// Must be assigned before any Update call, since each overload dereferences it and its
        /// ClipPlayer.
        /// </summary>
        public InstanceData iData;

        public virtual void LoadContent(float scale, Vector3 rot, SkinningData skd, float hp, float weaponCD)
        {
        }

        public virtual void Update(GameTime gameTime)
        {
            // Composes the world matrix as scale, then rotation, then translation, since XNA's
            // row-vector order applies the factors left to right.
            iData.ClipPlayer.Update(gameTime.ElapsedGameTime, true, iData.ScaleMatrix * iData.RotationMatrix * iData.TranslationMatrix);

            iData.Bones = iData.ClipPlayer.GetSkinTransforms();
        }

        public virtual void Update(GameTime gameTime, int type, Vector3 pos)
        {
            iData.ClipPlayer.Update(gameTime.ElapsedGameTime, true, iData.ScaleMatrix * iData.RotationMatrix * iData.TranslationMatrix);

            iData.Bones = iData.ClipPlayer.GetSkinTransforms();
        }

        public virtual void Update(GameTime gameTime, int type, Vector3 pos, List<Models> models, bool dead)
        {
            iData.ClipPlayer.Update(gameTime.ElapsedGameTime, true, iData.ScaleMatrix * iData.RotationMatrix * iData.TranslationMatrix);

            iData.Bones = iData.ClipPlayer.GetSkinTransforms();
        }

        public virtual void Update(GameTime gameTime, int type, Vector3 pos1, Vector3 pos2, List<Models> models, bool dead1, bool dead2, bool pA1, bool pA2)
        {
            iData.ClipPlayer.Update(gameTime.ElapsedGameTime, true, iData.ScaleMatrix * iData.RotationMatrix * iData.TranslationMatrix);

            iData.Bones = iData.ClipPlayer.GetSkinTransforms();
        }
    }
}
