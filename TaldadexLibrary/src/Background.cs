using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SkinnedModel;

namespace TaldadexLibrary
{
    /// <summary>
    /// Fields are read in the order they were written: asset name, terrain type, ID, then four
    /// texture names. A new Background is always returned and existingInstance is ignored.
    /// </summary>
    public class BackgroundContentReader : ContentTypeReader<Background>
    {
        protected override Background Read(ContentReader input, Background existingInstance)
        {
            Background background = new Background();
            //Below are where variables are held resulting from the ReadString, ReadInt32 etc.
            background.ModelAssetName = input.ReadString();
            background.TerrainType = input.ReadInt32();
            background.ID = input.ReadInt32();
            background.Tex1 = input.ReadString();
            background.Tex2 = input.ReadString();
            background.Tex3 = input.ReadString();
            background.Tex4 = input.ReadString();

            return background;
        }
    }

    /// <summary>
    /// One piece of scrolling terrain. Types 1 and 4 are 2D sprites, 2 is an animated skinned model
    /// and 3 is a rotating model. Any other type loads and updates nothing.
    /// </summary>
    public class Background
    {
        private static Random random = new Random();//Shared random number generator
        private string modelAssetName;
        private int id;
        private Model terrain;//To define 3D terrain instances
        private Vector3 position;
        private int terrainType;//To define the type of terrain
        private Vector2 screen;//To define the max dimensions of the 2D terrain instance
        private float difference;//To center the 2D terrain on screen
        private Texture2D texture1, texture2, texture3, texture4;
        [ContentSerializerIgnore]
        public Rectangle background;
        /// <summary>
        /// These flags record which textures were loaded, so UnloadContent disposes only those.
        /// </summary>
        private bool t1=false, t2=false, t3=false, t4=false;
        //Textures to be read
        private string tex1, tex2, tex3, tex4;

        #region Proeprties
        public string ModelAssetName { get => modelAssetName; set => modelAssetName = value; }
        public int TerrainType { get => terrainType; set => terrainType = value; }
        [ContentSerializerIgnore]
        public Model Terrain { get => terrain; set => terrain = value; }
        public int ID { get => id; set => id = value; }

        [ContentSerializerIgnore]
        public Vector3 Position { get => position; set => position = value; }
        public string Tex1 { get => tex1; set => tex1 = value; }
        public string Tex2 { get => tex2; set => tex2 = value; }
        public string Tex3 { get => tex3; set => tex3 = value; }
        public string Tex4 { get => tex4; set => tex4 = value; }

        Vector3 rotation;//To rotate 3D terrain, based off an angle
        float rotationAmount;

        public Matrix RotationMatrix
        {
            get
            {
                // Angles are stored in degrees. X drives yaw with its sign flipped, Y drives pitch
                // and Z drives roll.
                return Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(-rotation.X),
                                                    MathHelper.ToRadians(rotation.Y),
                                                    MathHelper.ToRadians(rotation.Z));
            }
        }

        [ContentSerializerIgnore]
        public Matrix TranslationMatrix
        {
            get { return Matrix.CreateTranslation(position); }
        }

        float scale;//To scale the 3D terrain
        [ContentSerializerIgnore]
        public Matrix ScaleMatrix
        {
            get { return Matrix.CreateScale(scale); }
        }
        #endregion
        Vector3 lDir = new Vector3(1.0f, 1.0f, 0.25f);//Light direction
        //To access and return the random value 
        public static Random Random
        {
            get { return random; }
        }
        
        /// <summary>
        /// Returns a random float between 2 specified values
        /// </summary>
        /// <param name="min">The minimum value</param>
        /// <param name="max">The maxiumum value</param>
        /// <returns></returns>
        public static float RandomBetween(float min, float max)
        {
            // NextDouble is below 1, so the result lies in [min, max). With min above max the
            // range is reversed.
            return min + (float)random.NextDouble() * (max - min);
        }

        #region Variables for animation
        ClipPlayer clipPlayer;
        Matrix[] bones;
        SkinningData skd;
        #endregion

        #region Method Definitions
        /// <summary>
        /// The default for all background instances
        /// </summary>
        public Background()
        {
            
        }

        /// <summary>
        /// This is all the calculations that will remain the same for instances of terrain
        /// </summary>
        /// <param name="content">To connect to the Content Manager of the game</param>
        /// <param name="device">Used to access viewport information</param>
        public void LoadContent(ContentManager content, GraphicsDevice device)
        {
            //Intializes both the maximum amount of width for the 2D place in instance of terrain, as well as where the texture will be centered
            screen.X = (device.Viewport.Height / 3.0f) * 4;
            // The play area is a 4:3 box as tall as the viewport. On 1280x720 it is 960 wide, with
            // difference = (1280 - 960) / 2 = 160 on each side.
            screen.Y = device.Viewport.Height;
            difference = (device.Viewport.Width - screen.X) / 2.0f;

            //Loads up proper values for instance of terrain of type one
            if (terrainType == 1)
            {
                #region Position, Rotation, Velocity 


                // Each ID starts 1000 units further up: ID 0 at 0, ID 3 at -3000. This matches the
                // 1000-high rectangle below, so tiles meet edge to edge.
                position.Y = -(id * 1000);//Puts the terrain in the 5 interval positions required
                #endregion

                // The sprite covers the middle five sevenths of the play area. With width 960: x =
                // (int)(137.14 + 160) = 297, width = 137 * 5 = 685.
                background = new Rectangle((int)(screen.X / 7 + difference), -(id * 1000), ((int)screen.X / 7) * 5, 1000);

                #region Textures Loaded
                // The 2D types load their texture from ModelAssetName, not from Tex1.
                texture1 = content.Load<Texture2D>(modelAssetName);
                t1 = true;
        #endregion
            }

            //Loads up proper values for instance of terrain of type two
            else if (terrainType == 2)
            {
                #region Position, Rotation, Velocity 


                position.Y = 200 - (id * 6118);
                rotation = new Vector3(90, 0, -90);
                #endregion

                #region Model Loaded 
                terrain = content.Load<Model>(modelAssetName);
                scale = 12.0f;
                #endregion

                #region Animation Loaded
                // The model must carry SkinningData in its Tag and a clip named "Take 001", or the
                // lookups below throw.
                skd = terrain.Tag as SkinningData;
                clipPlayer = new ClipPlayer(skd, 30);
                AnimationClip clip = skd.AnimationClips["Take 001"];
                clipPlayer.Play(clip, 0, 1, true);
                #endregion

                #region Textures Loaded
                texture1 = content.Load<Texture2D>(tex1);
                texture2 = content.Load<Texture2D>(tex2);
                texture3 = content.Load<Texture2D>(tex3);
                texture4 = content.Load<Texture2D>(tex4);
                t1 = true;
                t2 = true;
                t3 = true;
                t4 = true;
        #endregion
            }

            //Loads up proper values for instance of terrain of type three
            else if (terrainType == 3)
            {
                #region Position, Rotation, Velocity 

                // Type 3 sits at one fixed height regardless of ID.
                position.Y = 2000;
                rotation = new Vector3(90, 0, -90);
        #endregion

        #region Model Loaded 
                terrain = content.Load<Model>(modelAssetName);
                scale = 20.0f;
        #endregion

        #region Rotation Speed
                // Degrees per second, so one full turn takes 4 seconds.
                rotationAmount = 90.0f;
                #endregion

                #region Textures Loaded
                texture1 = content.Load<Texture2D>(tex1);
                texture2 = content.Load<Texture2D>(tex2);
                t1 = true;
                t2 = true;
        #endregion
            }

            //Loads up proper values for instance of terrain of type four
            else if (terrainType == 4)
            {
                #region Position, Rotation, Velocity 

                // Integer arithmetic runs left to right. With ID 2 and width 960, 2 * 960 / 7 =
                // 274, times 5 is 1370, so Y = -870. background.Y starts from a different value
                // and takes this one on the first Update.
                position.Y = 500 - (id * (int)screen.X / 7 * 5);
        #endregion

        // A square tile whose sides are 5/7 of the play-area width.
        background = new Rectangle((int)(screen.X / 7 + difference), -(id * 1024), ((int)screen.X / 7) * 5, ((int)screen.X / 7) * 5);

                #region Textures Loaded

                texture1 = content.Load<Texture2D>(modelAssetName);
                t1 = true;
        #endregion
            }
        }

        /// <summary>
        /// Disposes of any loaded textures
        /// </summary>
        public void UnloadContent()
        {
            // Textures are disposed only when their flag shows they were loaded. Slots that were
            // never loaded are null.
            if (t1)
            {

                texture1.Dispose();
            }
            if (t2)
            {
                texture2.Dispose();
            }
            if (t3)
            {
                texture3.Dispose();
            }
            if (t4)
            {
                texture4.Dispose();
            }
        }

        /// <summary>
        /// Updates for every tick
        /// </summary>
        /// <param name="gameTime">Provides time information</param>
        /// 

        public void Update(GameTime gameTime)
        {
            //Instances of type one move down the screen at a specific speed
            if (terrainType == 1)
            {
                #region Position, Rotation, Velocity 

                // Position stays a float and background.Y is truncated from it each frame. 50
                // units per second is under one pixel per frame at 60 frames per second, which
                // would be lost if added straight to the integer rectangle.
                Position+=new Vector3(0.0f, 200 * (float)gameTime.ElapsedGameTime.TotalSeconds / 4, 0.0f);
                background.Y = (int)position.Y;
                #endregion
            }
            //Instances of type two move down the screen at a specific speed, and spin about their x-axis
            else if (terrainType == 2)
            {
                #region Position, Rotation, Velocity 

                // Skinning uses position and rotation as they stand before the changes below, so
                // the skin trails them by one update.
                clipPlayer.Update(gameTime.ElapsedGameTime, true, ScaleMatrix * RotationMatrix * TranslationMatrix);
                bones = clipPlayer.GetSkinTransforms();
                // Adds 5 degrees per second to rotation.X, which RotationMatrix uses as yaw.
                rotation += new Vector3((float)gameTime.ElapsedGameTime.TotalSeconds * 5, 0, 0);

                Position-=new Vector3(0.0f, 250 * (float)gameTime.ElapsedGameTime.TotalSeconds, 0.0f);
        #endregion
            }
            //Instances of type three rotate at a certain speed
            else if (terrainType == 3)
            {
                #region Position, Rotation, Velocity 

                // Turns 90 degrees per second. The wrap keeps rotation.Y within -180 to 180.
                rotation -= new Vector3(0.0f, (float)gameTime.ElapsedGameTime.TotalSeconds * rotationAmount, 0.0f);

                if (rotation.Y<-180)
                rotation.Y += 360;
        #endregion
            }
            else if (terrainType == 4)
            {
                #region Position, Rotation, Velocity 
                // 75 / 4 = 18.75 units per second, slower than type 1's 50.
                Position += new Vector3(0.0f, 75 * (float)gameTime.ElapsedGameTime.TotalSeconds / 4, 0.0f);
                background.Y = (int)position.Y;
                #endregion
            }
        }

        /// <summary>
        /// Draws the 2D terrain based off of the type of 2D terrain. Takes the spritebatch that was initialized in the game
        /// 
        /// </summary>
        /// <param name="spriteBatch">Accessed from the game</param>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Only for types 1 and 4, which set texture1 and the rectangle. The caller begins and
            // ends the batch.
            spriteBatch.Draw(texture1, background, Color.White);
        }

        /// <summary>
        /// Draws the 3D terrain based off of the type of 3D terrain.
        /// Takes matrices from the camera
        /// </summary>
        /// <param name="v">Accessed from the camera</param>
        /// <param name="p">Accessed from the camera</param>
        public void DrawModel(Matrix v, Matrix p)
        {
            // Only for types with a model. Bone transforms are recomputed on every call.
            Matrix[] mats = new Matrix[terrain.Bones.Count];
            terrain.CopyAbsoluteBoneTransformsTo(mats);
            foreach (ModelMesh mm in terrain.Meshes)
            {
                foreach (BasicEffect be in mm.Effects)
                {
                    be.AmbientLightColor = new Vector3(200, 200, 200);                   
                    be.Alpha = 1;
                    // The order differs from the skinning world in Update, but a uniform scale
                    // commutes with rotation, so both give the same world.
                    be.World = mats[mm.ParentBone.Index]* RotationMatrix * ScaleMatrix * TranslationMatrix;
                    be.View = v;
                    be.Projection = p;
                }
                mm.Draw();
            }
        }
        /// <summary>
        /// Draws the 3D terrain that are type two instances. Uses custom effects that are calculated by the shader
        /// Takes matrices from the camera, as well as colleciton of lights that are nearby
        /// </summary>
        /// <param name="viewMatrix">Accessed from camera</param>
        /// <param name="projectionMatrix">Accessed from camera</param>
        /// <param name="lights">Accessed from the list of lights in the game</param>
        public void DrawTube(Matrix viewMatrix, Matrix projectionMatrix,ref List<Lights> lights)
        {
            float dist;
            int p1=-1;
            int p2 = -1;
            float d1 = 0;
            float d2 =0 ;
            for (int i = 0; i < lights.Count; i++)
            {
                dist = Vector3.Distance(this.Position, lights[i].Position);
                // Dividing by intensity ranks brighter lights as closer. 10 units at intensity 2
                // scores 5, ahead of 8 units at intensity 1.
                dist /= lights[i].Intensity;
                if(d1==0)
                {
                    d1 = dist;
                    p1 = i;
                }
                else
                {
                    // A closer light pushes the current nearest into second place.
                    if (dist < d1)
                    {
                        d2 = d1;
                        p2 = p1;

                        d1 = dist;
                        p1 = i;
                    }
                    else
                    {
                        if (d2 == 0)
                        {
                            d2 = dist;
                            p2 = i;
                        }
                        else
                        {
                            if (dist < d2)
                            {
                                d2 = dist;
                                p2 = i;
                            }
                        }
                    }
                }
            }

            foreach (ModelMesh mesh in terrain.Meshes)
            {
                for (int i = 0; i < mesh.Effects.Count; i++)
                {
                    Effect effect = mesh.Effects[i];
                    effect.CurrentTechnique = effect.Techniques["Shiny"];
                    effect.Parameters["Texture"].SetValue(texture1);
                    effect.Parameters["N_Texture"].SetValue(texture3);
                    effect.Parameters["S_Texture"].SetValue(texture2);
                    effect.Parameters["Env_Texture"].SetValue(texture4);
                    effect.Parameters["Kd"].SetValue(1);
                    effect.Parameters["Ks"].SetValue(1);
                    effect.Parameters["Kr"].SetValue(1);
                    effect.Parameters["lightDir1"].SetValue(new Vector3(0.0f, 0.0f, 1.0f));
                    effect.Parameters["l1Int"].SetValue(2);
                    effect.Parameters["lightDir2"].SetValue(new Vector3(1.0f, 0.0f, 1.0f));
                    effect.Parameters["l2Int"].SetValue(0.5f);
                    effect.Parameters["lightDir3"].SetValue(new Vector3(-0.5f,1.0f,1.0f));
                    effect.Parameters["l3Int"].SetValue(0.5f);
                    // bones holds the skin transforms from the latest Update.
                    effect.Parameters["Bones"].SetValue(bones);
                    effect.Parameters["View"].SetValue(viewMatrix);
                    effect.Parameters["Projection"].SetValue(projectionMatrix);

                }
                mesh.Draw();
            }
        }
        #endregion
    }
}
