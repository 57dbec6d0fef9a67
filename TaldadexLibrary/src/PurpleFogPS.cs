/*
 * Configures a slow purple fog: up to 10000 particles drift at most 125 units per second per axis,
 * turn slowly, and swell from 50 to 100 up to 250 to 500, tinted dark purple to plum. Its static
 * Random draws both the shared lifetime of 5 to 10 seconds and one start rotation in [-3, 3) each
 * time the settings are filled.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldadexLibrary
{
    public class PurpleFogPS : ParticleSystem
    {
        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        public static float RandomBetween(float min, float max)
        {
            // Returns min + sample × (max − min) for a sample in [0, 1). For example, min 5, max
            // 10 and a sample of 0.2 give 6 seconds.
            return min + (float)random.NextDouble() * (max - min);
        }

        public PurpleFogPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\PurpleFog";
            settings.MaxParticles = 10000;

            float randomDuration = RandomBetween(5, 10);

            settings.Duration = TimeSpan.FromSeconds(randomDuration);

            settings.MinHorizontalVelocity = -125;
            settings.MaxHorizontalVelocity = 125;

            settings.MinVerticalVelocity = -125;
            settings.MaxVerticalVelocity = 125;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            // Color(64, 0, 64, 255) is an opaque dark purple.
            settings.MinColor = new Color(64, 0, 64, 255);
            settings.MaxColor = Color.Plum;

            float randomStart = RandomBetween(-3, 3);
            settings.StartRotation = randomStart;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            settings.MinStartSize = 50;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 250;
            settings.MaxEndSize = 500;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
