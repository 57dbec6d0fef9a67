/*
 * Configures a red smoke effect from the RedSmoke texture, with up to 4000 particles, colors from
 * Red to Salmon and a Duration drawn at random on each call. Its Duration range is twice as long
 * as the 0.25–0.50 range used by the hit and explosion classes, and it uses its own static Random
 * shared across instances.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace TaldadexLibrary {
    public class RedSmokePS : ParticleSystem {
        public RedSmokePS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\RedSmoke";
            settings.MaxParticles = 4000;
            // Drawn from [0.50, 1.00) seconds once per InitializeSettings call.
            float duration = RandomBetween(0.50f, 1.00f);

            settings.Duration = TimeSpan.FromSeconds(duration);
            // Velocity spans -125 to 125 on both axes.
            settings.MinHorizontalVelocity = -125;
            settings.MaxHorizontalVelocity = 125;
            settings.MinVerticalVelocity = -125;
            settings.MaxVerticalVelocity = 125;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            settings.MinColor = Color.Red;
            settings.MaxColor = Color.Salmon;
            // Rotate speed spans -2 to 2.
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;
            // Start sizes of 100 to 200 shrink to end sizes of 0 to 30.
            settings.MinStartSize = 100;
            settings.MaxStartSize = 200;
            settings.MinEndSize = 0f;
            settings.MaxEndSize = 30f;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

        public static Random Random {
            get { return random; }
        }

        public static float RandomBetween(float min, float max) {
            // With t from NextDouble in [0, 1), for example t = 0.5 on (0.50, 1.00), the result is
            // 0.75.
            return min + (float)random.NextDouble() * (max - min);
        }

        static Random random = new Random();
    }
}
