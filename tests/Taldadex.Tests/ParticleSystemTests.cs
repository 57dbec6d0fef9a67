/*
 * Tests the particle systems against the game's own Particles set, built on a running game harness
 * with a content manager of its own. xUnit makes a new instance of the class for each test and
 * calls Dispose after it, so every test gets a fresh harness and Particles. Age moves a system
 * forward by a given elapsed time. Oldest reads back slot 0, which in these tests holds the one
 * particle added.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TaldadexLibrary;
using Xunit;

namespace Taldadex.Tests
{
    /// <summary>
    /// The particle rules through the game's own systems, built by Particles in the running game.
    /// </summary>
    public class ParticleSystemTests : IDisposable
    {
        readonly GameHarness harness = new GameHarness();
        readonly Particles particles;

        public ParticleSystemTests()
        {
            // As GameplayScreen.LoadContent builds them, with a content manager of its own.
            particles = new Particles(harness.Game, new ContentManager(harness.Game.Services, "Content"));
        }

        public void Dispose()
        {
            harness.Dispose();
        }

        static void Age(ParticleSystem system, double seconds)
        {
            // Total time is left at zero and the elapsed time carries the step, so steps add up:
            // in the size test, 0.1 + 0.09 = 0.19 s of particle age.
            system.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds)));
        }

        static (Vector3 position, float size) Oldest(ParticleSystem system)
        {
            Vector3 position;
            float size, rotation;
            Color color;
            // Rotation and colour are read only to fill the out parameters.
            system.GetParticle(0, out position, out size, out rotation, out color);
            return (position, size);
        }

        [Fact]
        public void AddedParticleIsDrawnWhereItWasAdded()
        {
            // The game's orthographic camera (Camera.cs), centred on (0, 1750).
            GraphicsDevice device = harness.Game.GraphicsDevice;
            float aspect = device.Viewport.AspectRatio;
            Matrix view = Matrix.CreateLookAt(new Vector3(0, 1750, 5000), new Vector3(0, 1750, 0), Vector3.Up);
            // Width and height scale with the back buffer against 1280 by 960. At exactly that
            // size the aspect is 4/3, which gives about 5461 by 4096 units. The near plane at 4000
            // and the far plane at 100000 keep the z = 0 plane, 5000 units from the camera, in
            // view.
            Matrix projection = Matrix.CreateOrthographic(aspect * 4096 * device.Viewport.Width / 1280f,
                aspect * 3072 * device.Viewport.Height / 960f, 4000, 100000);
            // Particles.Draw gets these matrices before any particle is added and before the
            // bullet-hit system is drawn by itself.
            particles.Draw(view, projection);

            Vector3 at = new Vector3(-1000, 2000, 0);
            particles.BulletHitParticles.AddParticle(at, Vector3.Zero, 1, 0);
            device.Clear(Color.Black);
            particles.BulletHitParticles.Draw(new GameTime());

            Color[] pixels = new Color[device.PresentationParameters.BackBufferWidth * device.PresentationParameters.BackBufferHeight];
            device.GetBackBufferData(pixels);
            Vector3 screen = device.Viewport.Project(at, projection, view, Matrix.Identity);
            // The back buffer is row-major, so the projected point's pixel is at row Y times the
            // buffer width plus column X.
            Color centre = pixels[(int)screen.Y * device.PresentationParameters.BackBufferWidth + (int)screen.X];
            Assert.True(centre.R > 100 && centre.G > 100 && centre.B > 100, "no particle at " + screen + ": " + centre);
            // The top-left pixel is far from the particle and must keep the clear colour, so a
            // draw that filled the screen would fail.
            Assert.Equal(Color.Black, pixels[0]);
        }

        [Fact]
        public void ParticleStartsWhereAddedAndMovesWithItsVelocityAndGravity()
        {
            // UIRedBitPS keeps its speed (EndVelocity 1) under a gravity of (0, -600, 0) and lives
            // 2 to 5 s; its own random velocity is within 150 across and 300 up or down.
            ParticleSystem bits = particles.UIRedBitParticles;
            Vector3 at = new Vector3(100, 200, 0);
            bits.AddParticle(at, new Vector3(1000, 0, 0), 1, 0);
            Assert.Equal(at, Oldest(bits).position);

            Age(bits, 0.5);
            Vector3 half = Oldest(bits).position;
            Age(bits, 0.5);
            Vector3 whole = Oldest(bits).position;

            // For equal 0.5 s steps, (p(1) - 2p(0.5) + p(0)) / 0.5² cancels the start point and
            // the constant velocity, random part included. What is left is the acceleration, here
            // the gravity (0, -600, 0).
            Vector3 acceleration = (whole - 2 * half + at) / 0.25f;
            Assert.True(Vector3.Distance(new Vector3(0, -600, 0), acceleration) < 0.5f, acceleration.ToString());
            // The given 1000 across for 1 s, plus a random part within ±150, puts the X travel
            // between 850 and 1150.
            Assert.InRange(whole.X - at.X, 850, 1150);
        }

        [Fact]
        public void ParticleSizeGoesFromStartToEndSizeAndParticleIsGoneAfterDuration()
        {
            // AuroraBombBitsPS: start size 100 to 200, end size 0, Duration 0.2 s.
            ParticleSystem bits = particles.AuroraBombBitsParticles;
            bits.AddParticle(Vector3.Zero, Vector3.Zero, 2, 0);
            float start = Oldest(bits).size;
            // The test expects the third argument, 2, to scale the 100 to 200 start size to 200 to
            // 400.
            Assert.InRange(start, 200, 400);

            Age(bits, 0.1);
            // At 0.1 s of a 0.2 s life the size is halfway from the start size to the end size of
            // 0, so half the start, checked to two decimal places.
            Assert.Equal(start / 2, Oldest(bits).size, 2);
            Age(bits, 0.09);
            Assert.Equal(1, bits.LiveParticles);
            // This takes the age from 0.19 s, still live, to 0.21 s, past the duration.
            Age(bits, 0.02);
            Assert.Equal(0, bits.LiveParticles);
        }

        [Fact]
        public void WanderingEmitterKeepsChoosingNewDestinations()
        {
            BackgroundEmitter emitter = new BackgroundEmitter { EmitterType = 0, ColourType = 0 };
            // A local copy is needed because a readonly field cannot be passed by ref outside the
            // constructor.
            Particles fog = particles;
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));
            Vector3 destination = emitter.Destination;
            int chosen = 0;
            // Any leg is at most about 7100 units long at 100 units per second.
            for (int i = 0; i < 60 * 300; i++)
            {
                // 18000 frames of 1/60 s make 300 s. That is room for four of the longest legs,
                // about 71 s each, so asking for three changes of destination leaves margin.
                emitter.Update(frame, ref fog);
                if (emitter.Destination != destination)
                {
                    destination = emitter.Destination;
                    chosen++;
                }
            }

            Assert.True(chosen >= 3, chosen + " destinations chosen");
            Assert.False(float.IsNaN(emitter.Position.X));
        }

        [Fact]
        public void MaxParticlesBoundsTheLiveCount()
        {
            // BulletHitPS has MaxParticles 1000.
            for (int i = 0; i < 1500; i++)
                particles.BulletHitParticles.AddParticle(Vector3.Zero, Vector3.Zero, 1, 0);
            // No Update runs between the adds, so no particle expires and only the cap holds the
            // count at 1000.
            Assert.Equal(1000, particles.BulletHitParticles.LiveParticles);
        }
    }
}
