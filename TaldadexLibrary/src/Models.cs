using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using TaldaDexLibrary.LevelData;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;
using Microsoft.Xna.Framework.Content;

#if NETFX_CORE
#else
using System.Xml.Serialization;
#endif


namespace TaldadexLibrary
{
    #region Class Methods and Setup

    /// <summary>
    ///     This is the Models construct.  It holds the settings and the instances of one ship model.
    /// </summary>
    public class Models
    {
        
        
        private const int MaxShaderMatrices = 10;
        private const int SizeOfVector4 = sizeof(float) * 4;
        private const int SizeOfMatrix = sizeof(float) * 16;
    
        private int modelID;
        private float scale;
        private float maxSpeed;
        private float weaponCD;
        private int score;
        private Vector4 weakness;
        private bool friend = false;
        private SkinningData skd;
        private List<BoneData> boneData;
        private List<AnimationData> animationData;
        private List<ShipInstance> instance;
        private List<PathNode> pathNode;
        private GraphicsDevice device;
        private Matrix[] instanceTransforms;

        public int ModelID
        {
            get { return modelID; }
            set { modelID = value; }
        }

        [ContentSerializerIgnore]
        public List<BoneData> BoneData
        {
            get { return boneData; }
            set { boneData = value; }
        }

        [ContentSerializerIgnore]
        public List<AnimationData> AnimationData
        {
            get { return animationData; }
            set { animationData = value; }
        }

        public List<ShipInstance> Instance
        {
            get { return instance; }
            set { instance = value; }
        }

        public List<PathNode> PathNode
        {
            get { return pathNode; }
            set { pathNode = value; }
        }


        [ContentSerializerIgnore]
        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        [ContentSerializerIgnore]
        public float MaxSpeed
        {
            get { return maxSpeed; }
            set { maxSpeed = value; }
        }

        [ContentSerializerIgnore]
        public int Score
        {
            get { return score; }
            set { score = value; }
        }

        [ContentSerializerIgnore]
        public float WeaponType
        {
            get { return weaponType; }
            set { weaponType = value; }
        }

        [ContentSerializerIgnore]
        public Vector4 Weakness
        {
            get { return weakness; }
            set { weakness = value; }
        }

        private int maxInstances = 10;

        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        [ContentSerializerIgnore]
        public bool Friend
        {
            get { return friend; }
            set { friend = value; }
        }

        [ContentSerializerIgnore]
        public float MaxHP
        {
            get { return maxHP; }
            set { maxHP = value; }
        }

        [ContentSerializerIgnore]
        public float DistortScale
        {
            get { return distortScale; }
            set { distortScale = value; }
        }


        private float maxHP;
        private float distortScale;
        private float weaponType;

        public Models(GraphicsDevice gDevice, ContentManager content, List<ShipData> shipData, int id, List<PathNode> paths, ref List<ModelInstance> modelInstance)
        {

            instance = new List<ShipInstance>();
            pathNode = paths;
           
                modelID = id;
               
                foreach (ShipData i in shipData)
                {
                    if (i.ShipID == id)
                    {
                        scale = i.ShipScale;
                        maxSpeed = i.MaxSpeed;
                        weaponCD = i.WeaponCD;
                        score = i.Score;
                        weakness = i.Weakness;
                        
                        skd = modelInstance[id].Model.Tag as SkinningData;
                        animationData = i.AnimationData;
    
                        boneData = i.BoneData;


                        distortScale = i.DistortScale;

                        weaponType = i.WeaponType;

                        foreach (BoneData j in boneData)
                        {
                            switch (j.BoneName)
                            {
                                case "Gun":
                                    j.BoneType = BoneType.Gun;
                                    break;
                                case "Engine":
                                    j.BoneType = BoneType.Engine;
                                    break;
                                case "CoilSpray":
                                    j.BoneType = BoneType.CoilSpray;
                                    break;
                                case "Engine2":
                                    j.BoneType = BoneType.Engine2;
                                    break;
                                case "Jet":
                                    j.BoneType = BoneType.Jet;
                                    break;
                                case "Missile":
                                    j.BoneType = BoneType.Missile;
                                    break;
                                case "Test":
                                    j.BoneType = BoneType.Test;
                                    break;
                                case "BigEngine":
                                    j.BoneType = BoneType.BigEngine;
                                    break;
                                case "BigEngine2":
                                    j.BoneType = BoneType.BigEngine2;
                                    break;
                                case "Engine3":
                                    j.BoneType = BoneType.Engine3;
                                    break;
                                case "Booster":
                                    j.BoneType = BoneType.Booster;
                                    break;
                            }
                        }

                        if ((modelID == 6) || (modelID == 22) || (modelID == 27) || (modelID == 28) || (modelID == 29) || (modelID == 30) || (modelID == 31) || (modelID == 32) || (modelID == 35) || (modelID == 48))
                        {
                            maxHP = i.ShipHP;
                        }
                    }
                }
               

        }

        public void AddInstance(List<ShipData> shipData, Vector3 pos, Vector3 vel)
        {
            instance.Add(new ShipInstance());
            instance[instance.Count - 1].LoadContent(shipData[modelID].ShipScale, shipData[modelID].ShipRotation, skd, shipData[modelID].ShipHP, shipData[modelID].WeaponCD);
            
            instance[instance.Count - 1].iData.Position = pos;
            instance[instance.Count - 1].iData.Bones = instance[instance.Count - 1].iData.ClipPlayer.GetSkinTransforms();
            instance[instance.Count - 1].iData.TempMatrix = new Matrix[instance[instance.Count - 1].iData.Bones.Length];
            instance[instance.Count - 1].iData.Flags = new bool[instance[instance.Count - 1].iData.Bones.Length];

            if (modelID == 16)
            {
                instance[instance.Count - 1].iData.Rot1 = RandomBetween(-20, 20);
                instance[instance.Count - 1].iData.Rot2 = RandomBetween(-20, 20);
                instance[instance.Count - 1].iData.Scale = RandomBetween(0.75f, 1.5f);

            }
            else if (modelID == 17)
            {
                Vector3 direction = new Vector3(RandomBetween(-1000, 1000), RandomBetween(-1000, 1000), 0);
                direction.Normalize();
                instance[instance.Count - 1].iData.Velocity = direction * maxSpeed;
                instance[instance.Count - 1].iData.Scale = RandomBetween(0.25f, 0.5f);
            }
            else if (modelID == 22)
            {
                instance[instance.Count - 1].iData.TempV1 = 750;
                instance[instance.Count - 1].iData.TempV2 = 3000;
                instance[instance.Count - 1].iData.TempV3 = 1500;
                instance[instance.Count - 1].iData.TempV4 = 2250;
            }
            else if (modelID == 40 || modelID == 41)
            {
                instance[instance.Count - 1].iData.TempV2 = 25;
                instance[instance.Count - 1].iData.TempV3 = 25;
                instance[instance.Count - 1].iData.TempV4 = 25;
                instance[instance.Count - 1].iData.Rot3 = 10;
                instance[instance.Count - 1].iData.Rot4 = -5;
                instance[instance.Count - 1].iData.Rot5 = -20;
            }
            else if (modelID == 42)
            {
                instance[instance.Count - 1].iData.TempV2 = 1;
                
            }
            else if (modelID == 47)
            {
                instance[instance.Count - 1].iData.TVect1 = new Vector3((pos.X - vel.X) * 10 + pos.X, (pos.Y - vel.Y) * 10 + pos.Y, 0);
                 instance[instance.Count - 1].iData.DestinationVector = vel;
                 instance[instance.Count - 1].iData.Velocity = Vector3.Zero;
            }
            else if (modelID == 4)
            {
                instance[instance.Count - 1].iData.Rotation = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
            }
            else if (modelID == 51)
            {
                instance[instance.Count - 1].iData.Position = new Vector3(RandomBetween(-1750, 1750), 4000, 0);
                instance[instance.Count - 1].iData.Scale = RandomBetween(0.75f, 1.5f);
                instance[instance.Count - 1].iData.Rotation = new Vector3(RandomBetween(-180, 180), RandomBetween(-180, 180), 0);
                instance[instance.Count - 1].iData.RotationVelocity = new Vector3(RandomBetween(-90, 90), RandomBetween(-90, 90), 0);
            }

            if (vel != Vector3.Zero && modelID != 47)
            {
                instance[instance.Count - 1].iData.Velocity = vel;
            }
        }

        /// <summary>
        /// Moves every instance one frame: a new one becomes Active, it follows the path when there
        /// is one (model 47 its own two points, any other keeps its velocity), its matrices, bones
        /// and broad-phase sector are brought up to date, the timers the spawners read count
        /// seconds, its engine bones emit particles, and it is flagged defunct once it has left the
        /// bottom of the screen.
        /// </summary>
        public void Update(GameTime gameTime, ref Particles particles, ref List<Projectiles> projectiles, ref List<ProjectileData> projectileData, float runningGameTime, ref List<Lights> lights, Vector3 pPos1, Vector3 pPos2, float particlesTimer, bool dead1, bool dead2, AudioBank sb, int difficulty, bool p1A, bool p2A)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            foreach (ShipInstance i in instance)
            {
                i.iData.Active = true;

                // Models added by MiniLevel.AddNew have no path.
                if (pathNode != null)
                {
                    UpdatePaths(i, gameTime);
                }
                else if (modelID == 47)
                {
                    // Model 47 flies in to the second vector it was added with, then out to TVect1,
                    // far beyond the point it came in from.
                    Vector3 dif = Move(i, i.iData.DestinationVector, gameTime);
                    if (dif.Length() < 150)
                    {
                        i.iData.DestinationVector = i.iData.TVect1;
                    }
                }
                i.iData.Position += i.iData.Velocity * elapsed;
                i.iData.Rotation += i.iData.RotationVelocity * elapsed;
                i.iData.Rotation = new Vector3(WrapAngle(i.iData.Rotation.X), WrapAngle(i.iData.Rotation.Y), WrapAngle(i.iData.Rotation.Z));

                i.Update(gameTime);
                i.iData.Sector = Sector(i.iData.Position);

                // Seconds counted for the spawners in GameBase and the model-20 fire in MiniLevel.
                if (modelID == 18 || modelID == 53)
                {
                    i.iData.TempV1 += elapsed;
                }
                else if (modelID == 42)
                {
                    i.iData.TempV3 += elapsed;
                }
                else if (modelID == 20)
                {
                    i.iData.TempV4 += elapsed;
                }
                else if (modelID == 35)
                {
                    i.iData.TempV2 += elapsed;
                    i.iData.TempV3 += elapsed;
                    i.iData.TempV4 += elapsed;
                }
                else if (modelID == 48)
                {
                    i.iData.TempV2 += elapsed;
                }

                if (particlesTimer > 0.01f)
                {
                    foreach (BoneData bone in boneData)
                    {
                        ParticleSystem engine = null;
                        switch (bone.BoneType)
                        {
                            case BoneType.Engine:
                                engine = particles.EnemyEngineFlameParticles;
                                break;
                            case BoneType.Engine2:
                                engine = particles.RedLightParticles;
                                break;
                            case BoneType.Engine3:
                                engine = particles.Engine3Particles;
                                break;
                            case BoneType.Jet:
                                engine = particles.JetEngineParticles;
                                break;
                            case BoneType.BigEngine:
                                engine = particles.BigEngineParticles;
                                break;
                            case BoneType.BigEngine2:
                                engine = particles.BigEngine2Particles;
                                break;
                            case BoneType.Booster:
                                engine = particles.SmokePlumeParticles;
                                break;
                        }
                        if (engine != null)
                        {
                            engine.AddParticle(GetBonePosition(i, bone), Vector3.Zero, 1f, 0f);
                        }
                    }
                }

                OutOfScreenRemove(i);
            }
        }

        public static float WrapAngle(float degrees)
        {
            while (degrees < -180)
            {
                degrees += 360;
            }
            while (degrees > 180)
            {
                degrees -= 360;
            }



            return degrees;

        }
        #endregion

        #region Model Movement Schemes
        /// <summary>
        /// The broad-phase sector, numbered as Projectiles.cs numbers a shot's: X is column + 4 * row
        /// of 1000-unit cells, Y is 16 + column + 5 * row of cells shifted by 500 units.
        /// </summary>
        private static Vector2 Sector(Vector3 p)
        {
            int column = p.X > 1000 ? 3 : p.X > 0 ? 2 : p.X > -1000 ? 1 : 0;
            int row = p.Y > 3000 ? 0 : p.Y > 2000 ? 1 : p.Y > 1000 ? 2 : 3;
            int column2 = p.X > 1500 ? 4 : p.X > 500 ? 3 : p.X > -500 ? 2 : p.X > -1500 ? 1 : 0;
            int row2 = p.Y > 3500 ? 0 : p.Y > 2500 ? 1 : p.Y > 1500 ? 2 : p.Y > 500 ? 3 : 4;
            return new Vector2(column + 4 * row, 16 + column2 + 5 * row2);
        }

        /// <summary>
        /// Prototype
        /// If the instance has left the bottom of the screen, deactivates it and marks it as defunct so it is removed later.
        /// </summary>
        /// <param name="p"></param>
        protected void OutOfScreenRemove(Instance p)
        {
            if ((p.iData.Position.Y) < -1000)
            {
                p.iData.Active = false;
                p.iData.Defunct = true;
            }
        }

        /// <summary>
        /// A movement function that takes a vector3 destination as a parameter and then linearly accelerates to that point
        /// </summary>
        /// <param name="p"></param>
        /// <param name="destination"></param>
        /// <param name="gameTime"></param>
        protected Vector3 Move(Instance p, Vector3 destination, GameTime gameTime)
        {
            Vector3 offset = Vector3.Zero;
            float NormalCoeff;
            Vector3 accelVect = Vector3.Zero;
            offset.X = p.iData.Position.X - destination.X;
            offset.Y = p.iData.Position.Y - destination.Y;
            
            NormalCoeff = (float)Math.Sqrt((offset.X) * (offset.X) + (offset.Y) * (offset.Y));
            accelVect.X = (offset.X / NormalCoeff) * (maxSpeed * 6) * (float)gameTime.ElapsedGameTime.TotalSeconds;
            accelVect.Y = (offset.Y / NormalCoeff) * (maxSpeed * 6) * (float)gameTime.ElapsedGameTime.TotalSeconds;
            p.iData.Velocity -= accelVect;
            NormalCoeff = (float)Math.Sqrt((p.iData.Velocity.X) * (p.iData.Velocity.X) + (p.iData.Velocity.Y) * (p.iData.Velocity.Y));
            if (NormalCoeff > maxSpeed)
            {
                p.iData.Velocity = new Vector3((p.iData.Velocity.X / NormalCoeff) * maxSpeed, (p.iData.Velocity.Y / NormalCoeff) * maxSpeed, p.iData.Velocity.Z);
            }

            return offset;
        }

        /// <summary>
        /// Prototype
        /// A movement function where the object homes in on the currently selected players position, works alot like the move function
        /// </summary>
        /// <param name="p"></param>
        /// <param name="player"></param>
        /// <param name="gameTime"></param>
        protected void Homing(Instance p, Vector3 player, GameTime gameTime)
        {
            
            Vector3 vel = Move(p, player, gameTime);
            p.iData.Position += p.iData.Velocity * (float)gameTime.ElapsedGameTime.TotalSeconds;

        }



        protected void RandomPath(Instance p, GameTime gameTime, int maxLimitX, int minLimitX, int maxLimitY, int minLimitY)
        {
            Vector3 dif = Move(p, p.iData.DestinationVector, gameTime);
            if (p.iData.DestinationVector == Vector3.Zero)
            {
                p.iData.DestinationVector = new Vector3(RandomBetween(minLimitX, maxLimitX), RandomBetween(minLimitY, maxLimitY), 0);
            }
            if ((dif.X < 150) && (dif.X > -150))
            {
                if ((dif.Y < 150) && (dif.Y > -150))
                {
                    p.iData.DestinationVector = new Vector3(RandomBetween(minLimitX, maxLimitX), RandomBetween(minLimitY, maxLimitY), 0);
                }
            }
            
            p.iData.Position += p.iData.Velocity * (float)gameTime.ElapsedGameTime.TotalSeconds;


        }

        protected void RandomPoint(Instance p, GameTime gameTime, int maxLimitX, int minLimitX, int maxLimitY, int minLimitY)
        {
            Vector3 dif = Move(p, p.iData.DestinationVector, gameTime);
            if (p.iData.DestinationVector == Vector3.Zero)
            {
                p.iData.DestinationVector = new Vector3(RandomBetween(minLimitX, maxLimitX), RandomBetween(minLimitY, maxLimitY), 0);
            }
        }


        protected void UpdatePaths(Instance p, GameTime gameTime)
        {
            if (pathNode.Count > 1)
            {
                Vector3 dif = Move(p, pathNode[p.iData.Destination].Node, gameTime);
                p.iData.DestinationVector = pathNode[p.iData.Destination].Node;
                if ((dif.X < 150) && (dif.X > -150))
                {
                    if ((dif.Y < 150) && (dif.Y > -150))
                    {
                        p.iData.Destination += 1;
                        if (p.iData.Destination >= pathNode.Count)
                        {
                            p.iData.Destination = 0;
                        }
                    }
                }


            }


        }

        public Vector3 GetBonePosition(Instance i, BoneData bone)
        {
            Vector3 scale, trans;
            Quaternion rot;
            i.iData.ClipPlayer.WorldTransforms[bone.ConnectedToBoneID].Decompose(out scale, out rot, out trans);

            
            

            return trans;
        }

        private void Closest(Vector3 pos, Vector3 pl1, Vector3 pl2, bool p1A, bool p2A, bool p1D, bool p2D, out float x, out float y)
        {
            x = 0;
            y = 0;

            float dis1 = Vector3.Distance(pos, pl1);
            float dis2 = Vector3.Distance(pos, pl2);
            if (!p2A)//If only p1 is alive
            {
                if (!p1D)
                {
                    x = pos.X - pl1.X;
                    y = pos.Y - pl1.Y;
                }
            }
            else//if p2 is alive
            {
                if (p1D)//p1 is dead
                {
                    x = pos.X - pl2.X;
                    y = pos.Y - pl2.Y;
                }
                else if (p2D)
                {
                    x = pos.X - pl1.X;
                    y = pos.Y - pl1.Y;
                }
                else
                {
                    if (dis1 < dis2)
                    {
                        x = pos.X - pl1.X;
                        y = pos.Y - pl1.Y;
                    }
                    else
                    {
                        x = pos.X - pl2.X;
                        y = pos.Y - pl2.Y;
                    }
                }

            }
        }
        #endregion

        #region Draw Functions
        public void Draw(Matrix view, Matrix projection, ref List<Lights> lights, ref List<ModelInstance> models, GraphicsDevice device)
        {
            if (models[modelID].TechniqueType == 0)
            {
                

                foreach (ShipInstance i in instance)
                {
                    if (i.iData.Active == true)
                    {
                        int nearestLight = -1;
                        int secondLight = -1;
                        float nearestDist = 0.0f;
                        float secondDist = 0.0f;
                        for (int j = 0; j < lights.Count; j++)
                        {
                            float dist = Vector3.Distance(i.iData.Position, lights[j].Position);
                            dist = dist / lights[j].Intensity;
                            if (nearestDist == 0)
                            {
                                nearestDist = dist;
                                nearestLight = j;
                            }
                            else if (dist < nearestDist)
                            {
                                secondDist = nearestDist;
                                secondLight = nearestLight;
                                nearestDist = dist;
                                nearestLight = j;
                            }
                            else
                            {
                                if (secondDist == 0)
                                {
                                    secondDist = dist;
                                    secondLight = j;
                                }
                                else
                                {
                                    if (dist < secondDist)
                                    {
                                        secondDist = dist;
                                        secondLight = j;
                                    }
                                }
                            }
                        }

                        foreach (ModelMesh mesh in models[modelID].Model.Meshes)
                        {

                            for (int i1 = 0; i1 < mesh.Effects.Count; i1++)
                            {
                                Effect effect = mesh.Effects[i1];
                                effect.CurrentTechnique = effect.Techniques[models[modelID].TechniqueSettings[i1].TechniqueName];
                                if (modelID == 54)
                                {
                                    if (i.iData.TempV8 == 0)
                                    {
                                        effect.Parameters["Texture"].SetValue(models[modelID].TechniqueSettings[0].TextureMap);
                                    }
                                    else if (i.iData.TempV8 == 1)
                                    {
                                        effect.Parameters["Texture"].SetValue(models[modelID].TechniqueSettings[1].TextureMap);
                                    }
                                    else if (i.iData.TempV8 == 2)
                                    {
                                        effect.Parameters["Texture"].SetValue(models[modelID].TechniqueSettings[2].TextureMap);
                                    }
                                    else
                                    {
                                        effect.Parameters["Texture"].SetValue(models[modelID].TechniqueSettings[3].TextureMap);
                                    }
                                }
                                else
                                {
                                    effect.Parameters["Texture"].SetValue(models[modelID].TechniqueSettings[i1].TextureMap);

                                }

                                effect.Parameters["S_Texture"].SetValue(models[modelID].TechniqueSettings[i1].SpecularMap);
                                effect.Parameters["Env_Texture"].SetValue(models[modelID].TechniqueSettings[i1].EnvMap);

                                effect.Parameters["Kd"].SetValue(models[modelID].TechniqueSettings[i1].DiffuseIntensity);
                                effect.Parameters["Ks"].SetValue(models[modelID].TechniqueSettings[i1].SpecularIntensity);
                                effect.Parameters["Kr"].SetValue(models[modelID].TechniqueSettings[i1].EnvIntensity);

                                effect.Parameters["lightDir1"].SetValue(new Vector3(0, 0, 1));
                                effect.Parameters["l1Int"].SetValue(1);

                                if (nearestLight > -1)
                                {

                                    Vector3 lightDirection = lights[nearestLight].Position - i.iData.Position;
                                    effect.Parameters["lightDir2"].SetValue(lightDirection);
                                    effect.Parameters["l2Int"].SetValue(lights[nearestLight].Intensity);
                                }
                                else
                                {
                                    effect.Parameters["lightDir2"].SetValue(new Vector3(0, 0, 0));
                                    effect.Parameters["l2Int"].SetValue(0);
                                }

                                if (secondLight > -1)
                                {
                                    Vector3 lightDirection = lights[secondLight].Position - i.iData.Position;
                                    effect.Parameters["lightDir3"].SetValue(lightDirection);
                                    effect.Parameters["l3Int"].SetValue(lights[secondLight].Intensity);
                                }
                                else
                                {
                                    effect.Parameters["lightDir3"].SetValue(new Vector3(0, 0, 0));
                                    effect.Parameters["l3Int"].SetValue(0);
                                }



                               
                                effect.Parameters["Bones"].SetValue(i.iData.Bones);
                                
                                effect.Parameters["View"].SetValue(view);
                                effect.Parameters["Projection"].SetValue(projection);

                            }
                            mesh.Draw();
                        }
                    }
                }
            }
            else
            {
				Array.Resize(ref instanceTransforms, instance.Count);

                for (int i = 0; i < instance.Count; i++)
                {
                    instanceTransforms[i] = instance[i].iData.ScaleMatrix * instance[i].iData.RotationMatrix * instance[i].iData.TranslationMatrix;

                }

                if (instanceTransforms != null)
                {
                    device.DepthStencilState = DepthStencilState.Default;
                    device.BlendState = BlendState.Opaque;

                    models[modelID].ModelB.DrawInstances(instanceTransforms, view, projection);
                }
            }
        }
        #endregion
    }

    public class PathNodeContentReader : ContentTypeReader<PathNode>
    {
        protected override PathNode Read(ContentReader input, PathNode existingInstance)
        {
            PathNode output = new PathNode()
            {
                NodeID = input.ReadInt32(),
                Node = input.ReadVector3()
                
            };

            return output;
        }
    }



    #region Extension Definitons
    /// <summary>
    /// This class is used to declare data for how models store the TechiquesSettings
    ///     textureMapName, diffuseIntensity, specularMapName, specularIntensity, normalMapName, envMapName
    ///     envIntensity are all just for debug purposes
    ///     textureMap, normalMap, specularMap and envMap are the actual variables used when drawing.
    /// This class also loads the variables using the MSBuilder Package which allows the game to use .fx shader
    /// files and have them be built into a package to easily load in with our settings.  The Content Reader
    /// is used to instruct the reader on how each variables works.
    /// </summary>
    public class TechniqueSettings
    {
        private int techniqueType;
        private string techniqueName;
        private string textureMapName;
        private float diffuseIntensity;
        private string specularMapName;
        private float specularIntensity;
        private string normalMapName;
        private string envMapName;
        private float envIntensity;

        public int TechniqueType
        {
            get { return techniqueType; }
            set { techniqueType = value; }
        }
        public string TechniqueName
        {
            get { return techniqueName; }
            set { techniqueName = value; }
        }
          public string TextureMapName
        {
            get { return textureMapName; }
            set { textureMapName = value; }
        }

          public float DiffuseIntensity
        {
            get { return diffuseIntensity; }
            set { diffuseIntensity = value; }
        }

          public string SpecularMapName
        {
            get { return specularMapName; }
            set { specularMapName = value; }
        }

          public float SpecularIntensity
        {
            get { return specularIntensity; }
            set { specularIntensity = value; }
        }

          public string NormalMapName
        {
            get { return normalMapName; }
            set { normalMapName = value; }
        }

          public string EnvMapName
        {
            get { return envMapName; }
            set { envMapName = value; }
        }

          public float EnvIntensity
        {
            get { return envIntensity; }
            set { envIntensity = value; }
        }


          private Texture2D normalMap;
          private Texture2D textureMap;
          private Texture2D specularMap;
          private TextureCube envMap;

#if NETFX_CORE
          [ContentSerializerIgnore]
          [XmlIgnore]
#else
        [ContentSerializerIgnore]
        [XmlIgnore]
#endif
        public Texture2D NormalMap
          {
              get { return normalMap; }
              set { normalMap = value; }
          }


#if NETFX_CORE
          [ContentSerializerIgnore]
          [XmlIgnore]
#else
        [ContentSerializerIgnore]
        [XmlIgnore]
#endif
        public Texture2D TextureMap
          {
              get { return textureMap; }
              set { textureMap = value; }
          }

#if NETFX_CORE
          [ContentSerializerIgnore]
          [XmlIgnore]
#else
        [ContentSerializerIgnore]
        [XmlIgnore]
#endif
        public Texture2D SpecularMap
          {
              get { return specularMap; }
              set { specularMap = value; }
          }
#if NETFX_CORE
          [ContentSerializerIgnore]
          [XmlIgnore]
#else
        [ContentSerializerIgnore]
        [XmlIgnore]
#endif
        public TextureCube EnvMap
          {
              get { return envMap; }
              set { envMap = value; }
          }
    }

    public class TexturesContentReader : ContentTypeReader<TechniqueSettings>
    {
        protected override TechniqueSettings Read(ContentReader input, TechniqueSettings existingInstance)
        {
            TechniqueSettings output = new TechniqueSettings();

            output.TechniqueType = input.ReadInt32();
            output.TechniqueName = input.ReadString();
            output.TextureMapName = input.ReadString();
            output.DiffuseIntensity = input.ReadSingle();
            output.SpecularMapName = input.ReadString();
            output.SpecularIntensity = input.ReadSingle();
            output.NormalMapName = input.ReadString();
            output.EnvMapName = input.ReadString();
            output.EnvIntensity = input.ReadSingle();

            return output;
        }
    }
    #endregion

}
