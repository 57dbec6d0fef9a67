/*
 * Configures a green droplet effect from the BulletHitGreen texture, with up to 10000 particles
 * and a Duration drawn at random through this class's own static Random. It is the only class
 * among these that uses inverse alpha blend factors.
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
    public class UIGreenDropletsPS : ParticleSystem {
        public UIGreenDropletsPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\BulletHitGreen";
            settings.MaxParticles = 10000;

            // Gives one Duration in [0.25, 0.50) seconds for each call.
            float duration = RandomBetween(0.25f, 0.50f);

            settings.Duration = TimeSpan.FromSeconds(duration);
            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;
            settings.MinVerticalVelocity = -150;
            settings.MaxVerticalVelocity = 150;
            settings.Gravity = Vector3.Zero;
            // EndVelocity is 1, while most of these classes use 0.
            settings.EndVelocity = 1;
            // Colors range from DarkGreen to White.
            settings.MinColor = Color.DarkGreen;
            settings.MaxColor = Color.White;
            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;
            // Start sizes of 0 to 50 shrink to end sizes of 0 to 5.
            settings.MinStartSize = 0;
            settings.MaxStartSize = 50f;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 5f;

            // XNA's inverse factors weight the incoming color by one minus its alpha and the
            // existing color by one minus the target's alpha.
            settings.SourceBlend = Blend.InverseSourceAlpha;
            settings.DestinationBlend = Blend.InverseDestinationAlpha;
        }

        public static Random Random {
            get { return random; }
        }

        /// <summary>
        /// For example, on (0.25, 0.50) a NextDouble of 0.2 gives 0.30.
        /// </summary>
        public static float RandomBetween(float min, float max) {
            return min + (float)random.NextDouble() * (max - min);
        }

        static Random random = new Random();
    }
}
