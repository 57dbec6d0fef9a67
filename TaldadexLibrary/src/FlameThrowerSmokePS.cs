/*
 * Configures flamethrower smoke: up to 5000 light grey to white puffs fly out at up to 500 units
 * per second per axis, turn slowly, and grow from nothing to a size of 500 to 1000. Its static
 * Random draws one lifetime between 0.75 and 1.25 seconds each time the settings are filled.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldadexLibrary
{
    public class FlameThrowerSmokePS : ParticleSystem
    {
        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        public static float RandomBetween(float min, float max)
        {
            // Linearly maps a [0, 1) sample onto [min, max). With 0.75 and 1.25, a sample of 0.5
            // yields 1.0 second.
            return min + (float)random.NextDouble() * (max - min);
        }

        public FlameThrowerSmokePS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\smoke";
            settings.MaxParticles = 5000;

            float randomDuration = RandomBetween(0.75f, 1.25f);

            settings.Duration = TimeSpan.FromSeconds(randomDuration);

            settings.MinHorizontalVelocity = -500;
            settings.MaxHorizontalVelocity = 500;

            settings.MinVerticalVelocity = -500;
            settings.MaxVerticalVelocity = 500;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // A start size of 0 means each puff begins as a point and only becomes visible as it
            // grows toward its end size.
            settings.MinStartSize = 0;
            settings.MaxStartSize = 0;

            settings.MinEndSize = 500;
            settings.MaxEndSize = 1000;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
