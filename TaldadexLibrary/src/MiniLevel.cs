/*
 * Runs one timed wave of ships. Emitters read from content become active at their start time and
 * spawn ship instances at a fixed interval until their duration runs out. The level marks itself
 * defunct once every emitter has finished and every spawned instance has been removed. LoadContent
 * must run first: it builds one Models group per emitter, in the same order, so models[i] serves
 * emitters[i], and AddNew appends further groups after them. Each Update also runs special
 * behaviour for some model IDs, such as instances firing at one another or setting the pause flag,
 * and Draw renders all groups once loaded.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TaldaDexLibrary.LevelData;

namespace TaldadexLibrary
{
    public class MiniLevel
    {
        private bool active = false;
        private bool defunct = false;
        /// <summary>
        /// Seconds since the first Update; emitter start and end times are compared against it.
        /// </summary>
        private float miniLevelTimer = 0.0f;
        private bool pause = false;
        /// <summary>
        /// Null until LoadContent builds it, so Update and AddNew depend on LoadContent having run.
        /// </summary>
        private List<Models> models;
        /// <summary>
        /// The only state read from content, through MiniLevelContentReader; the models, timers and
        /// flags are built at run time.
        /// </summary>
        private List<Emitters> emitters;
        /// <summary>
        /// Run-time only, excluded from content serialization like the other flags.
        /// </summary>
        [ContentSerializerIgnore]
        private bool loaded = false;

        /// <summary>
        /// Static and shared by all MiniLevels; it supplies the drop-in spawn positions.
        /// </summary>
        static Random random = new Random();

        /// <summary>
        /// Accumulates seconds between drop-in spawns on level 3.
        /// </summary>
        private float dropInTimer = 0.0f;

        GraphicsDevice device;

        public MiniLevel()
        {
        }

        public static Random Random
        {
            get { return random; }
        }

        /// <summary>
        /// Returns a value in [min, max); for min -1750 and max 1750, a draw of 0.25 gives -1750 +
        /// 0.25 * 3500 = -875.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        [ContentSerializerIgnore]
        public bool Loaded
        {
            get { return loaded; }
            set { loaded = value; }
        }

        [ContentSerializerIgnore]
        public List<Models> Models
        {
            get { return models; }
            set { models = value; }
        }

        public List<Emitters> Emitters
        {
            get { return emitters; }
            set { emitters = value; }
        }

        [ContentSerializerIgnore]
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        [ContentSerializerIgnore]
        public bool Defunct
        {
            get { return defunct; }
            set { defunct = value; }
        }

        [ContentSerializerIgnore]
        public bool Pause
        {
            get { return pause; }
            set { pause = value; }
        }

        /// <summary>
        /// Creates one Models group per emitter from the emitter's ship type and path node, so
        /// models and emitters share indices; the modelInstance list is passed through to each
        /// Models constructor.
        /// </summary>
        public void LoadContent(GraphicsDevice gDevice, ContentManager content, List<ShipData> shipData, ref List<ModelInstance> modelInstance)
        {
            device = gDevice;
            models = new List<Models>();

            foreach (Emitters em in emitters)
            {
                models.Add(new Models(device, content, shipData, em.ShipType, em.PathNode, ref modelInstance));
            }

            // Draw renders nothing until this flag is set.
            loaded = true;
        }

        public void Update(ref List<ShipData> shipData, GameTime gameTime, ref Particles particles,
            ref List<Projectiles> projectiles, ref List<ProjectileData> projectileData, float runningGameTime, ref List<Lights> lights,
            Vector3 pPos1, Vector3 pPos2, float particlesTimer, bool dead1, bool dead2, ref AudioBank sb, int lvlNum, ContentManager content,
            int difficulty, bool p1A, bool p2A, ref List<ModelInstance> modelInstance)
        {
            // Advanced before the emitter checks, so an emitter whose EmitterTime has already
            // passed activates on this same frame.
            miniLevelTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Each emitter moves from waiting, to active, to defunct. It waits until
            // miniLevelTimer passes EmitterTime, spawns while active, and becomes defunct once the
            // timer passes EmitterTime + EDuration. Example: EmitterTime 2, EDuration 5 and Delay
            // 1 start spawning after 2 seconds, add a ship whenever more than a second has
            // gathered, and stop after 7.
            for (int i = 0; i < emitters.Count; i++)
            {
                if (!emitters[i].Defunct)
                {
                    if (emitters[i].Active)
                    {
                        emitters[i].ETime += (float)gameTime.ElapsedGameTime.TotalSeconds;

                        if (emitters[i].ETime > emitters[i].Delay)
                        {
                            // Relies on models[i] being the group that LoadContent built for
                            // emitters[i].
                            models[i].AddInstance(shipData, emitters[i].Position, Vector3.Zero);
                            // Reset to zero rather than reduced by Delay, so any time beyond Delay
                            // is dropped and spawns come slightly more than Delay apart.
                            emitters[i].ETime = 0f;
                        }

                        if ((emitters[i].EmitterTime + emitters[i].EDuration) < miniLevelTimer)
                        {
                            emitters[i].Active = false;
                            emitters[i].Defunct = true;
                        }
                    }
                    else
                    {
                        // Activation spawns nothing on this frame; the spawn check first runs on
                        // the next Update.
                        if (emitters[i].EmitterTime < miniLevelTimer)
                        {
                            emitters[i].Active = true;
                        }
                    }
                }
            }

            // Every group is updated, including groups added by AddNew, before any special
            // behaviour runs on it.
            for (int i = 0; i < models.Count; i++)
            {
                models[i].Update(gameTime, ref particles, ref projectiles, ref projectileData, runningGameTime, ref lights,
                    pPos1, pPos2, particlesTimer, dead1, dead2, sb, difficulty, p1A, p2A);

                // The special behaviour below runs only on frames where particlesTimer exceeds
                // 0.01.
                if (particlesTimer > 0.01f)
                {
                    // Pairs every active instance of every ModelID 20 group with every other
                    // active ModelID 20 instance; the i == d && k == s test skips an instance
                    // pairing with itself.
                    if (models[i].ModelID == 20)
                    {
                        for (int k = 0; k < models[i].Instance.Count; k++)
                        {
                            if (models[i].Instance[k].iData.Active)
                            {
                                for (int d = 0; d < models.Count; d++)
                                {
                                    if (models[d].ModelID == 20)
                                    {
                                        for (int s = 0; s < models[d].Instance.Count; s++)
                                        {
                                            if (models[d].Instance[s].iData.Active)
                                            {
                                                if (i == d && k == s) //catch self fire
                                                {
                                                    //do nothing
                                                }
                                                else
                                                {
                                                    // TempV4 acts as a gate above 0.2 and is zeroed
                                                    // after a shot, so each instance fires at most once
                                                    // per Update, at the first other active instance
                                                    // found in list order.
                                                    if (models[i].Instance[k].iData.TempV4 > 0.2f)
                                                    {
                                                        // oppLeg and adjLeg are the source-minus-target X
                                                        // and Y offsets; Z is ignored for the angle but
                                                        // still counts toward dist.
                                                        float oppLeg = models[i].Instance[k].iData.Position.X - models[d].Instance[s].iData.Position.X;
                                                        float adjLeg = models[i].Instance[k].iData.Position.Y - models[d].Instance[s].iData.Position.Y;

                                                        float dist = Vector3.Distance(models[i].Instance[k].iData.Position,
                                                            models[d].Instance[s].iData.Position);

                                                        // Adds a distance-scaled offset to the vertical leg.
                                                        // At a distance of 2000, adjLeg grows by 130.
                                                        adjLeg += (dist / 2000f) * 130;

                                                        // Atan2 of the X offset over the adjusted Y offset,
                                                        // in degrees. Example: with the source at (100, 0,
                                                        // 0) and the target at the origin, dist is 100,
                                                        // which adds 6.5 to adjLeg, so the angle is
                                                        // atan2(100, 6.5), about 86.3 degrees.
                                                        float finalAngle = (float)(Math.Atan2(oppLeg, adjLeg) * (180.0f / Math.PI));

                                                        Matrix rotationMatrix;
                                                        // Only roll is non-zero, and the degrees are
                                                        // converted back to radians, so the angle
                                                        // round-trips unchanged.
                                                        rotationMatrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0),
                                                                                                       MathHelper.ToRadians(0),
                                                                                                       MathHelper.ToRadians(-finalAngle));

                                                        // The velocity is the negated Up vector of the
                                                        // matrix rolled by -finalAngle, scaled to 2000. This
                                                        // requires at least 18 projectile lists.
                                                        projectiles[17].AddProjectile(models[i].Instance[k].iData.Position, -rotationMatrix.Up * 2000, Vector3.Zero, false, 0, models[d].Instance[s].iData.Position);
                                                        // Zeroing here blocks further shots from this
                                                        // instance until TempV4 passes 0.2 again.
                                                        models[i].Instance[k].iData.TempV4 = 0.0f;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (models[i].ModelID == 35)
                    {
                        // For ModelID 35 groups, pause tracks whether an active instance has
                        // reached a fixed point.
                        for (int k = 0; k < models[i].Instance.Count; k++)
                        {
                            if (models[i].Instance[k].iData.Active)
                            {
                                // An active instance within 150 units of (0, 1500, 0) sets pause.
                                if (Vector3.Distance(models[i].Instance[k].iData.Position, new Vector3(0f, 1500f, 0f)) < 150f)
                                {
                                    pause = true;
                                }
                            }
                            else
                            {
                                // Instances are processed in list order, so the last one that is
                                // inactive or in range decides the flag; an active instance out of
                                // range leaves it unchanged.
                                pause = false;
                            }
                        }
                    }
                    else if (models[i].ModelID == 27)
                    {
                        // Any active instance of a ModelID 27 group sets pause; nothing in this
                        // branch clears it.
                        for (int k = 0; k < models[i].Instance.Count; k++)
                        {
                            if (models[i].Instance[k].iData.Active)
                                pause = true;
                        }
                    }
                }
            }

            // Starts as true only if every emitter is defunct; the removal loop below can still
            // clear it.
            bool allDone = true;
            foreach (Emitters em in emitters)
            {
                if (!em.Defunct)
                    allDone = false;
            }

            // On level 3 only, extra type 16 ships drop in while any emitter is still running.
            if (lvlNum == 3)
            {
                if (!allDone)
                {
                    dropInTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    // Fires once more than 1.5 accumulated seconds have passed; the timer then
                    // restarts at zero, so drop-ins come more than 1.5 seconds apart.
                    if (dropInTimer > 1.5f)
                    {
                        // The spawn x lies in [-1750, 1750) and y in [4000, 5000), with zero
                        // velocity.
                        AddNew(content, shipData, 16, new Vector3(RandomBetween(-1750f, 1750f), RandomBetween(4000f, 5000f), 0f), Vector3.Zero,
                            ref modelInstance);
                        dropInTimer = 0.0f;
                    }
                }
            }

            foreach (Models mo in models)
            {
                // Removes defunct instances in place; i-- revisits the index so the element that
                // shifts into it is not skipped.
                for (int i = 0; i < mo.Instance.Count; i++)
                {
                    if (mo.Instance[i].iData.Defunct)
                    {
                        mo.Instance.RemoveAt(i);
                        i--;
                    }
                }

                // A group that still holds instances keeps the level alive even after every
                // emitter is defunct.
                if (mo.Instance.Count > 0)
                {
                    allDone = false;
                }
            }

            // The level ends only when every emitter is defunct and every group is empty.
            if (allDone)
            {
                active = false;
                defunct = true;
            }
        }

        /// <summary>
        /// Adds the instance to the first group with a matching ModelID. Otherwise it creates a new
        /// group with a null path node and adds the instance there, placing that group after the
        /// emitter-aligned ones.
        /// </summary>
        public void AddNew(ContentManager content, List<ShipData> shipData, int type, Vector3 position, Vector3 vel, ref List<ModelInstance> modelInstance)
        {
            bool found = false;
            foreach (Models m in models)
            {
                if (m.ModelID == type)
                {
                    found = true;
                    m.AddInstance(shipData, position, vel);
                    return;
                }
            }

            if (!found)
            {
                // Uses the device saved by LoadContent.
                models.Add(new Models(device, content, shipData, type, null, ref modelInstance));
                    models[models.Count - 1].AddInstance(shipData, position, vel);
            }
        }

        public void Draw(Matrix view, Matrix projection, ref List<Lights> lights, ref List<ModelInstance> model, GraphicsDevice gDevice)
        {
            // Skips drawing until LoadContent has built the groups.
            if (loaded)
            {
                foreach (Models m in models)
                {
                    m.Draw(view, projection, ref lights, ref model, gDevice);
                }
            }
        }
    }
}
