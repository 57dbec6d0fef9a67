/*
 * Exercises the library's Models, MiniLevel, ProjectileInstance, Background and InstancedModel
 * directly. Apart from the last two tests, no game runs: ship models are uninitialized Model
 * objects whose Tag holds one-bone skinning data, and null is passed for content, graphics
 * devices, particles and audio. Each test drives Update with a fixed 1/60 s frame, then checks
 * positions, sectors, targets or destinations. The last two tests start a GameHarness to get a
 * real graphics device and content, and check what a tube background sets on its effect and how
 * many draw calls an instanced model makes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;
using TaldaDexLibrary;
using TaldaDexLibrary.LevelData;
using TaldadexLibrary;
using Xunit;

namespace Taldadex.Tests
{
    public class ModelsTests
    {
        /// <summary>
        /// Zero total time and 1/60 s elapsed, so each Update advances by one 60 Hz frame.
        /// </summary>
        static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));

        /// <summary>
        /// Minimal skinning data: one bone with identity poses and parent -1, and a one-second clip
        /// with no keyframes.
        /// </summary>
        static readonly SkinningData OneBone = new SkinningData
        {
            BindPose = new List<Matrix> { Matrix.Identity },
            InverseBindPose = new List<Matrix> { Matrix.Identity },
            SkeletonHierarchy = new List<int> { -1 },
            AnimationClips = new Dictionary<string, AnimationClip>
            {
                ["Take 001"] = new AnimationClip { Duration = TimeSpan.FromSeconds(1), Keyframes = new List<Keyframe>() }
            }
        };

        /// <summary>
        /// Instance fields, and xUnit makes a new class instance for each test, so every test gets
        /// fresh lists.
        /// </summary>
        List<ShipData> shipData = new List<ShipData>
        {
            new ShipData { ShipID = 0, ShipScale = 1, ShipHP = 1, MaxSpeed = 1000, BoneData = new List<BoneData>() }
        };

        // Models reads only the ship model's Tag, so the model is not loaded.
        List<ModelInstance> ships = new List<ModelInstance> { Ship() };

        /// <summary>
        /// GetUninitializedObject runs no constructor, so no graphics device or content is needed;
        /// apart from Tag and Model, every field keeps its default value.
        /// </summary>
        static ModelInstance Ship()
        {
            Model model = (Model)RuntimeHelpers.GetUninitializedObject(typeof(Model));
            model.Tag = OneBone;
            ModelInstance ship = (ModelInstance)RuntimeHelpers.GetUninitializedObject(typeof(ModelInstance));
            ship.Model = model;
            return ship;
        }

        [Fact]
        public void WaveFollowsItsPathAndIsRemovedBelowTheScreen()
        {
            MiniLevel miniLevel = new MiniLevel
            {
                Emitters = new List<Emitters>
                {
                    new Emitters
                    {
                        // One emitter of ship type 0 at (0, 4000), with a path through (1000,
                        // 2500) and then (1000, -1500).
                        ShipType = 0, Delay = 0.5f, EDuration = 0.7f, Position = new Vector3(0, 4000, 0),
                        PathNode = new List<PathNode> { new PathNode { Node = new Vector3(1000, 2500, 0) }, new PathNode { Node = new Vector3(1000, -1500, 0) } }
                    }
                }
            };
            // Content and graphics device are null; the wave's models are built from shipData and
            // ships.
            miniLevel.LoadContent(null, null, shipData, ref ships);

            Particles particles = null;
            List<Projectiles> projectiles = new List<Projectiles>();
            List<ProjectileData> projectileData = new List<ProjectileData>();
            List<Lights> lights = new List<Lights>();
            AudioBank audio = null;
            ShipInstance ship = null;
            float xAtFirstNode = float.NaN;
            // Runs at most 1200 frames (20 s at 60 per second), or stops earlier once the wave is
            // Defunct.
            for (int frame = 0; frame < 60 * 20 && !miniLevel.Defunct; frame++)
            {
                miniLevel.Update(ref shipData, Frame, ref particles, ref projectiles, ref projectileData, 0, ref lights, Vector3.Zero, Vector3.Zero,
                    0, false, false, ref audio, 1, null, 1, true, false, ref ships);
                // Keeps the first ship the wave spawns, so it can be followed to the end.
                if (ship == null && miniLevel.Models[0].Instance.Count > 0)
                {
                    ship = miniLevel.Models[0].Instance[0];
                    Assert.True(ship.iData.Active);
                }
                // The X is recorded on the first frame the ship's Destination is 1.
                if (ship != null && float.IsNaN(xAtFirstNode) && ship.iData.Destination == 1)
                {
                    xAtFirstNode = ship.iData.Position.X;
                }
            }

            // That X must lie within 150 of the first node's X of 1000.
            Assert.InRange(xAtFirstNode, 850, 1150);
            Assert.True(miniLevel.Defunct);
            // The ship is past -1000 on its way toward the last node at Y = -1500 when the wave
            // goes Defunct.
            Assert.True(ship.iData.Position.Y < -1000);
        }

        [Fact]
        public void ShipSectorIsTheSectorOfAShotAtItsPlace()
        {
            Models models = new Models(null, null, shipData, 0, null, ref ships);
            Projectiles shots = (Projectiles)RuntimeHelpers.GetUninitializedObject(typeof(Projectiles));
            shots.Instance = new List<ProjectileInstance>();
            // Seven places spread over the field; index k of the ships and the shots shares the
            // same place.
            Vector3[] places = { new Vector3(-1600, 3600, 0), new Vector3(-1500, 2500, 0), new Vector3(-700, 2600, 0), new Vector3(300, 1600, 0),
                new Vector3(500, 3000, 0), new Vector3(1000, 500, 0), new Vector3(1700, -200, 0) };
            foreach (Vector3 place in places)
            {
                models.AddInstance(shipData, place, Vector3.Zero);
                shots.Instance.Add(new ProjectileInstance(place, Vector3.Zero, 1, Vector3.Zero, Vector3.Zero, OneBone, false, 0, Vector3.Zero));
            }

            Particles particles = null;
            List<Projectiles> projectiles = new List<Projectiles> { shots };
            List<ProjectileData> projectileData = new List<ProjectileData>();
            List<Lights> lights = new List<Lights>();
            WarpPostProcessComponent warp = null;
            AudioBank audio = null;
            // Models is updated once before the shots run.
            models.Update(Frame, ref particles, ref projectiles, ref projectileData, 0, ref lights, Vector3.Zero, Vector3.Zero, 0, false, false, audio, 1, true, false);
            // A shot takes its sector on its sixth update.
            for (int update = 0; update < 6; update++)
            {
                shots.Update(Frame, Vector3.Zero, Vector3.Zero, ref particles, ref projectiles, ref lights, null, null, Matrix.Identity, Matrix.Identity,
                    ref warp, false, false, ref audio, true, false);
            }

            for (int k = 0; k < places.Length; k++)
            {
                // Pairs each ship with the shot at its own place, by index.
                Assert.Equal(shots.Instance[k].iData.Sector, models.Instance[k].iData.Sector);
            }
        }

        [Fact]
        public void HomingMissileTurnsToALiveEnemyWhenItsTargetIsNoLongerActive()
        {
            Models models = new Models(null, null, shipData, 0, null, ref ships);
            models.AddInstance(shipData, new Vector3(0, 1000, 0), Vector3.Zero);
            // From the missile's start at the origin, the first enemy is 1000 away and the second
            // about 1700, so the first is the nearest.
            models.AddInstance(shipData, new Vector3(800, 1500, 0), Vector3.Zero);
            Particles particles = null;
            List<Projectiles> projectiles = new List<Projectiles>();
            List<ProjectileData> projectileData = new List<ProjectileData>();
            List<Lights> lights = new List<Lights>();
            models.Update(Frame, ref particles, ref projectiles, ref projectileData, 0, ref lights, Vector3.Zero, Vector3.Zero, 0, false, false, null, 1, true, false);
            List<Models> enemies = new List<Models> { models };

            // A missile past its straight flight picks the nearest enemy, which is then destroyed.
            ProjectileInstance missile = new ProjectileInstance(Vector3.Zero, Vector3.Zero, 1, Vector3.Zero, Vector3.Zero, OneBone, true, 5, new Vector3(0, 0, -1));
            missile.Update(Frame, 23, Vector3.Zero, Vector3.Zero, enemies, false, false, true, false);
            Assert.Equal(new Vector3(0, 0, 0), missile.iData.DestinationVector);
            // The target stays in the list and is only marked inactive, so the missile must check
            // Active.
            models.Instance[0].iData.Active = false;
            missile.Update(Frame, 23, Vector3.Zero, Vector3.Zero, enemies, false, false, true, false);

            Assert.Equal(new Vector3(0, 1, 0), missile.iData.DestinationVector);
        }

        [Fact]
        public void Model47FliesInToItsSecondVectorAndThenOut()
        {
            // 48 ship data entries and 48 models, so ID 47 exists in both lists.
            List<ShipData> data = Enumerable.Range(0, 48).Select(id => new ShipData { ShipID = id, ShipScale = 1, ShipHP = 1, MaxSpeed = 1000, BoneData = new List<BoneData>() }).ToList();
            List<ModelInstance> modelInstances = Enumerable.Range(0, 48).Select(id => Ship()).ToList();
            Models ring = new Models(null, null, data, 47, null, ref modelInstances);
            // As a ring of model 47 is sent in from the left side.
            ring.AddInstance(data, new Vector3(-2650, 250, 0), new Vector3(-1500, 250, 0));

            // The ring spawns at rest, with its second vector as its destination.
            Assert.Equal(Vector3.Zero, ring.Instance[0].iData.Velocity);
            Assert.Equal(new Vector3(-1500, 250, 0), ring.Instance[0].iData.DestinationVector);

            Particles particles = null;
            List<Projectiles> projectiles = new List<Projectiles>();
            List<ProjectileData> projectileData = new List<ProjectileData>();
            List<Lights> lights = new List<Lights>();
            // Updates until the destination's X leaves -1500, or at most 120 frames (2 s).
            for (int frame = 0; frame < 120 && ring.Instance[0].iData.DestinationVector.X == -1500; frame++)
                ring.Update(Frame, ref particles, ref projectiles, ref projectileData, 0, ref lights, Vector3.Zero, Vector3.Zero, 0, false, false, null, 1, true, false);
            // The turn comes within 200 of -1500 on X.
            Assert.InRange(ring.Instance[0].iData.Position.X, -1700, -1300);
            // The next destination is the instance's TVect1.
            Assert.Equal(ring.Instance[0].iData.TVect1, ring.Instance[0].iData.DestinationVector);
        }

        [Fact]
        public void TubeBackgroundDrawsWithItsNormalAndEnvironmentMaps()
        {
            using GameHarness harness = new GameHarness();
            // A content manager of its own, on the Content root, separate from the game's.
            ContentManager content = new ContentManager(harness.Game.Services, "Content");
            // The background with TerrainType 2 from level asset Level3E.
            Background tube = content.Load<Level>("Levels\\Level3E").Background.First(b => b.TerrainType == 2);
            tube.LoadContent(content, harness.Game.GraphicsDevice);
            tube.Update(Frame);
            List<Lights> lights = new List<Lights>();
            // Drawn once, so that the effect's parameters get set.
            tube.DrawTube(Matrix.Identity, Matrix.Identity, ref lights);

            // The effect declares both maps as plain textures, which have no public getter.
            PropertyInfo value = typeof(EffectParameter).GetProperty("Data", BindingFlags.NonPublic | BindingFlags.Instance);
            Effect effect = tube.Terrain.Meshes[0].Effects[0];
            Assert.IsAssignableFrom<Texture2D>(value.GetValue(effect.Parameters["N_Texture"]));
            Assert.IsAssignableFrom<Texture2D>(value.GetValue(effect.Parameters["Env_Texture"]));
        }

        [Fact]
        public void InstancedModelDrawsEveryTransformInBatchesOfSixty()
        {
            using GameHarness harness = new GameHarness();
            GraphicsDevice device = harness.Game.GraphicsDevice;
            ContentManager content = new ContentManager(harness.Game.Services, "Content");
            // ShipB is Ship built as an instanced model, one part per mesh part.
            Model model = content.Load<Model>("Models\\Ship");
            InstancedModel ship = content.Load<InstancedModel>("Models\\ShipB");
            ship.Initialize(device);
            // Counts the mesh parts and triangles of the plain model, for the expected totals.
            int parts = 0, triangles = 0;
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    parts++;
                    triangles += part.PrimitiveCount;
                }
            }

            // 130 transforms, left at their default value: the metrics count draw calls and
            // primitives, not pixels.
            Matrix[] transforms = new Matrix[130];
            // The difference of the metrics keeps only the draws this one call made.
            GraphicsMetrics before = device.Metrics;
            ship.DrawInstances(transforms, Matrix.Identity, Matrix.Identity);
            GraphicsMetrics drawn = device.Metrics - before;

            // 60, 60 and 10 copies per part.
            Assert.Equal(3 * parts, drawn.DrawCount);
            // Each copy draws every triangle of the model: 130 × triangles.
            Assert.Equal(130 * triangles, drawn.PrimitiveCount);
        }
    }
}
