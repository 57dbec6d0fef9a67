/*
 * Manages one projectile type: it holds a loaded model, its per-effect technique settings and a
 * list of live ProjectileInstance objects. The constructor loads the model and textures from a
 * ProjectileData record, and AddProjectile appends instances that share the type's scale and
 * skinning data. Each frame, Update advances every instance and applies type-specific velocity
 * changes and child spawning. It then culls instances that leave the play area and refreshes their
 * grid sector every few calls, and removes them with effects when their lifespan or destination is
 * reached. Draw then renders every instance. Types spawn each other by fixed index into the shared
 * projectiles list passed to Update, so that list's order must match those indices (11, 15, 22,
 * 53, 60, 62).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TaldadexLibrary
{
    /// <summary>
    /// One object exists per projectile type; the individual shots of that type live in the
    /// instance list and are updated and drawn together.
    /// </summary>
    public class Projectiles
    {
        /// <summary>
        /// Update compares this ID against many literal values to pick per-type movement, spawning
        /// and detonation behaviour.
        /// </summary>
        private int projectileTypeID;
        private Model model;
        private int projectileDamage;
        private float projectileScale;
        private Vector3 projectileRotation;
        /// <summary>
        /// Live shots of this type; Update removes entries while iterating by index, so anything
        /// that walks this list during Update must tolerate removals.
        /// </summary>
        private List<ProjectileInstance> instance;
        /// <summary>
        /// Skinning data taken from the model's Tag in the constructor and handed to every new
        /// instance.
        /// </summary>
        private SkinningData skd;
        private ClipPlayer clipPlayer;
        private Matrix[] bones;
        /// <summary>
        /// Indexed in Draw by effect position within a mesh, so it needs at least as many entries
        /// as the largest Effects collection of any mesh.
        /// </summary>
        private List<TechniqueSettings> techniqueSettings;
        private ProjType projType;

         public int ProjectileTypeID
        {
            get
            {
                return projectileTypeID;
            }
            set
            {
                projectileTypeID = value;
            }
        }

        /// <summary>
        /// Excluded from content serialization because the model is loaded at runtime from the
        /// asset name in the constructor.
        /// </summary>
        [ContentSerializerIgnore]
        public Model Model
        {
            get
            {
                return model;
            }
            set
            {
                model = value;
            }
        }

        public List<ProjectileInstance> Instance
        {
            get { return instance; }
            set { instance = value; }
        }

        public List<TechniqueSettings> TechniqueSettings
        {
            get
            {
                return techniqueSettings;
            }
            set
            {
                techniqueSettings = value;
            }
        }

        /// <summary>
        /// Not serialized; the constructor derives it from the numeric ProjType in the data record.
        /// </summary>
        [ContentSerializerIgnore]
        public ProjType ProjType
        {
            get { return projType; }
            set { projType = value; }
        }

        [ContentSerializerIgnore]
        public float ProjectileScale
        {
            get { return projectileScale; }
            set { projectileScale = value; }
        }

        [ContentSerializerIgnore]
        public int ProjectileDamage
        {
            get { return projectileDamage; }
            set { projectileDamage = value; }
        }
        
        /// <summary>
        /// Loads every asset the type needs through the content manager and copies the type-level
        /// settings, starting with an empty instance list.
        /// </summary>
        public Projectiles(ContentManager content, ProjectileData p)
        {
            model = content.Load<Model>(p.ProjectileAssetName);
            projectileTypeID = p.ProjectileTypeID;
            projectileScale = p.ProjectileScale;
            projectileRotation = p.ProjectileRotation;
            projectileDamage = p.ProjectileDamage;
            techniqueSettings = p.TechniqueSettings;            
            instance = new List<ProjectileInstance>();

            // Only the texture and specular maps are loaded here; NormalMap and EnvMap are read in
            // Draw as they stand on the settings objects.
            foreach (TechniqueSettings technique in techniqueSettings)
            {
                technique.TextureMap = content.Load<Texture2D>(technique.TextureMapName);
                technique.SpecularMap = content.Load<Texture2D>(technique.SpecularMapName);
            }

            // Maps the numeric code to the enum: 0 friendly bullet, 1 enemy bullet, 2 debris, 3
            // pickup. Any other value leaves projType at its default.
            switch (p.ProjType)
            {
                case 0:
                    projType = ProjType.FBullet;
                    break;
                case 1:
                    projType = ProjType.EBullet;
                    break;
                case 2:
                    projType = ProjType.Debris;
                    break;
                case 3:
                    projType = ProjType.Pickup;
                    break;
            }
            // The 'as' cast yields null when the model's Tag is not SkinningData, and that null is
            // then passed to each instance.
            skd = model.Tag as SkinningData;
        }

        /// <summary>
        /// Overload that records an owner on the instance; Update uses it when a type-21 shot
        /// spawns type-22 children so they carry the parent's owner.
        /// </summary>
        public void AddProjectile(Vector3 position, Vector3 velocity, Vector3 rotVel, bool usesLife, float lifespan, Vector3 destinationVector, int owner)
        {
            // The scale is always the type's projectileScale, not a per-call value.
            instance.Add(new ProjectileInstance(position, velocity, projectileScale, rotVel, rotVel, skd, usesLife, lifespan, destinationVector, owner));
        }

        /// <summary>
        /// Same as the overload above but without an owner argument.
        /// </summary>
        public void AddProjectile(Vector3 position, Vector3 velocity, Vector3 rotVel, bool usesLife, float lifespan, Vector3 destinationVector)
        {
            instance.Add(new ProjectileInstance(position, velocity, projectileScale, rotVel, rotVel, skd, usesLife, lifespan, destinationVector));
        }

        /// <summary>
        /// Runs once per frame for this type. Each instance first updates itself using both player
        /// positions and states, and then gets type-specific velocity damping, gravity or child
        /// spawning. After that comes the bounds cull, a periodic sector refresh, and finally
        /// removal when its lifespan runs out or it reaches its destination. The ref lists and
        /// particle, warp and audio objects are written to when effects fire.
        /// </summary>
        public void Update(GameTime gameTime, Vector3 pos1, Vector3 pos2, ref Particles particles, ref List<Projectiles> projectiles, ref List<Lights> lights, List<Models> models, GraphicsDevice graphics, Matrix vM, Matrix pM, ref WarpPostProcessComponent warpComponent, bool dead1, bool dead2, ref AudioBank audio, bool p1A, bool p2A)
        {    
            for (int i = 0; i < instance.Count; i++)
            {                
                // The instance's own update comes first, so the per-type adjustments below act on
                // its freshly updated velocity and position.
                instance[i].Update(gameTime, projectileTypeID, pos1, pos2, models, dead1, dead2, p1A, p2A);

                // These multiplicative dampers apply once per call, not per second, so the
                // slowdown depends on frame rate: at 60 calls a second, 0.999 leaves about 0.94 of
                // the speed after one second.
                if (projectileTypeID == 1)
                {
                    instance[i].iData.Velocity *= 0.999f;                    
                }
                else if (projectileTypeID == 11)
                {
                    instance[i].iData.Velocity *= 0.998f;
                }
                else if (projectileTypeID == 14)
                {
                    instance[i].iData.Velocity *= 0.999f;
                }
                else if (projectileTypeID == 53)
                {
                    // Adds a constant downward acceleration of 1000 units per second squared; with
                    // a frame of 1/60 s each call subtracts about 16.7 from Velocity.Y.
                    instance[i].iData.Velocity += new Vector3(0, (float)gameTime.ElapsedGameTime.TotalSeconds * -1000, 0);
                }
                else if (projectileTypeID == 55)
                {
                    // Same gravity pattern as type 53 but ten times weaker.
                    instance[i].iData.Velocity += new Vector3(0, (float)gameTime.ElapsedGameTime.TotalSeconds * -100, 0);
                }
                else if (projectileTypeID == 59)
                {
                    // TempV1 acts as a fire timer in seconds and Rot1 as a spin angle advancing
                    // 360 degrees per second, so each emitted shot points a different way.
                    instance[i].iData.TempV1 += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    instance[i].iData.Rot1 += (float)gameTime.ElapsedGameTime.TotalSeconds * 360;
                    instance[i].iData.Velocity *= 0.998f;
                    // About every 0.1 s a type-60 shot is fired along the current spin angle and
                    // the timer resets; the accumulated overshoot is discarded rather than carried
                    // over.
                    if (instance[i].iData.TempV1 > 0.1f)
                    {
                        // A roll-only rotation turns the Up vector about Z; negating it gives the
                        // direction, so at Rot1 = 0 the shot travels straight down at 2000 units
                        // per second.
                        Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(instance[i].iData.Rot1));
                        projectiles[60].AddProjectile(instance[i].iData.Position, -matrix.Up * 2000, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        if (audio.SoundToggle == true)
                        {
                            audio.BallBurst.Play();
                        }
                        lights.Add(new Lights(instance[i].iData.Position, 10, .5f, LightType.Disperse));
                        instance[i].iData.TempV1 = 0;
                    }
                }
                else if (projectileTypeID == 21)
                {
                    // The timer advances at twice game speed and fires once it exceeds 0.01, so
                    // any frame longer than 0.005 s triggers an emission every call.
                    instance[i].iData.TempV1 += (float)gameTime.ElapsedGameTime.TotalSeconds * 2;
                    
                    if (instance[i].iData.TempV1 > 0.01)
                    {
                        // Each emission decrements TempV2 and shrinks the shot by 0.5 percent, so
                        // it visibly wanes while spraying children.
                        instance[i].iData.TempV2 -= 1;
                        instance[i].iData.Scale *= 0.995f;

                        // RandomBetween(-180, 180) picks a random roll angle, and the type-22
                        // child leaves in that direction at 1500 units per second with no
                        // lifespan, inheriting this shot's owner.
                        float r = RandomBetween(-180, 180);
                        Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(r));
                        projectiles[22].AddProjectile(instance[i].iData.Position, -matrix.Up * 1500, Vector3.Zero, false, 0.0f, Vector3.Zero, instance[i].iData.Owner);
                        instance[i].iData.TempV1 = 0;
                    }
                }
                // Pickups get the same per-call damping regardless of their type ID, and this
                // stacks with any ID-specific damping above.
                if (projType == ProjType.Pickup)
                {
                    instance[i].iData.Velocity *= 0.998f;
                }

                // Time-scaled damping: with a frame of 1/60 s the factor is 1 - 0.00278, giving
                // roughly exponential decay that does not depend on frame rate.
                if (projectileTypeID == 28 || projectileTypeID == 29 || projectileTypeID == 31)
                {
                    instance[i].iData.Velocity *= (1 - ((float)gameTime.ElapsedGameTime.TotalSeconds / 6));
                }

                //If outside the bounding box - Remove the projectile
                if (instance[i].iData.Position.Y > 4500 ||
                    instance[i].iData.Position.Y < -1000 ||
                    instance[i].iData.Position.X < -2000 ||
                    instance[i].iData.Position.X > 2000)
                {
                    // After RemoveAt the following element shifts into slot i; the decrement makes
                    // the loop revisit that slot instead of skipping it.
                    instance.RemoveAt(i);
                    i--;
                }
                else
                {
                    // Check counts calls, and the sector is recomputed only once it passes 5,
                    // after which it resets to 0, spreading the work across frames.
                    instance[i].iData.Check += 1;
                    if (instance[i].iData.Check > 5)
                    {
                        // The coarse sector goes into Sector.X as row * 4 + column. Columns split
                        // X at 1000, 0 and -1000 (0 = leftmost, 3 = rightmost) and rows split Y at
                        // 3000, 2000 and 1000 (0 = top). For example X = 500, Y = 2500 gives
                        // column 2, row 1, sector 6.
                        if (instance[i].iData.Position.X > 1000)
                        {
                            if (instance[i].iData.Position.Y > 3000)
                            {
                                instance[i].iData.Sector = new Vector2(3, instance[i].iData.Sector.Y);
                            }
                            else if (instance[i].iData.Position.Y > 2000)
                            {
                                instance[i].iData.Sector = new Vector2(7, instance[i].iData.Sector.Y);
                            }
                            else if (instance[i].iData.Position.Y > 1000)
                            {
                                instance[i].iData.Sector = new Vector2(11, instance[i].iData.Sector.Y);
                            }
                            else
                            {
                                instance[i].iData.Sector = new Vector2(15, instance[i].iData.Sector.Y);
                            }
                        }
                        else if (instance[i].iData.Position.X > 0)
                        {
                            if (instance[i].iData.Position.Y > 3000)
                            {
                                instance[i].iData.Sector = new Vector2(2, instance[i].iData.Sector.Y);
                            }
                            else if (instance[i].iData.Position.Y > 2000)
                            {
                                instance[i].iData.Sector = new Vector2(6, instance[i].iData.Sector.Y);
                            }
                            else if (instance[i].iData.Position.Y > 1000)
                            {
                                instance[i].iData.Sector = new Vector2(10, instance[i].iData.Sector.Y);
                            }
                            else
                            {
                                instance[i].iData.Sector = new Vector2(14, instance[i].iData.Sector.Y);
                            }
                        }
                        else if (instance[i].iData.Position.X > -1000)
                        {
                            if (instance[i].iData.Position.Y > 3000)
                            {
                                instance[i].iData.Sector = new Vector2(1, instance[i].iData.Sector.Y);
                            }
                            else if (instance[i].iData.Position.Y > 2000)
                            {
                                instance[i].iData.Sector = new Vector2(5, instance[i].iData.Sector.Y);
                            }
                            else if (instance[i].iData.Position.Y > 1000)
                            {
                                instance[i].iData.Sector = new Vector2(9, instance[i].iData.Sector.Y);
                            }
                            else
                            {
                                instance[i].iData.Sector = new Vector2(13, instance[i].iData.Sector.Y);
                            }
                        }
                        else
                        {
                            if (instance[i].iData.Position.Y > 3000)
                            {
                                instance[i].iData.Sector = new Vector2(0, instance[i].iData.Sector.Y);
                            }
                            else if (instance[i].iData.Position.Y > 2000)
                            {
                                instance[i].iData.Sector = new Vector2(4, instance[i].iData.Sector.Y);
                            }
                            else if (instance[i].iData.Position.Y > 1000)
                            {
                                instance[i].iData.Sector = new Vector2(8, instance[i].iData.Sector.Y);
                            }
                            else
                            {
                                instance[i].iData.Sector = new Vector2(12, instance[i].iData.Sector.Y);
                            }
                        }

                        //Sub Division

                        if (instance[i].iData.Position.X > 1500)
                        {
                            if (instance[i].iData.Position.Y > 3500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 20);
                            }
                            else if (instance[i].iData.Position.Y > 2500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 25);
                            }
                            else if (instance[i].iData.Position.Y > 1500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 30);
                            }
                            else if (instance[i].iData.Position.Y > 500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 35);
                            }
                            else
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 40);
                            }
                        }
                        else if (instance[i].iData.Position.X > 500)
                        {
                            if (instance[i].iData.Position.Y > 3500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 19);
                            }
                            else if (instance[i].iData.Position.Y > 2500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 24);
                            }
                            else if (instance[i].iData.Position.Y > 1500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 29);
                            }
                            else if (instance[i].iData.Position.Y > 500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 34);
                            }
                            else
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 39);
                            }
                        }
                        else if (instance[i].iData.Position.X > -500)
                        {
                            if (instance[i].iData.Position.Y > 3500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 18);
                            }
                            else if (instance[i].iData.Position.Y > 2500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 23);
                            }
                            else if (instance[i].iData.Position.Y > 1500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 28);
                            }
                            else if (instance[i].iData.Position.Y > 500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 33);
                            }
                            else
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 38);
                            }
                        }
                        else if (instance[i].iData.Position.X > -1500)
                        {
                            if (instance[i].iData.Position.Y > 3500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 17);
                            }
                            else if (instance[i].iData.Position.Y > 2500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 22);
                            }
                            else if (instance[i].iData.Position.Y > 1500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 27);
                            }
                            else if (instance[i].iData.Position.Y > 500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 32);
                            }
                            else
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 37);
                            }
                        }
                        else
                        {
                            if (instance[i].iData.Position.Y > 3500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 16);
                            }
                            else if (instance[i].iData.Position.Y > 2500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 21);
                            }
                            else if (instance[i].iData.Position.Y > 1500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 26);
                            }
                            else if (instance[i].iData.Position.Y > 500)
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 31);
                            }
                            else
                            {
                                instance[i].iData.Sector = new Vector2(instance[i].iData.Sector.X, 36);
                            }
                        }

                        // Resetting here restarts the call count so the next refresh happens once
                        // Check again exceeds 5.
                        instance[i].iData.Check = 0;
                    }

                    // Shots with a lifespan are removed once LifeSpan goes negative; this method
                    // never decrements LifeSpan itself. Shots without a lifespan are instead
                    // checked against their destination in the else branch.
                    if (instance[i].iData.UsesLifeSpan)
                    {
                        if (instance[i].iData.LifeSpan < 0)
                        {
                            //For everything else, remove this instance
                            if (projectileTypeID == 3)
                            {
                                for (int j = 0; j < 10; j++)
                                {
                                    particles.ExplosionParticles.AddParticle(instance[i].iData.Position, Vector3.Zero, projectileScale, 0);
                                    particles.SmokeParticles.AddParticle(instance[i].iData.Position, Vector3.Zero, projectileScale, 0);
                                }
                                lights.Add(new Lights(instance[i].iData.Position, 10, .5f, LightType.Disperse));

                                // Viewport.Project returns pixel coordinates, and dividing by the
                                // viewport size gives a 0 to 1 screen position for the warp
                                // bubble. On a 1280x720 viewport a point projected to (640, 360)
                                // becomes (0.5, 0.5). The second argument sets the bubble size,
                                // which differs by type.
                                Vector3 tPos1 = graphics.Viewport.Project(instance[i].iData.Position, pM, vM, Matrix.Identity);
                                Vector2 tPos2 = new Vector2(tPos1.X / graphics.Viewport.Width, tPos1.Y / graphics.Viewport.Height);
                                warpComponent.AddWarpBubble(tPos2, 0.1f);
                                if (audio.SoundToggle == true)
                                {
                                    audio.Explosion.Play();
                                }
                            }
                            else if (projectileTypeID == 19) // Ahso Minibomb
                            {
                                for (int j = 0; j < 10; j++)
                                {
                                    particles.ExplosionParticles.AddParticle(instance[i].iData.Position, Vector3.Zero, projectileScale, 0);
                                    particles.SmokeParticles.AddParticle(instance[i].iData.Position, Vector3.Zero, projectileScale, 0);
                                }
                                lights.Add(new Lights(instance[i].iData.Position, 10, .5f, LightType.Disperse));

                                Vector3 tPos1 = graphics.Viewport.Project(instance[i].iData.Position, pM, vM, Matrix.Identity);
                                Vector2 tPos2 = new Vector2(tPos1.X / graphics.Viewport.Width, tPos1.Y / graphics.Viewport.Height);
                                warpComponent.AddWarpBubble(tPos2, 0.05f);
                                if (audio.SoundToggle == true)
                                {
                                    audio.Explosion.Play();
                                }
                            }
                            else if (projectileTypeID == 7) // Torpedo
                            {
                                // Torpedoes use their own particle system at fixed scale 1, a
                                // larger 0.2 warp, and play no sound.
                                for (int j = 0; j < 40; j++)
                                {
                                    particles.TorpedoExplosionParticles.AddParticle(instance[i].iData.Position, Vector3.Zero, 1, 0);
                                }
                                lights.Add(new Lights(instance[i].iData.Position, 10, .5f, LightType.Disperse));

                                Vector3 tPos1 = graphics.Viewport.Project(instance[i].iData.Position, pM, vM, Matrix.Identity);
                                Vector2 tPos2 = new Vector2(tPos1.X / graphics.Viewport.Width, tPos1.Y / graphics.Viewport.Height);
                                warpComponent.AddWarpBubble(tPos2, 0.2f);
                            }
                            else if (projectileTypeID == 10)
                            {
                                // Type 10 bursts into ten type-11 fragments, each with a random X
                                // and Y velocity in [-1000, 1000) and a 0.5 s lifespan, alongside
                                // small fixed-scale particles.
                                for (int j = 0; j < 10; j++)
                                {
                                    particles.ExplosionParticles.AddParticle(instance[i].iData.Position, Vector3.Zero, 0.1f, 0);
                                    particles.SmokeParticles.AddParticle(instance[i].iData.Position, Vector3.Zero, 0.1f, 0);

                                    projectiles[11].AddProjectile(instance[i].iData.Position, new Vector3(RandomBetween(-1000, 1000), RandomBetween(-1000, 1000), 0), Vector3.Zero, true, 0.5f, Vector3.Zero);
                                }

                                lights.Add(new Lights(instance[i].iData.Position, 10, .5f, LightType.Disperse));

                                Vector3 tPos1 = graphics.Viewport.Project(instance[i].iData.Position, pM, vM, Matrix.Identity);
                                Vector2 tPos2 = new Vector2(tPos1.X / graphics.Viewport.Width, tPos1.Y / graphics.Viewport.Height);
                                warpComponent.AddWarpBubble(tPos2, 0.05f);
                                if (audio.SoundToggle == true)
                                {
                                    audio.Explosion.Play();
                                }
                            }
                            else if (projectileTypeID == 14)
                            {
                                // Eighteen type-15 shots at 20-degree steps cover a full circle
                                // evenly, each at 1000 units per second with a 1 s lifespan.
                                for (int j = 0; j < 18; j++)
                                {
                                    Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(j * 20));
                                    projectiles[15].AddProjectile(instance[i].iData.Position, -matrix.Up * 1000, Vector3.Zero, true, 1.0f, Vector3.Zero);
                                }

                                if (audio.SoundToggle == true)
                                {
                                    audio.BallBurst.Play();
                                }
                                lights.Add(new Lights(instance[i].iData.Position, 10, .5f, LightType.Disperse));
                            }
                            else if (projectileTypeID == 23)
                            {
                                for (int j = 0; j < 10; j++)
                                {
                                    particles.ExplosionParticles.AddParticle(instance[i].iData.Position, Vector3.Zero, projectileScale, 0);
                                    particles.SmokeParticles.AddParticle(instance[i].iData.Position, Vector3.Zero, projectileScale, 0);
                                }
                                lights.Add(new Lights(instance[i].iData.Position, 10, .5f, LightType.Disperse));

                                Vector3 tPos1 = graphics.Viewport.Project(instance[i].iData.Position, pM, vM, Matrix.Identity);
                                Vector2 tPos2 = new Vector2(tPos1.X / graphics.Viewport.Width, tPos1.Y / graphics.Viewport.Height);
                                warpComponent.AddWarpBubble(tPos2, 0.05f);
                                if (audio.SoundToggle == true)
                                {
                                    audio.Explosion.Play();
                                }
                            }
                            else if (projectileTypeID == 55)
                            {
                                // Thirty-six type-53 shots at 10-degree steps form a ring, and
                                // type 53 then falls under the gravity applied earlier in Update.
                                // Each shot also adds a lightning particle with a random angle.
                                for (int j = 0; j < 36; j++)
                                {
                                    Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(j * 10));
                                    projectiles[53].AddProjectile(instance[i].iData.Position, -matrix.Up * 1000, Vector3.Zero, true, 1.0f, Vector3.Zero);
                                    particles.LightningParticles.AddParticle(instance[i].iData.Position, Vector3.Zero, 1.0f, RandomBetween(-180, 180));
                                }

                                if (audio.SoundToggle == true)
                                {
                                    audio.PulseAttack.Play();
                                }
                            }
                            else if (projectileTypeID == 61)
                            {
                                for (int j = 0; j < 36; j++)
                                {
                                    Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(j * 10));
                                    // Like the type-55 ring but with type-62 shots whose speed is
                                    // random in [1000, 3000), so the ring breaks up unevenly.
                                    projectiles[62].AddProjectile(instance[i].iData.Position, -matrix.Up * RandomBetween(1000, 3000), Vector3.Zero, true, 1.0f, Vector3.Zero);
                                }

                                if (audio.SoundToggle == true)
                                {
                                    audio.PulseAttack.Play();
                                }
                            }

                            // Every expired lifespan shot is removed here, whether or not its type
                            // matched one of the effect branches above.
                            instance.RemoveAt(i);
                            i--;
                        }                        
                    }
                    else
                    {
                        //If homing missile is close to its destination, detonate
                        if (projectileTypeID == 13 || projectileTypeID == 17)
                        {
                            //Is it close to destination
                            if (Vector3.Distance(instance[i].iData.Position, instance[i].iData.DestinationVector) < 200)
                            {
                                instance.RemoveAt(i);
                                i--;
                            }
                        }
                        else if (projectileTypeID == 49)
                        {
                            //Is it close to destination
                            if (Vector3.Distance(instance[i].iData.Position, instance[i].iData.DestinationVector) < 50)
                            {
                                instance.RemoveAt(i);
                                i--;
                            }
                        }
                        else if (projectileTypeID == 52)
                        {
                            //Is it close to destination
                            if (Vector3.Distance(instance[i].iData.Position, instance[i].iData.DestinationVector) < 100)
                            {                                
                                for (int j = 0; j < 36; j++)
                                {
                                    Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(j * 10));
                                    projectiles[53].AddProjectile(instance[i].iData.Position, -matrix.Up * 1000, Vector3.Zero, true, 1.0f, Vector3.Zero);
                                    particles.LightningParticles.AddParticle(instance[i].iData.Position, Vector3.Zero, 1.0f, RandomBetween(-180, 180));
                                }

                                if (audio.SoundToggle == true)
                                {
                                    audio.PulseAttack.Play();
                                }
                                lights.Add(new Lights(instance[i].iData.Position, 10, 1.0f, LightType.Disperse));
                                instance.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// Draws every live instance with the same view and projection. For each mesh, effect i
        /// gets the technique and material values from techniqueSettings[i] and the instance's bone
        /// matrices, then the mesh is drawn once per instance.
        /// </summary>
        public void Draw(Matrix view, Matrix projection)
        {
            foreach (ProjectileInstance shot in instance)
            {   
                foreach (ModelMesh mesh in model.Meshes)
                {
                    for (int i = 0; i < mesh.Effects.Count; i++)
                    {
                        Effect effect = mesh.Effects[i];

                        // The technique is looked up by name, so every TechniqueName must exist on
                        // the model's effects.
                        effect.CurrentTechnique = effect.Techniques[techniqueSettings[i].TechniqueName];

                        effect.Parameters["Texture"].SetValue(techniqueSettings[i].TextureMap);
                        effect.Parameters["N_Texture"].SetValue(techniqueSettings[i].NormalMap);
                        effect.Parameters["S_Texture"].SetValue(techniqueSettings[i].SpecularMap);
                        effect.Parameters["Env_Texture"].SetValue(techniqueSettings[i].EnvMap);
                        effect.Parameters["Kd"].SetValue(techniqueSettings[i].DiffuseIntensity);
                        effect.Parameters["Ks"].SetValue(techniqueSettings[i].SpecularIntensity);
                        effect.Parameters["Kr"].SetValue(techniqueSettings[i].EnvIntensity);

                        // Bones come from each instance, so instances of one type can pose
                        // differently while sharing the model and materials.
                        effect.Parameters["Bones"].SetValue(shot.iData.Bones);
                        effect.Parameters["View"].SetValue(view);
                        effect.Parameters["Projection"].SetValue(projection);
                    }
                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// One shared generator for all projectile types, so the static helpers draw from a single
        /// sequence.
        /// </summary>
        static Random random = new Random();
        public static Random Random
        {
            get
            {
                return random;
            }
        }

        /// <summary>
        /// Maps NextDouble's [0, 1) range linearly onto [min, max). With min -180, max 180 and a
        /// draw of 0.25 it returns -180 + 0.25 * 360 = -90.
        /// </summary>
        static public float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
