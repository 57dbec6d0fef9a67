/*
 * Plain data holders describing a ship type: its numeric stats, weapon settings and orientation,
 * plus lists of bone, animation and technique settings. The per-bone and per-animation records
 * those lists hold are defined here too. No logic lives here: ShipDataContentReader fills every
 * serialized property in a fixed order, and MiniLevel passes lists of these to the Models groups
 * it builds.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TaldaDexLibrary.LevelData;

namespace TaldadexLibrary
{
    public class ShipData
    {
        private int shipID;
        private string shipAssetName;
        private float shipHP;
        private int weaponType;
        private float shipScale;
        private float distortScale;
        private float maxSpeed;
        private float weaponCD;
        private int score;
        private Vector4 weakness;
        private Vector3 shipRotation;
        /// <summary>
        /// These three lists come from content through ReadObject and stay null if never assigned,
        /// since the fields have no initializer.
        /// </summary>
        private List<BoneData> boneData;
        private List<AnimationData> animationData;
        private List<TechniqueSettings> techniqueSettings;

        /// <summary>
        /// Every property is a plain get/set over its field with no validation, so any value from
        /// content or code is stored as given.
        /// </summary>
        public int ShipID
        {
            get { return shipID; }
            set { shipID = value; }
        }

        public string ShipAssetName
        {
            get { return shipAssetName; }
            set { shipAssetName = value; }
        }

        public float ShipHP
        {
            get { return shipHP; }
            set { shipHP = value; }
        }

        public int WeaponType
        {
            get { return weaponType; }
            set { weaponType = value; }
        }

        public float ShipScale
        {
            get { return shipScale; }
            set { shipScale = value; }
        }

        public float DistortScale
        {
            get { return distortScale; }
            set { distortScale = value; }
        }

        public float MaxSpeed
        {
            get { return maxSpeed; }
            set { maxSpeed = value; }
        }

        public float WeaponCD
        {
            get { return weaponCD; }
            set { weaponCD = value; }
        }

        public int Score
        {
            get { return score; }
            set { score = value; }
        }

        public Vector4 Weakness
        {
            get { return weakness; }
            set { weakness = value; }
        }

        public Vector3 ShipRotation
        {
            get { return shipRotation; }
            set { shipRotation = value; }
        }

        /// <summary>
        /// The setter swaps the list reference; callers holding the old list keep seeing it.
        /// </summary>
        public List<BoneData> BoneData
        {
            get { return boneData; }
            set { boneData = value; }
        }

        public List<AnimationData> AnimationData
        {
            get { return animationData; }
            set { animationData = value; }
        }

        public List<TechniqueSettings> TechniqueSettings
        {
            get { return techniqueSettings; }
            set { techniqueSettings = value; }
        }
    }

    /// <summary>
    /// One bone record: a name, the ID of the bone it connects to, and a run-time BoneType.
    /// </summary>
    public class BoneData
    {
        private string boneName;
        private int connectedToBoneID;
        private BoneType boneType;

        /// <summary>
        /// Excluded from serialization and never read by BoneDataContentReader, so it keeps its
        /// enum default until code sets it.
        /// </summary>
        [ContentSerializerIgnore]
        public BoneType BoneType
        {
            get { return boneType; }
            set { boneType = value; }
        }

        public string BoneName
        {
            get { return boneName; }
            set { boneName = value; }
        }

        /// <summary>
        /// Stored as an integer ID rather than a reference, so the consumer must resolve it to a
        /// bone.
        /// </summary>
        public int ConnectedToBoneID
        {
            get { return connectedToBoneID; }
            set { connectedToBoneID = value; }
        }
    }

    /// <summary>
    /// Names a span of an animation by start and end time; no ordering between the two is enforced
    /// here.
    /// </summary>
    public class AnimationData
    {
        private string animationName;
        private float startTime;
        private float endTime;

        public string AnimationName
        {
            get { return animationName; }
            set { animationName = value; }
        }

        public float StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        public float EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
    }
}
