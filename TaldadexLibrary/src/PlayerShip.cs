/*
 * Holds one player's ship: the model data that comes from content (asset name, scale and technique
 * settings) and runtime state such as position, velocity, weapons, power-ups, lives and shield
 * timers, which ContentSerializerIgnore keeps out of content serialization. LoadContent has to run
 * before Update and Draw, because it loads the model and textures, resets the position and starts
 * the skinned animation clip. Update damps the velocity, fires yellow and red power-up volleys
 * into the shared projectile list, keeps the ship inside the play area, runs the respawn and
 * shield timers, tilts the ship by its sideways speed and stores the bone transforms. Draw picks
 * the two nearest lights, weighted by intensity, and passes them to each mesh effect along with
 * those bones.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;
using System.Collections.Generic;
using System.Linq;

namespace TaldadexLibrary
{
    //This class stores the player ship's model and position
    public class PlayerShip
    {
        //Asset name and technique settings for the ship's model
        private string modelAssetName;
        /// <summary>
        /// LoadContent loads textures for every entry in this list, but Draw only uses entry 0, so
        /// the list must not be empty.
        /// </summary>
        private List<TechniqueSettings> techniqueSettings;
        //Model object from file
        private Model model;
        //Position of the model in world space
        private Vector3 position;
        //Ship's velocity
        private Vector3 velocity;
        //Scale of the model in world space
        private float scale;

        /// <summary>
        /// Angles are in degrees: RotationMatrix uses X, negated, as yaw, Y as pitch and Z as roll.
        /// LoadContent sets it to (90, 180, 270), and Update then rewrites X every frame.
        /// </summary>
        private Vector3 rotation = Vector3.One;

        private float shipMaxSpeed = 0.97f;

        private int nextTurret;

        /// <summary>
        /// Update adds the elapsed seconds to this every frame and never lowers it.
        /// </summary>
        private float weapon1 = 0f;
        private float shield = 100f;
        private int rockets = 10;

        private int fireRate = 0;
        private int weaponPower = 1;
        private int lives = 5;

        /// <summary>
        /// powerUpTimer holds the seconds since the last power-up volley, and yellowSpin is the yellow pattern's
        /// spin angle in degrees.
        /// </summary>
        private float powerUpTimer = 0f;
        private float yellowSpin;

        private int redEnergy = 0;
        private int blueEnergy = 0;
        private int yellowEnergy = 0;
        private int greenEnergy = 0;

        /// <summary>
        /// yellow counts down in seconds of game time, while red goes down by 1 for each volley it
        /// fires.
        /// </summary>
        private float yellow = -1f; //-1 = no power up, > 0 = active power up
        private float red = -1f; //-1 = no power up, > 0 = active power up

        private bool dead = false; //true = dead, false = alive and well
        private bool active = false;

        /// <summary>
        /// Comes from model.Tag in LoadContent, so the model must carry SkinningData.
        /// </summary>
        private SkinningData skd;
        private ClipPlayer clipPlayer;
        /// <summary>
        /// Filled by Update and read by Draw, so it stays null until Update has run once.
        /// </summary>
        private Matrix[] bones;

        //Public read/write property for the modelAssetName
        public string ModelAssetName
        {
            get { return modelAssetName; }
            set { modelAssetName = value; }
        }

        /// <summary>
        /// Properties marked ContentSerializerIgnore are runtime state and are left out of the
        /// serialized ship data.
        /// </summary>
        [ContentSerializerIgnore]
        //Public read/write property for the model
        public Model Model
        {
            get { return model; }
            set { model = value; }
        }

        [ContentSerializerIgnore]
        //Public read/write property for position
        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        [ContentSerializerIgnore]
        //Public read/write property for velocity
        public Vector3 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        //Public read/write property for scale
        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        [ContentSerializerIgnore]
        public float Weapon1 { get => weapon1; set => weapon1 = value; }
        [ContentSerializerIgnore]
        public float Weapon2 { get; set; }
        [ContentSerializerIgnore]
        public float Energy { get; set; }
        [ContentSerializerIgnore]
        public float Weapon3 { get; set; }

        [ContentSerializerIgnore]
        public Vector3 Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        [ContentSerializerIgnore]
        public bool Immune { get; set; }
        [ContentSerializerIgnore]
        public int FireRate
        {
            get { return fireRate; }
            set { fireRate = value; }
        }

        [ContentSerializerIgnore]
        public int WeaponPower
        {
            get { return weaponPower; }
            set { weaponPower = value; }
        }

        [ContentSerializerIgnore]
        public int Lives
        {
            get { return lives; }
            set { lives = value; }
        }

        [ContentSerializerIgnore]
        public int RedEnergy
        {
            get { return redEnergy; }
            set { redEnergy = value; }
        }

        [ContentSerializerIgnore]
        public int BlueEnergy
        {
            get { return blueEnergy; }
            set { blueEnergy = value; }
        }

        [ContentSerializerIgnore]
        public int YellowEnergy
        {
            get { return yellowEnergy; }
            set { yellowEnergy = value; }
        }

        [ContentSerializerIgnore]
        public int GreenEnergy
        {
            get { return greenEnergy; }
            set { greenEnergy = value; }
        }

        [ContentSerializerIgnore]
        public float Yellow
        {
            get { return yellow; }
            set { yellow = value; }
        }

        [ContentSerializerIgnore]
        public float Red
        {
            get { return red; }
            set { red = value; }
        }

        [ContentSerializerIgnore]
        public float ShieldTime { get; set; }
        [ContentSerializerIgnore]
        public float RespawnTime { get; set; }

        [ContentSerializerIgnore]
        public bool Dead
        {
            get { return dead; }
            set { dead = value; }
        }
        [ContentSerializerIgnore]
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        //Read only property for the model's rotation matrix
        [ContentSerializerIgnore]
        public Matrix RotationMatrix
        {
            // X is negated before it is used as yaw. With the values LoadContent sets, (90, 180,
            // 270), this gives yaw -90°, pitch 180° and roll 270°.
            get { return Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(-rotation.X),
                                                        MathHelper.ToRadians(rotation.Y), 
                                                        MathHelper.ToRadians(rotation.Z)); }
        }

        //Read only property for the model's world translations matrix
        [ContentSerializerIgnore]
        public Matrix TranslationMatrix
        {  get { return Matrix.CreateTranslation(position); } }

        //Read only property for the model's world scale matrix
        [ContentSerializerIgnore]
        public Matrix ScaleMatrix
        {
            // Uniform scale from the serialized scale value.
            get { return Matrix.CreateScale(scale); }
        }

        [ContentSerializerIgnore]
        public ClipPlayer ClipPlayer
        {
            get { return clipPlayer; }
            set { clipPlayer = value; }
        }

        //Public read/write property for technique settings
        public List<TechniqueSettings> TechniqueSettings
        {
            get { return techniqueSettings; }
            set { techniqueSettings = value; }
        }

        //Public read/write property for the next turret
        [ContentSerializerIgnore]
        public int NextTurret
        {
            get { return nextTurret; }
            set { nextTurret = value; }
        }

        //Public read/write property for the model's shields
        [ContentSerializerIgnore]
        public float Shield
        {
            get { return shield; }
            set { shield = value; }
        }

        //Public read/write property for the model's rocket count
        [ContentSerializerIgnore]
        public int Rockets
        {
            get { return rockets; }
            set { rockets = value; }
        }

        /// <summary>
        /// Must run before Update and Draw, because it creates the model, the textures, skd and
        /// clipPlayer that those methods use.
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            //Load the model
            model = content.Load<Model>(modelAssetName);

            //Load the texture maps for each used technique
            foreach (TechniqueSettings ts in techniqueSettings)
            {
                // Every technique entry must name a texture map and a specular map asset.
                // NormalMap and EnvMap are not loaded here, although Draw passes them to the
                // effect.
                ts.TextureMap = content.Load<Texture2D>(ts.TextureMapName);
                ts.SpecularMap = content.Load<Texture2D>(ts.SpecularMapName);
            }

            // Resets the turret index, position, velocity, energy and rotation, so calling this
            // again also puts the ship back to its starting state.
            nextTurret = 0;

            position = new Vector3(0f, 0f, 0f);
            velocity = new Vector3(0f, 0f, 0f);

            Energy = 100;

            rotation = new Vector3(90f, 180f, 270f);

            // If Tag is not SkinningData, the as cast gives null, and the ClipPlayer setup below
            // cannot use it.
            skd = model.Tag as SkinningData;
            clipPlayer = new ClipPlayer(skd, 30f);
            // The model's animation clips must contain a clip named "Take 001".
            AnimationClip clip = skd.AnimationClips["Take 001"];
            clipPlayer.Play(clip, 0f, 1f, true);
        }

        /// <summary>
        /// Order matters here: damping, power-up volleys from the position before the move, the
        /// move, bounds clamping, the respawn and shield timers, tilt, and last the bone update
        /// that uses the final position and rotation.
        /// </summary>
        public void Update(GameTime gameTime, GraphicsDevice device, List<Projectiles> projectiles, int pNum)
        {
            // Frame-rate-scaled damping: at 1/60 s per frame the factor is 1 - 5/60 ≈ 0.917, so
            // the velocity halves in about 8 frames (0.917^8 ≈ 0.5).
            velocity = velocity * (1f - (float)gameTime.ElapsedGameTime.TotalSeconds*5);
            // This is the distance moved this frame, taken from the already damped velocity. It is
            // applied only at the position update below, after the volleys have fired.
            Vector3 velocityAdjusted = velocity  * (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (yellow > 0)
            {
                yellow -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                // powerUpTimer is shared with the red timer, so with both power-ups active it advances
                // twice per frame.
                powerUpTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                // Fires once more than 0.05 s has built up. At 1/60 s per frame that takes 4
                // frames (0.067 s), which is about 15 volleys a second.
                if (powerUpTimer > 0.05f)
                {
                    // matrx.Up is the +Y axis rolled by the angle in degrees, so each shot flies
                    // out at speed 3000 in that direction.
                    Matrix matrx = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0f), MathHelper.ToRadians(0f), MathHelper.ToRadians(yellowSpin));
                    // This needs at least 48 entries in projectiles. The eight shots are 45
                    // degrees apart, and every other one uses -yellowSpin, so the two sets of four turn
                    // in opposite directions.
                    projectiles[47].AddProjectile(position, matrx.Up * 3000, new Vector3(0, 0, yellowSpin), true, 0.6f, Vector3.Zero, pNum );
                    matrx = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0f), MathHelper.ToRadians(0f), MathHelper.ToRadians(-yellowSpin + 45));
                    projectiles[47].AddProjectile(position, matrx.Up * 3000, new Vector3(0, 0, -yellowSpin + 45), true, 0.6f, Vector3.Zero, pNum);
                    matrx = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0f), MathHelper.ToRadians(0f), MathHelper.ToRadians(yellowSpin + 90));
                    projectiles[47].AddProjectile(position, matrx.Up * 3000, new Vector3(0, 0, yellowSpin + 90), true, 0.6f, Vector3.Zero, pNum);
                    matrx = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0f), MathHelper.ToRadians(0f), MathHelper.ToRadians(-yellowSpin + 135));
                    projectiles[47].AddProjectile(position, matrx.Up * 3000, new Vector3(0, 0, -yellowSpin + 135), true, 0.6f, Vector3.Zero, pNum);
                    matrx = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0f), MathHelper.ToRadians(0f), MathHelper.ToRadians(yellowSpin + 180));
                    projectiles[47].AddProjectile(position, matrx.Up * 3000, new Vector3(0, 0, yellowSpin + 180), true, 0.6f, Vector3.Zero, pNum);
                    matrx = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0f), MathHelper.ToRadians(0f), MathHelper.ToRadians(-yellowSpin + 225));
                    projectiles[47].AddProjectile(position, matrx.Up * 3000, new Vector3(0, 0, -yellowSpin + 225), true, 0.6f, Vector3.Zero, pNum);
                    matrx = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0f), MathHelper.ToRadians(0f), MathHelper.ToRadians(yellowSpin + 270));
                    projectiles[47].AddProjectile(position, matrx.Up * 3000, new Vector3(0, 0, yellowSpin + 270), true, 0.6f, Vector3.Zero, pNum);
                    matrx = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0f), MathHelper.ToRadians(0f), MathHelper.ToRadians(-yellowSpin + 315));
                    projectiles[47].AddProjectile(position, matrx.Up * 3000, new Vector3(0, 0, -yellowSpin + 315), true, 0.6f, Vector3.Zero, pNum);

                    powerUpTimer = 0;
                }

                // Spins at 180 degrees per second, and only while yellow is active. At 15 volleys
                // a second, each volley is turned about 12 degrees from the last.
                yellowSpin += 180 * (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
            // Fires a volley when more than 0.25 s has built up, and each volley takes 1 from red.
            // A value of 3 gives three volleys about a quarter second apart, and then red reaches
            // 0 and the firing stops.
            if (red > 0)
            {
                powerUpTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (powerUpTimer > 0.25f)
                {
                    red -= 1;
                    // Thirty shots at rolls of 135, 138 and so on up to 222 degrees, an 87-degree
                    // fan. Its centre is near 180 degrees, where Down is turned to point along +Y,
                    // and the block needs projectiles to have at least 46 entries.
                    for (int i = 0; i < 30; i++)
                    {
                        Matrix matrx = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0f), MathHelper.ToRadians(0f), MathHelper.ToRadians(i * 3 + 135));
                        projectiles[45].AddProjectile(position, matrx.Down * 2000, Vector3.Zero, false, 0, Vector3.Zero, pNum);
                    }
                    powerUpTimer = 0;
                }
            }

            position += velocityAdjusted;

            // The ship is kept inside Y 0..3500 and X -1750..1750, and Z is left free. A velocity
            // part is set to zero only when it pushes outward, so the ship can move back inside on
            // the next frame.
            if (position.Y < 0)
            {
                if (velocity.Y < 0)
                {
                    velocity.Y = 0;
                }

                position.Y = 0;
            }


            if (position.Y > 3500)
            {
                if (velocity.Y > 0)
                {
                    velocity.Y = 0;
                }

                position.Y = 3500;
            }

            if (position.X < -1750)
            {
                if (velocity.X < 0)
                {
                    velocity.X = 0;
                }

                position.X = -1750;
            }

            if (position.X > 1750)
            {
                if (velocity.X > 0)
                {
                    velocity.X = 0;
                }

                position.X = 1750;
            }

            // When RespawnTime reaches zero, the ship comes back with 3 seconds of shield. The
            // shield check right below turns Immune on in the same frame.
            if(dead)
            {
                RespawnTime -= (float)gameTime.ElapsedGameTime.TotalSeconds;

                if(RespawnTime <= 0)
                {
                    ShieldTime = 3;
                    dead = false;
                }
            }

            if(ShieldTime > 0)
            {
                Immune = true;
                ShieldTime -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            }

            else
            {
                Immune = false;
            }

            // Banks the ship by its sideways speed: velocity.X = 1000 gives 90 - 25 = 65 degrees.
            // At 1800 or more, the 45 limit is reached, and at -1800 or less the 135 limit is
            // reached.
            rotation.X = -velocity.X / 40 + 90;

            if (rotation.X < 45)
                rotation.X = 45;

            if (rotation.X > 135)
                rotation.X = 135;

            weapon1 += (float)gameTime.ElapsedGameTime.TotalSeconds;
            this.Weapon3 += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // XNA uses row vectors, so this world matrix scales first, then rotates, then
            // translates to the position.
            clipPlayer.Update(gameTime.ElapsedGameTime, true, ScaleMatrix * RotationMatrix * TranslationMatrix);

            // Stored for the next Draw.
            bones = clipPlayer.GetSkinTransforms();
        }

        /// <summary>
        /// Each light is ranked by distance divided by intensity, so a brighter light counts as
        /// nearer. A value of 0 marks an empty slot. Example: A = 100/2 = 50, B = 30/1 = 30 and C =
        /// 80/2 = 40. B moves A into the second slot, then C beats 50, giving nearest B and second
        /// C.
        /// </summary>
        public void Draw(Matrix view, Matrix projection, ref List<Lights> lights)
        {
            Vector3 lightPosition;
            float lightDis;
            int nearestLight = -1;
            int secondLight = -1;
            float lightDist1 = 0;
            float lightDist2 = 0;

            for(int j = 0; j < lights.Count;j++)
            {
                lightDis = Vector3.Distance(position, lights[j].Position);
                lightDis /= lights[j].Intensity;
                if (lightDist1 == 0)
                {
                    lightDist1 = lightDis;
                    nearestLight = j;
                }
                else
                {
                    if (lightDis < lightDist1)
                    {
                        lightDist2 = lightDist1;
                        secondLight = nearestLight;
                        lightDist1 = lightDis;
                        nearestLight = j;
                    }
                    else
                    {
                        if (lightDist2 == 0)
                        {
                            lightDist2 = lightDis;
                            secondLight = j;
                        }
                        else
                        {
                            if (lightDis < lightDist2)
                            {
                                lightDist2 = lightDis;
                                secondLight = j;
                            }
                        }
                    }
                }
            }
            
            // Every effect of every mesh gets the settings of technique entry 0, and all of them
            // must be set before mesh.Draw is called.
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (Effect currentEffect in mesh.Effects)
                {
                    currentEffect.CurrentTechnique = currentEffect.Techniques[
                    techniqueSettings[0].TechniqueName];
                    //Set the technique's parameters
                    currentEffect.Parameters["Texture"].SetValue(
                    techniqueSettings[0].TextureMap);
                    currentEffect.Parameters["N_Texture"].SetValue(
                    techniqueSettings[0].NormalMap);
                    currentEffect.Parameters["S_Texture"].SetValue(
                    techniqueSettings[0].SpecularMap);
                    currentEffect.Parameters["Env_Texture"].SetValue(
                    techniqueSettings[0].EnvMap);
                    currentEffect.Parameters["Kd"].SetValue(
                    techniqueSettings[0].DiffuseIntensity);
                    currentEffect.Parameters["Ks"].SetValue(
                    techniqueSettings[0].SpecularIntensity);
                    currentEffect.Parameters["Kr"].SetValue(
                    techniqueSettings[0].EnvIntensity);
                    // Slot 1 is always a fixed light along +Z with intensity 1. Slots 2 and 3 get
                    // the vector from the ship to the chosen light, which is not normalized.
                    currentEffect.Parameters["lightDir1"].SetValue(
                        new Vector3(0, 0, 1));
                    currentEffect.Parameters["l1Int"].SetValue(1);

                    // With an empty list, nearestLight and secondLight stay -1 and the light slots get a zero
                    // direction and zero intensity.
                    if (nearestLight > -1)
                    {
                        lightPosition = lights[nearestLight].Position - position;
                        currentEffect.Parameters["lightDir2"].SetValue(
                            lightPosition);
                        currentEffect.Parameters["l2Int"].SetValue(lights[nearestLight].Intensity);
                    }
                    else
                    {
                        currentEffect.Parameters["lightDir2"].SetValue(
                            new Vector3(0, 0, 0));
                        currentEffect.Parameters["l2Int"].SetValue(0);
                    }

                    if (secondLight > -1)
                    {
                        lightPosition = lights[secondLight].Position - position;
                        currentEffect.Parameters["lightDir3"].SetValue(
                            lightPosition);
                        currentEffect.Parameters["l3Int"].SetValue(lights[secondLight].Intensity);
                    }
                    else
                    {
                        currentEffect.Parameters["lightDir3"].SetValue(
                            new Vector3(0, 0, 0));
                        currentEffect.Parameters["l3Int"].SetValue(0);
                    }
                    // Uses the skin transforms from the most recent Update.
                    currentEffect.Parameters["Bones"].SetValue(bones);
                    currentEffect.Parameters["View"].SetValue(view);
                    currentEffect.Parameters["Projection"].SetValue(
                    projection);

                }
                mesh.Draw();
            }
        }
    }
}
