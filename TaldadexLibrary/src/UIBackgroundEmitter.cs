/*
 * Moves an emitter point across the background and spawns particles from it. The constructor
 * places it at a random spot. Each Update either steers it toward random targets while dropping
 * purple fog, or lets it sink while releasing three kinds of cloud, depending on EmitterType and
 * ColourType. The particles go into systems held by the Particles object passed in.
 * BackgroundEmitterContentReader loads only those two type numbers; position, target, velocity and
 * timer are runtime state, excluded from content serialization. One static Random, shared by all
 * emitters, drives placement and spread.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;


namespace TaldadexLibrary
{
    public class BackgroundEmitter
    {
        /// <summary>
        /// Only types 0 and 1 are handled in Update; any other value leaves the emitter unmoved and
        /// spawning nothing.
        /// </summary>
        int emitterType = 0;

        Vector3 position = Vector3.Zero;
        Vector3 destination;
        static Random random = new Random();
        Vector3 velocity;
        float randomTimer = 0f;

        /// <summary>
        /// With EmitterType 0, only ColourType 0 emits; with EmitterType 1, only ColourType 1
        /// emits. Other combinations still move the emitter but spawn nothing.
        /// </summary>
        int colourType = 0;

        [ContentSerializerIgnore]
        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        [ContentSerializerIgnore]
        public Vector3 Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        [ContentSerializerIgnore]
        public Vector3 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        [ContentSerializerIgnore]
        public float RandomTimer
        {
            get { return randomTimer; }
            set { randomTimer = value; }
        }

        public int EmitterType
        {
            get { return emitterType; }
            set { emitterType = value; }
        }

        public int ColourType
        {
            get { return colourType; }
            set { colourType = value; }
        }

        public static Random Random
        {
            get { return random; }
        }

        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public BackgroundEmitter()
        {
            Initialise();
        }

        /// <summary>
        /// Starts at y 4000 with x in [-2500, 2500), and picks a first target with x in the same
        /// range and y in [-1000, 4000). Z is -10 for both.
        /// </summary>
        public void Initialise()
        {
            Position = new Vector3(RandomBetween(-1f * 2500, 2500), 4000, -10);
            Destination = new Vector3(RandomBetween(-1f * 2500, 2500), RandomBetween(-1f * 1000, 4000), -10);
        }

        public void Update(GameTime gameTime, ref Particles particles)
        {
            Vector3 direction;
            switch (emitterType)
            {
                case 0:
                    {
                        RandomTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (Destination == Vector3.Zero)
                        {
                            Destination = new Vector3(RandomBetween(-1f * 2500, 2500), RandomBetween(-1f * 1000, 4000), -10);
                        }
                        // Within 100 units of the target a new one is chosen, so the emitter keeps
                        // wandering. New targets use the emitter's own Z of -10, as Initialise does.
                        if (Vector3.Distance(Position, Destination) < 100 || Destination == Vector3.Zero)
                        {
                            Destination = new Vector3(RandomBetween(-1f * 2500, 2500), RandomBetween(-1f * 1000, 4000), -10);
                        }
                        // Only X and Y feed the heading, and normalising then scaling by 100 gives
                        // a constant speed of 100 units per second at any distance. For example, a
                        // target 300 along X and 400 along Y gives a velocity of (60, 80, 0).
                        direction = Vector3.Zero;
                        direction.X = (Destination.X - position.X);
                        direction.Y = (Destination.Y - position.Y);
                        Velocity = new Vector3(direction.X, direction.Y, 0) ;
                        Velocity = Vector3.Normalize(Velocity);
                        Velocity = Velocity * 100;
                        Position = Position + (Velocity * (float)gameTime.ElapsedGameTime.TotalSeconds);
                        // With 0.02-second updates, the timer reaches 0.06 on the third update and
                        // emits. Resetting to 0 drops the extra 0.01, so the rate is one fog
                        // particle every three updates rather than exactly every 0.05 seconds.
                        if (RandomTimer > 0.05)
                        {
                            RandomTimer = 0;
                            switch (colourType)
                            {
                                case 0:
                                    {
                                        particles.PurpleFogParticles.AddParticle(Position, Vector3.Zero, 1, 0);
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case 1:
                    {
                        // Sinks at 100 units per second along Y under every ColourType; no target
                        // is used in this mode.
                        Position = Position + new Vector3(0, -100 * (float)gameTime.ElapsedGameTime.TotalSeconds, 0);
                        // Under ColourType 0 this keeps growing, because only ColourType 1 resets
                        // it.
                        RandomTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        switch (colourType)
                        {
                            case 0:
                                {

                                }
                                break;
                            case 1:
                                {
                                    if (RandomTimer > 2f)
                                    {
                                        // Once the timer passes 2 seconds, one particle goes to
                                        // each of the three cloud systems. Each is offset on its
                                        // own by up to 250 in X and Y and given its own velocity
                                        // within ±150, and its last argument is drawn from [-180,
                                        // 180).
                                        particles.CloudDarkParticles.AddParticle(Position + new Vector3(RandomBetween(-250, 250), RandomBetween(-250, 250), 0), new Vector3(RandomBetween(-150, 150), RandomBetween(-150, 150), 0), 1, RandomBetween(-180, 180));
                                        particles.CloudParticles.AddParticle(Position + new Vector3(RandomBetween(-250, 250), RandomBetween(-250, 250), 0), new Vector3(RandomBetween(-150, 150), RandomBetween(-150, 150), 0), 1, RandomBetween(-180, 180));
                                        particles.CloudLightParticles.AddParticle(Position + new Vector3(RandomBetween(-250, 250), RandomBetween(-250, 250), 0), new Vector3(RandomBetween(-150, 150), RandomBetween(-150, 150), 0), 1, RandomBetween(-180, 180));
                                        RandomTimer = 0f;
                                    }
                                }
                                break;
                        }
                        break;
                    }
            }
        }
    }

    public class BackgroundEmitterContentReader : ContentTypeReader<BackgroundEmitter>
    {

        /// <summary>
        /// Reads EmitterType, then ColourType. The constructor has already randomised the position
        /// and target, so each loaded emitter starts somewhere different.
        /// </summary>
        protected override BackgroundEmitter Read(ContentReader input, BackgroundEmitter existingInstance)
        {
            BackgroundEmitter emitter = new BackgroundEmitter();
            emitter.EmitterType = input.ReadInt32();
            emitter.ColourType = input.ReadInt32();
            
            return emitter;
        }
    }
}
