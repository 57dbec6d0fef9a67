using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;

namespace TaldadexLibrary
{
    /// <summary>
    /// Data specific to each model instance.
    /// </summary>
    public struct InstanceData
    {
        /// <summary>
        /// Per-instance position vector.
        /// </summary>
        public Vector3 Position;
        /// <summary>
        /// Because this is a struct, copying an instance shares the Bones, TempMatrix and Flags
        /// arrays rather than copying their contents.
        /// </summary>
        public Vector3 Velocity;
        public Vector3 Rotation;
        public Vector3 RotationVelocity;
        public float Scale;
        public float HP;

        /// <summary>
        /// A reference held inside the struct, so copies of the same instance drive the same
        /// ClipPlayer.
        /// </summary>
        public ClipPlayer ClipPlayer;
        public Matrix[] Bones;
        public float SpawnTime;
        public bool Active;
        /// <summary>
        /// Sets whether this instance uses a lifespan as opposed to NodeTarget
        /// </summary>
        public bool UsesLifeSpan;
        /// <summary>
        /// How long till this instance will be defunct.
        /// </summary>
        public float LifeSpan;
        /// <summary>
        /// The index of the target node.
        /// </summary>
        public int Destination;
        /// <summary>
        /// A variable used to help with homing very accurately, as well as stop shots.
        /// </summary>
        public float WeaponTimer;
        public float WeaponCD;
        public float WCD;
        /// <summary>
        /// The target node vector.
        /// </summary>
        public Vector3 DestinationVector;
        /// <summary>
        /// Eight temporary variables.
        /// </summary>
        public float TempV1;
        public float TempV2;
        public float TempV3;
        public float TempV4;
        public float TempV5;
        public float TempV6;
        public float TempV7;
        public float TempV8;
        /// <summary>
        /// Six temporary rotation variables.
        /// </summary>
        public float Rot1;
        public float Rot2;
        public float Rot3;
        public float Rot4;
        public float Rot5;
        public float Rot6;
        /// <summary>
        /// Temporary matrix.
        /// </summary>
        public Matrix[] TempMatrix;
        /// <summary>
        /// An array of flags.
        /// </summary>
        /// <remarks>
        /// 0 == OnSitWithQuadrant.
        /// </remarks>
        public bool[] Flags;
        /// <summary>
        /// A flag indicating the instance is ready to be removed.
        /// </summary>
        public bool Defunct;
        /// <summary>
        /// A rotation matrix calculated when requested.
        /// </summary>
        [ContentSerializerIgnore]
        public Matrix RotationMatrix {
            get
            {
                // Rotation is stored in degrees, converted here. X is negated and used as yaw, Y
                // as pitch and Z as roll.
                return Matrix.CreateFromYawPitchRoll(
                    MathHelper.ToRadians(-Rotation.X),
                    MathHelper.ToRadians(Rotation.Y),
                    MathHelper.ToRadians(Rotation.Z));
            }
        }
        /// <summary>
        /// A translation matrix calculated when requested.
        /// </summary>
        [ContentSerializerIgnore]
        public Matrix TranslationMatrix {
            // Rebuilt on every read from the current Position, so it is never stale but costs a
            // matrix build each time.
            get { return Matrix.CreateTranslation(Position); }
        }
        /// <summary>
        /// A scale matrix calculated when requested.
        /// </summary>
        [ContentSerializerIgnore]
        public Matrix ScaleMatrix {
            // Uniform scale on all axes, built from Scale.
            get { return Matrix.CreateScale(Scale); }
        }
        /// <summary>
        /// 12 vectors to use when calculating data.
        /// </summary>
        public Vector3 TVect1;
        public Vector3 TVect2;
        public Vector3 TVect3;
        public Vector3 TVect4;
        public Vector3 TVect5;
        public Vector3 TVect6;
        public Vector3 TVect7;
        public Vector3 TVect8;
        public Vector3 TVect9;
        public Vector3 TVect10;
        public Vector3 TVect11;
        public Vector3 TVect12;
        /// <summary>
        /// The ID of the team that owns this instance.
        /// </summary>
        public int Owner;
        /// <summary>
        /// The node sector this instance is contained in.
        /// </summary>
        public Vector2 Sector;
        /// <summary>
        /// A variable used to tell EntityManager which load to send to the GPU this instance should be in next.
        /// </summary>
        public int Check;
        /// <summary>
        /// A variable used to help certain time critical functions know when to finish altering data.
        /// </summary>
        public float moveTimer;

    }
}
