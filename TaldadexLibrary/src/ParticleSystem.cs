using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

[assembly: InternalsVisibleTo("Taldadex.Tests")]

// Twelve systems still import the namespace of the sample this particle system comes from.
namespace ParticleSystemSample { }

namespace TaldadexLibrary
{
    /// <summary>
    /// A particle effect. A subclass fills the settings in InitializeSettings; each particle added
    /// with AddParticle then moves, turns, grows or shrinks and fades by them until its Duration is
    /// over. The live particles are drawn as camera-facing textured quads under the camera last
    /// given to SetCamera, in the game's component draw pass.
    /// </summary>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        ParticleSettings settings = new ParticleSettings();
        ContentManager content;
        BasicEffect effect;
        BlendState blendState;
        Matrix view;
        Matrix projection;

        /// <summary>
        /// The live particles, oldest first, in a ring that starts at firstParticle. All particles
        /// live equally long, so they die in the order they were added. The ring grows with the
        /// live count up to MaxParticles.
        /// </summary>
        ParticleVertex[] particles = new ParticleVertex[0];
        int firstParticle;
        int liveParticles;

        /// <summary>
        /// Two triangles per live particle, rebuilt every Draw.
        /// </summary>
        VertexPositionColorTexture[] vertices = new VertexPositionColorTexture[0];

        /// <summary>
        /// Seconds since the system last had no live particles; particles are timed against it.
        /// </summary>
        float currentTime;

        static Random randomValues = new Random();

        protected ParticleSystem(Game game, ContentManager content)
            : base(game)
        {
            this.content = content;
        }

        public override void Initialize()
        {
            InitializeSettings(settings);

            base.Initialize();
        }

        /// <summary>
        /// Fills the settings of this effect; called once, when the system is initialized.
        /// </summary>
        protected abstract void InitializeSettings(ParticleSettings settings);

        protected override void LoadContent()
        {
            effect = new BasicEffect(GraphicsDevice);
            effect.TextureEnabled = true;
            effect.VertexColorEnabled = true;
            effect.Texture = content.Load<Texture2D>(settings.TextureName);

            blendState = new BlendState();
            blendState.ColorSourceBlend = blendState.AlphaSourceBlend = settings.SourceBlend;
            blendState.ColorDestinationBlend = blendState.AlphaDestinationBlend = settings.DestinationBlend;
        }

        /// <summary>
        /// Drops the live particles: their texture goes with the content manager, which the owner
        /// unloads alongside (the system itself stays in the game's components).
        /// </summary>
        protected override void UnloadContent()
        {
            liveParticles = 0;
        }

        /// <summary>
        /// Sets the camera the particles are drawn under.
        /// </summary>
        public void SetCamera(Matrix view, Matrix projection)
        {
            this.view = view;
            this.projection = projection;
        }

        /// <summary>
        /// Adds a particle at position, moving with velocity plus the settings' random horizontal
        /// and vertical velocity, sized by scale and turned by rotation (radians) on top of
        /// StartRotation. It is dropped if MaxParticles are already alive.
        /// </summary>
        public void AddParticle(Vector3 position, Vector3 velocity, float scale, float rotation)
        {
            if (liveParticles == settings.MaxParticles)
                return;

            if (liveParticles == particles.Length)
            {
                ParticleVertex[] grown = new ParticleVertex[Math.Min(Math.Max(16, liveParticles * 2), settings.MaxParticles)];
                for (int i = 0; i < liveParticles; i++)
                    grown[i] = particles[(firstParticle + i) % particles.Length];
                particles = grown;
                firstParticle = 0;
            }

            ParticleVertex particle;
            particle.Position = position;
            particle.Velocity = velocity + new Vector3(
                MathHelper.Lerp(settings.MinHorizontalVelocity, settings.MaxHorizontalVelocity, (float)randomValues.NextDouble()),
                MathHelper.Lerp(settings.MinVerticalVelocity, settings.MaxVerticalVelocity, (float)randomValues.NextDouble()),
                0);
            // Picks the colour blend, start size, end size and rotate speed of this particle.
            particle.Random = new Color(randomValues.Next(256), randomValues.Next(256), randomValues.Next(256), randomValues.Next(256));
            particle.Time = new Vector3(currentTime, scale, settings.StartRotation + rotation);

            particles[(firstParticle + liveParticles) % particles.Length] = particle;
            liveParticles++;
        }

        /// <summary>
        /// Ages the particles and retires those that have lived their Duration.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (liveParticles == 0)
            {
                currentTime = 0;
                return;
            }

            currentTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            float duration = (float)settings.Duration.TotalSeconds;
            while (liveParticles > 0 && currentTime - particles[firstParticle].Time.X >= duration)
            {
                firstParticle = (firstParticle + 1) % particles.Length;
                liveParticles--;
            }
        }

        internal int LiveParticles
        {
            get { return liveParticles; }
        }

        /// <summary>
        /// Where the index-th live particle (oldest first) is now, and its size, rotation and colour.
        /// </summary>
        internal void GetParticle(int index, out Vector3 position, out float size, out float rotation, out Color color)
        {
            ParticleVertex particle = particles[(firstParticle + index) % particles.Length];
            float age = currentTime - particle.Time.X;
            float normalizedAge = age / (float)settings.Duration.TotalSeconds;

            // The speed eases linearly from the start speed to EndVelocity times it, so the
            // distance covered is its integral; gravity accelerates on top.
            position = particle.Position
                + particle.Velocity * age * (1 + (settings.EndVelocity - 1) * normalizedAge / 2)
                + settings.Gravity * age * age / 2;

            size = MathHelper.Lerp(
                MathHelper.Lerp(settings.MinStartSize, settings.MaxStartSize, particle.Random.G / 255f),
                MathHelper.Lerp(settings.MinEndSize, settings.MaxEndSize, particle.Random.B / 255f),
                normalizedAge) * particle.Time.Y;

            rotation = particle.Time.Z + MathHelper.Lerp(settings.MinRotateSpeed, settings.MaxRotateSpeed, particle.Random.A / 255f) * age;

            color = Color.Lerp(settings.MinColor, settings.MaxColor, particle.Random.R / 255f);
            color.A = (byte)(color.A * (1 - normalizedAge));
        }

        public override void Draw(GameTime gameTime)
        {
            if (liveParticles == 0)
                return;

            if (vertices.Length < liveParticles * 6)
                vertices = new VertexPositionColorTexture[particles.Length * 6];

            // The camera's right and up axes in the world, so the quads face the camera.
            Matrix camera = Matrix.Invert(view);

            for (int i = 0; i < liveParticles; i++)
            {
                Vector3 position;
                float size, rotation;
                Color color;
                GetParticle(i, out position, out size, out rotation, out color);

                // Half the quad's width and height, turned by the particle's rotation.
                float cos = (float)Math.Cos(rotation) * size / 2;
                float sin = (float)Math.Sin(rotation) * size / 2;
                Vector3 across = camera.Right * cos + camera.Up * sin;
                Vector3 up = camera.Up * cos - camera.Right * sin;

                int v = i * 6;
                vertices[v] = new VertexPositionColorTexture(position - across + up, color, new Vector2(0, 0));
                vertices[v + 1] = new VertexPositionColorTexture(position + across + up, color, new Vector2(1, 0));
                vertices[v + 2] = new VertexPositionColorTexture(position - across - up, color, new Vector2(0, 1));
                vertices[v + 3] = vertices[v + 1];
                vertices[v + 4] = new VertexPositionColorTexture(position + across - up, color, new Vector2(1, 1));
                vertices[v + 5] = vertices[v + 2];
            }

            // Particles are tested against the depth of what is drawn but do not hide each other.
            GraphicsDevice.BlendState = blendState;
            GraphicsDevice.DepthStencilState = DepthStencilState.DepthRead;
            GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;

            effect.View = view;
            effect.Projection = projection;
            effect.CurrentTechnique.Passes[0].Apply();
            GraphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleList, vertices, 0, liveParticles * 2);
        }
    }
}
