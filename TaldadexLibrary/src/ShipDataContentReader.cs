/*
 * Content readers that rebuild ShipData, BoneData and AnimationData from compiled content, each
 * creating a fresh object and ignoring existingInstance. Fields are read strictly in sequence, so
 * the order here must match the order in which they were written. Reading one field out of step
 * shifts every value after it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class ShipDataContentReader : ContentTypeReader<ShipData>
    {
        protected override ShipData Read(ContentReader input, ShipData existingInstance)
        {
            ShipData shipData = new ShipData();

            shipData.ShipID = input.ReadInt32();
            shipData.ShipAssetName = input.ReadString();
            shipData.ShipHP = input.ReadSingle();
            shipData.WeaponType = input.ReadInt32();
            shipData.ShipScale = input.ReadSingle();
            shipData.DistortScale = input.ReadSingle();
            shipData.MaxSpeed = input.ReadSingle();
            shipData.WeaponCD = input.ReadSingle();
            shipData.Score = input.ReadInt32();
            shipData.Weakness = input.ReadVector4();
            shipData.ShipRotation = input.ReadVector3();
            // ReadObject reads each list through the reader registered for its element type; for
            // bones and animations, those are the two readers below.
            shipData.BoneData = input.ReadObject<List<BoneData>>();
            shipData.AnimationData = input.ReadObject<List<AnimationData>>();
            shipData.TechniqueSettings = input.ReadObject<List<TechniqueSettings>>();

            return shipData;
        }
    }

    public class BoneDataContentReader : ContentTypeReader<BoneData>
    {
        protected override BoneData Read(ContentReader input, BoneData existingInstance)
        {
            BoneData boneData = new BoneData();

            // Only the name and connection ID are stored; BoneType is not read from content.
            boneData.BoneName = input.ReadString();
            boneData.ConnectedToBoneID = input.ReadInt32();

            return boneData;
        }
    }

    public class AnimationDataContentReader : ContentTypeReader<AnimationData>
    {
        protected override AnimationData Read(ContentReader input, AnimationData existingInstance)
        {
            AnimationData animationData = new AnimationData();

            // Reads the name, then the start and end times, matching the AnimationData property
            // order.
            animationData.AnimationName = input.ReadString();
            animationData.StartTime = input.ReadSingle();
            animationData.EndTime = input.ReadSingle();

            return animationData;
        }
    }
}
