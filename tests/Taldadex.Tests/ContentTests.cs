// Tests of the content build: every asset of Content.mgcb loads with the game's readers, every model
// the data names is skinned with the clip "Take 001" and the data keeps the index rules the game
// rests on, and what the extension's writers write the library's readers read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using SkinnedModel;
using TaldadexContentPipelineExtension;
using TaldadexLibrary;
using TaldaDexLibrary;
using Xunit;

namespace Taldadex.Tests
{
    /// <summary>
    /// The first two tests each open their own GameHarness, whose Game supplies the services a
    /// ContentManager needs, and dispose it at the end; the round-trip test needs no game and reads
    /// its assets from memory.
    /// </summary>
    public class ContentTests
    {
        /// <summary>
        /// Nineteen names in this order: Level1E, Level1N, Level1H and so on up to Level6H, then
        /// Level7, which has no difficulty letter.
        /// </summary>
        static readonly string[] LevelNames = Enumerable.Range(1, 6).SelectMany(n => new[] { "E", "N", "H" }.Select(d => "Level" + n + d))
            .Append("Level7").ToArray();

        [Fact]
        public void EveryAssetOfTheContentProjectLoads()
        {
            // Maps a processor named in Content.mgcb to the type its asset must load as; an asset
            // under any other processor is only checked to load at all, as typeof(object).
            Dictionary<string, Type> expected = new Dictionary<string, Type>
            {
                { "TextureProcessor", typeof(Texture2D) }, { "SoundEffectProcessor", typeof(SoundEffect) },
                { "SongProcessor", typeof(Song) }, { "ModelProcessor", typeof(Model) }, { "SkinnedModelProcessor", typeof(Model) },
                { "InstancedModelProcessor", typeof(InstancedModel) }, { "StandInEffectProcessor", typeof(Effect) },
                { "FontDescriptionProcessor", typeof(SpriteFont) },
            };
            // Walks up from the test binaries' folder until it reaches the one holding
            // Taldadex.sln, so Content.mgcb is read from the source tree while the built assets
            // come from the output's Content folder.
            string directory = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(directory, "Taldadex.sln")))
                directory = Path.GetDirectoryName(directory);

            using GameHarness harness = new GameHarness();
            ContentManager content = new ContentManager(harness.Game.Services, "Content");
            string processor = null;
            int assets = 0;
            // processor keeps the last /processor: value seen, so each /build: line is checked
            // against the processor listed above it.
            foreach (string line in File.ReadAllLines(Path.Combine(directory, "Taldadex", "Content", "Content.mgcb")))
            {
                if (line.StartsWith("/processor:"))
                    processor = line.Substring("/processor:".Length);
                if (!line.StartsWith("/build:"))
                    continue;
                // A build line may give source;destination, and the last part names the built
                // asset; dropping its extension gives the load name, e.g.
                // /build:Raw/a.png;Textures/a.png loads as Textures/a.
                string asset = Path.ChangeExtension(line.Substring("/build:".Length).Split(';').Last(), null);
                // IsAssignableFrom passes when the loaded object is of the expected type or
                // derives from it.
                Assert.IsAssignableFrom(expected.GetValueOrDefault(processor, typeof(object)), content.Load<object>(asset));
                assets++;
            }
            // Makes the test fail, rather than pass, when the file holds no /build: line at all.
            Assert.NotEqual(0, assets);
        }

        [Fact]
        public void TheDataKeepsTheIndexRulesAndItsModelsAreSkinned()
        {
            using GameHarness harness = new GameHarness();
            ContentManager content = new ContentManager(harness.Game.Services, "Content");
            List<ShipData> ships = content.Load<List<ShipData>>("Levels\\ShipData");
            List<ProjectileData> projectiles = content.Load<List<ProjectileData>>("Levels\\ProjectileData");
            List<Level> levels = LevelNames.Select(name => content.Load<Level>("Levels\\" + name)).ToList();

            // Ships and projectiles are looked up by list position and told apart by ID.
            Assert.Equal(Enumerable.Range(0, 55), ships.Select(s => s.ShipID));
            Assert.Equal(Enumerable.Range(0, 63), projectiles.Select(p => p.ProjectileTypeID));
            // Exactly one technique per ship; none or two both fail.
            Assert.All(ships, s => Assert.Single(s.TechniqueSettings));
            // A product above zero rules out a zero in any component, e.g. (1, 2, 3, 4) gives 24.
            Assert.All(ships, s => Assert.True(s.Weakness.X * s.Weakness.Y * s.Weakness.Z * s.Weakness.W > 0));
            // Positions 18 and 42 are also ShipIDs 18 and 42, since the check above pins each
            // ShipID to its position.
            Assert.True(ships[18].BoneData.Count >= 5 && ships[42].BoneData.Count >= 7);
            Assert.Contains(ships, s => s.TechniqueSettings[0].TechniqueType == 1);
            // Every ship type shows up in some wave, and every kind of background in some level.
            Assert.Equal(Enumerable.Range(0, 55), levels.SelectMany(l => l.MiniLevel).SelectMany(m => m.Emitters).Select(e => e.ShipType).Distinct().OrderBy(id => id));
            // Exactly the terrain types 1 to 4 must appear: a missing one, or an extra value such
            // as 0 or 5, fails.
            Assert.Equal(new[] { 1, 2, 3, 4 }, levels.SelectMany(l => l.Background).Select(b => b.TerrainType).Distinct().OrderBy(t => t));

            // Gathers every model the data names: ships, projectiles, both player ships and the
            // models of terrain-type-2 backgrounds; Distinct checks a shared model once.
            IEnumerable<string> models = ships.Select(s => s.ShipAssetName)
                .Concat(projectiles.Select(p => p.ProjectileAssetName))
                .Concat(new[] { "Levels\\PlayerData", "Levels\\PlayerData2" }.Select(name => content.Load<PlayerShip>(name).ModelAssetName))
                .Concat(levels.SelectMany(l => l.Background).Where(b => b.TerrainType == 2).Select(b => b.ModelAssetName));
            foreach (string model in models.Distinct())
            {
                // A model built without SkinningData in its Tag gives null here, so the next line
                // throws and the test fails.
                SkinningData skinningData = content.Load<Model>(model).Tag as SkinningData;
                Assert.Contains("Take 001", skinningData.AnimationClips.Keys);
                // The player's turrets and engine are bones 2, 3, 6, 7 and 9.
                Assert.True(skinningData.BindPose.Count >= 10);
            }
        }

        [Fact]
        public void WhatTheExtensionWritesTheLibraryReadsBack()
        {
            TechniqueSettings technique = new TechniqueSettings { TechniqueType = 1, TechniqueName = "Skinned", TextureMapName = "a", DiffuseIntensity = 0.5f,
                SpecularMapName = "b", SpecularIntensity = 0.25f, NormalMapName = "c", EnvMapName = "d", EnvIntensity = 2 };
            // Fills the seven tables with 1 to 70 in turn, level1 holding 1 to 10 and level7 61 to
            // 70, so every slot differs and a swapped slot or table changes the XML compared
            // below.
            HighScore highScore = new HighScore();
            int score = 0;
            foreach (int[] table in new[] { highScore.level1, highScore.level2, highScore.level3, highScore.level4, highScore.level5, highScore.level6, highScore.level7 })
                for (int i = 0; i < 10; i++)
                    table[i] = ++score;
            ShipInstance shipInstance = new ShipInstance();
            shipInstance.iData.Position = new Vector3(1, 2, 3);
            shipInstance.iData.SpawnTime = 4.5f;

            // One value of each type whose writer the extension provides, with every field set to
            // something other than its default so a field dropped in writing or reading shows up.
            object[] values =
            {
                new ShipData { ShipID = 3, ShipAssetName = "Models\\Ship", ShipHP = 10, WeaponType = 2, ShipScale = 0.5f, DistortScale = 0.1f, MaxSpeed = 800,
                    WeaponCD = 1.5f, Score = 100, Weakness = new Vector4(1, 2, 3, 4), ShipRotation = new Vector3(5, 6, 7),
                    BoneData = new List<BoneData> { new BoneData { BoneName = "Gun", ConnectedToBoneID = 2 } },
                    AnimationData = new List<AnimationData> { new AnimationData { AnimationName = "Take 001", StartTime = 0, EndTime = 1 } },
                    TechniqueSettings = new List<TechniqueSettings> { technique } },
                new ProjectileData { ProjectileTypeID = 7, ProjectileAssetName = "Models\\Ship", ProjectileDamage = 9, ProjectileScale = 0.05f, ProjType = 1,
                    ProjectileRotation = new Vector3(1, 0, 0), TechniqueSettings = new List<TechniqueSettings> { technique } },
                new PlayerShip { ModelAssetName = "Models\\Ship", Scale = 0.3f, TechniqueSettings = new List<TechniqueSettings> { technique } },
                new Level
                {
                    Background = new List<Background> { new Background { ModelAssetName = "m", TerrainType = 2, ID = 1, Tex1 = "1", Tex2 = "2", Tex3 = "3", Tex4 = "4" } },
                    MiniLevel = new List<MiniLevel> { new MiniLevel { Emitters = new List<Emitters> { new Emitters { ShipType = 5, Delay = 1, EmitterTime = 2, EDuration = 3,
                        Position = new Vector3(0, 4000, 0), PathNode = new List<PathNode> { new PathNode { NodeID = 0, Node = new Vector3(1, 2, 0) } } } } } }
                },
                new SaveAccess { ActiveEasyLevel = 2, ActiveNormalLevel = 3, ActiveHardLevel = 4, Highscores = highScore, TotalHighscore = Enumerable.Range(100, 10).ToArray() },
                shipInstance,
                new BackgroundEmitter { EmitterType = 1, ColourType = 3 },
            };

            // ContentCompiler looks for the writers in the assemblies already loaded.
            Assembly extension = typeof(ShipDataWriter).Assembly;
            ContentCompiler compiler = new ContentCompiler();
            foreach (object value in values)
            {
                MemoryStream xnb = new MemoryStream();
                // Compiles each value, uncompressed, for DesktopGL and HiDef, with the temp folder
                // standing in for the content directories.
                compiler.Compile(xnb, value, TargetPlatform.DesktopGL, GraphicsProfile.HiDef, false, Path.GetTempPath(), Path.GetTempPath());
                // A new MemoryContent per value, so its asset cache cannot return an earlier
                // value; the name passed only labels the load.
                object read = new MemoryContent(xnb.ToArray()).Load<object>(value.GetType().Name);
                // The writer must come from the extension assembly, not one MonoGame builds by
                // reflection for a type with no writer of its own.
                Assert.Equal(extension, compiler.GetTypeWriter(value.GetType()).GetType().Assembly);
                // Comparing serialized XML checks every field the serializer sees without each
                // type needing its own Equals.
                Assert.Equal(Xml(value), Xml(read));
            }
        }

        /// <summary>
        /// Serializes a value with the pipeline's IntermediateSerializer into a string, so two
        /// values of the same type with the same field values give the same text.
        /// </summary>
        static string Xml(object value)
        {
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml))
                IntermediateSerializer.Serialize(writer, value, null);
            return xml.ToString();
        }

        /// <summary>
        /// Reads one asset from memory.
        /// </summary>
        class MemoryContent : ContentManager
        {
            readonly byte[] xnb;

            public MemoryContent(byte[] xnb) : base(new GameServiceContainer())
            {
                this.xnb = xnb;
            }

            /// <summary>
            /// Ignores assetName and opens a fresh stream over the same bytes on each call, so any
            /// name loads this one asset.
            /// </summary>
            protected override Stream OpenStream(string assetName)
            {
                return new MemoryStream(xnb);
            }
        }
    }
}
