/*
 * Configures a short light blue to white burst using the BulletHit texture. Particles spread at up
 * to 100 units per second per axis, spin at up to 10 either way, and shrink from 75 to 100 down to
 * nothing over 0.75 s. Its own static Random supplies one start rotation each time the settings
 * are filled.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldadexLibrary
{
    public class EnergyBallSmallPS : ParticleSystem
    {
        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        public static float RandomBetween(float min, float max)
        {
            // Returns min + sample × (max − min) for a sample in [0, 1). For -3 and 3, a sample of
            // 0.25 gives -1.5.
            return min + (float)random.NextDouble() * (max - min);
        }

        public EnergyBallSmallPS(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\BulletHit";
            settings.MaxParticles = 20000;

            settings.Duration = TimeSpan.FromSeconds(.75f);

            settings.MinHorizontalVelocity = -100;
            settings.MaxHorizontalVelocity = 100;

            settings.MinVerticalVelocity = -100;
            settings.MaxVerticalVelocity = 100;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0;

            settings.MinColor = Color.LightBlue;
            settings.MaxColor = Color.White;

            // This value is picked once here, so all particles of this system share one start
            // rotation in [-3, 3).
            float randomStart = RandomBetween(-3, 3);
            settings.StartRotation = randomStart;
            settings.MinRotateSpeed = -10;
            settings.MaxRotateSpeed = 10;

            settings.MinStartSize = 75;
            settings.MaxStartSize = 100;

            settings.MinEndSize = 0;
            settings.MaxEndSize = 0;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
