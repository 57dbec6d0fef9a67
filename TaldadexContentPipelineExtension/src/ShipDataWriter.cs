/*
 * Serializes the game's ship, projectile, player, level, emitter, material and save data into
 * compiled content at build time, with one ContentTypeWriter per type. Each Write method emits its
 * fields in a fixed order with no names or tags. The paired runtime reader named by
 * GetRuntimeReader must therefore read them back in exactly the same order and with the same
 * types. Composite types such as ships, levels and mini-levels hand their nested members to
 * WriteObject, which calls whichever writer is registered for each member's type. A single asset
 * thus becomes a tree of writer calls.
 */
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using TWrite = TaldadexLibrary.ShipData;
using TaldadexLibrary;

namespace TaldadexContentPipelineExtension
{
    /// <summary>
    /// The attribute lets the content pipeline discover this writer when it builds assets of the
    /// written type, so nothing else has to register it.
    /// </summary>
    [ContentTypeWriterAttribute]
    public class ShipDataWriter : ContentTypeWriter<TWrite>
    {
        /// <summary>
        /// Eleven scalar fields are written first, then three nested objects. Inserting, removing
        /// or reordering a field changes the binary layout. ShipDataContentReader must then change
        /// with it, and any content already built must be rebuilt.
        /// </summary>
        protected override void Write(ContentWriter output, TWrite value)
        {
            output.Write(value.ShipID);
            output.Write(value.ShipAssetName);
            output.Write(value.ShipHP);
            output.Write(value.WeaponType);
            output.Write(value.ShipScale);           
            output.Write(value.DistortScale);
            output.Write(value.MaxSpeed);
            output.Write(value.WeaponCD);
            output.Write(value.Score);
            output.Write(value.Weakness);
            output.Write(value.ShipRotation);
                                 
            // Unlike Write, WriteObject puts a type identifier ahead of the value, with zero for
            // null, and then runs the writer registered for that type. Each nested object
            // therefore carries its own framing and may be absent.
            output.WriteObject(value.BoneData);
            output.WriteObject(value.AnimationData);
            output.WriteObject(value.TechniqueSettings);
        }

        /// <summary>
        /// The returned assembly-qualified name is stored in the compiled file and resolved when
        /// the content loads, so that the runtime can construct the matching reader. Content built
        /// before a reader is renamed or moved still refers to the old name.
        /// </summary>
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(ShipDataContentReader).AssemblyQualifiedName;
        }
    }
    [ContentTypeWriterAttribute]
    public class BoneDataWriter : ContentTypeWriter<BoneData>
    {
        protected override void Write(ContentWriter output, BoneData value)
        {
            // Writes the bone's name, then the value that links it to the bone it connects to, in
            // that order.
            output.Write(value.BoneName);
            output.Write(value.ConnectedToBoneID);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(BoneDataContentReader).AssemblyQualifiedName;
        }
    }
    [ContentTypeWriterAttribute]
    public class AnimationDataWriter : ContentTypeWriter<AnimationData>
    {
        protected override void Write(ContentWriter output, AnimationData value)
        {
            // Writes the name first, then the start time and the end time, which the reader must
            // take in that same sequence.
            output.Write(value.AnimationName);
            output.Write(value.StartTime);
            output.Write(value.EndTime);
        }
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(AnimationDataContentReader).AssemblyQualifiedName;
        }
    }
    [ContentTypeWriterAttribute]
    public class LevelWriter : ContentTypeWriter<Level>
    {
        protected override void Write(ContentWriter output, Level value)
        {
            // Both members go through WriteObject, so each carries its own type header and is
            // serialized by the writer registered for its type.
            output.WriteObject(value.Background);
            output.WriteObject(value.MiniLevel);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(LevelContentReader).AssemblyQualifiedName;
        }
    }
    [ContentTypeWriterAttribute]
    public class ProjectileDataWriter : ContentTypeWriter<ProjectileData>
    {
        protected override void Write(ContentWriter output, ProjectileData value)
        {
            // Six scalar fields are followed by the technique settings as a nested object, which
            // is the same tail that ShipData uses.
            output.Write(value.ProjectileTypeID);
            output.Write(value.ProjectileAssetName);
            output.Write(value.ProjectileDamage);
            output.Write(value.ProjectileScale);
            output.Write(value.ProjType);
            output.Write(value.ProjectileRotation);
            output.WriteObject(value.TechniqueSettings);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)        {
            return typeof(ProjectileDataContentReader).AssemblyQualifiedName;
        }
    }
    [ContentTypeWriterAttribute]
    public class PlayerShipWriter : ContentTypeWriter<PlayerShip>
    {
        protected override void Write(ContentWriter output, PlayerShip value)
        {
            // Writes the asset name, then the scale, then the nested technique settings.
            output.Write(value.ModelAssetName);
            output.Write(value.Scale);
            output.WriteObject(value.TechniqueSettings);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(PlayerDataContentReader).AssemblyQualifiedName;
        }
    }
    [ContentTypeWriterAttribute]
    public class TexturesWriter : ContentTypeWriter<TechniqueSettings>
    {
        protected override void Write(ContentWriter output, TechniqueSettings value)
        {
            // Nine plain values are written back to back, with map names interleaved with
            // intensities. No per-field marker separates them, so a reader that swapped a name and
            // an intensity would misread the bytes that follow.
            output.Write(value.TechniqueType);
            output.Write(value.TechniqueName);
            output.Write(value.TextureMapName);
            output.Write(value.DiffuseIntensity);
            output.Write(value.SpecularMapName);
            output.Write(value.SpecularIntensity);
            output.Write(value.NormalMapName);
            output.Write(value.EnvMapName);
            output.Write(value.EnvIntensity);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(TexturesContentReader).AssemblyQualifiedName;
        }
    }
    [ContentTypeWriterAttribute]
    public class ShipInstanceWriter : ContentTypeWriter<ShipInstance>
    {
        /// <summary>
        /// The position comes before the spawn time, as ShipInstanceContentReader reads them.
        /// </summary>
        protected override void Write(ContentWriter output, ShipInstance value)
        {
            // Only the position and spawn time of the iData member are written. Nothing else on
            // ShipInstance reaches the compiled data.
            output.Write(value.iData.Position);
            output.Write(value.iData.SpawnTime);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof (ShipInstanceContentReader).AssemblyQualifiedName;
        }
    }
    
    [ContentTypeWriterAttribute]
    public class PathNodeWriter : ContentTypeWriter<PathNode>
    {
        protected override void Write(ContentWriter output, PathNode value)
        {
            // Writes the node identifier, then the node value.
            output.Write(value.NodeID);
            output.Write(value.Node);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(PathNodeContentReader).AssemblyQualifiedName;
        }
    }
    [ContentTypeWriterAttribute]
    public class EmittersWriter : ContentTypeWriter<Emitters>
    {
        protected override void Write(ContentWriter output, Emitters value)
        {
            // Five scalars are written before the path node, which is nested through WriteObject
            // and so may be null.
            output.Write(value.ShipType);
            output.Write(value.Delay);
            output.Write(value.EmitterTime);
            output.Write(value.EDuration);
            output.Write(value.Position);
            output.WriteObject(value.PathNode);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(EmittersContentReader).AssemblyQualifiedName;
        }
    }
    [ContentTypeWriterAttribute]
    public class BackgroundWriter : ContentTypeWriter<Background>
    {
        protected override void Write(ContentWriter output, Background value)
        {
            // Writes the asset name, terrain type and identifier, followed by the four texture
            // values in order from Tex1 to Tex4.
            output.Write(value.ModelAssetName);
            output.Write(value.TerrainType);
            output.Write(value.ID);
            output.Write(value.Tex1);
            output.Write(value.Tex2);
            output.Write(value.Tex3);
            output.Write(value.Tex4);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof (BackgroundContentReader).AssemblyQualifiedName;
        }
    }
    [ContentTypeWriterAttribute]
    public class MiniLevelWriter : ContentTypeWriter<MiniLevel>
    {
        protected override void Write(ContentWriter output, MiniLevel value)
        {
            // The single Emitters member is written through WriteObject, so the writer used for it
            // is chosen by the member's actual type.
            output.WriteObject(value.Emitters);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof (MiniLevelContentReader).AssemblyQualifiedName;
        }
    }
    [ContentTypeWriterAttribute]
    public class BackgroundEmitterWriter : ContentTypeWriter<BackgroundEmitter>
    {
        protected override void Write(ContentWriter output, BackgroundEmitter value)
        {
            // Writes the emitter type, then the colour type.
            output.Write(value.EmitterType);
            output.Write(value.ColourType);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof (BackgroundEmitterContentReader).AssemblyQualifiedName;
        }
    }

    [ContentTypeWriterAttribute]
    public class SaveAccessWriter : ContentTypeWriter<TaldaDexLibrary.SaveAccess>
    {
        protected override void Write(ContentWriter output, TaldaDexLibrary.SaveAccess value)
        {
            // Writes the three active-level values first, then the nested highscore object, then
            // the ten totals.
            output.Write(value.ActiveEasyLevel);
            output.Write(value.ActiveNormalLevel);
            output.Write(value.ActiveHardLevel);

            // Write the complex type. 
            output.WriteObject(value.Highscores);

            // Exactly ten totals are written, with no length prefix. An array shorter than ten
            // throws IndexOutOfRangeException during the build, and any entries past index nine
            // are not written.
            for (int i = 0; i < 10; i++)
            {
                output.Write(value.TotalHighscore[i]);
            }
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(TaldaDexLibrary.SaveAccessReader).AssemblyQualifiedName;
        }
    }

    [ContentTypeWriterAttribute]
    public class HighScoreWriter : ContentTypeWriter<TaldaDexLibrary.HighScore>
    {
        protected override void Write(ContentWriter output, TaldaDexLibrary.HighScore value)
        {

            // Seven fixed blocks of ten values each, level1 through level7 in that order, with no
            // length prefix. The reader must read 70 values in the same sequence. Any array
            // shorter than ten throws during the build.
            for (int i = 0; i < 10; i++)
            {
                output.Write(value.level1[i]);
            }
            for (int i = 0; i < 10; i++)
            {
                output.Write(value.level2[i]);
            }
            for (int i = 0; i < 10; i++)
            {
                output.Write(value.level3[i]);
            }
            for (int i = 0; i < 10; i++)
            {
                output.Write(value.level4[i]);
            }
            for (int i = 0; i < 10; i++)
            {
                output.Write(value.level5[i]);
            }
            for (int i = 0; i < 10; i++)
            {
                output.Write(value.level6[i]);
            }
            for (int i = 0; i < 10; i++)
            {
                output.Write(value.level7[i]);
            }
            
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            // HighScoreReader must read back the seventy values written above, in the same order.
            return typeof(TaldaDexLibrary.HighScoreReader).AssemblyQualifiedName;
        }
    }
}
