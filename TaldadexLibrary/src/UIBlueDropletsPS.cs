/*
 * Configures small dark blue to white droplets from the BulletHitBlue texture. They spread at up
 * to 150 on each axis, start at 0 to 50, shrink to 0 to 5, and live 0.25 to 0.5 seconds. Their
 * blending differs from the other effects here.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParticleSystemSample;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    /// <summary>
    /// Blue Shield Collision effect.
    /// </summary>
    public class UIBlueDropletsPS : ParticleSystem
    {
        public UIBlueDropletsPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = @"Textures\Particle Effects\BulletHitBlue";

            settings.MaxParticles = 10000;

            float duration = RandomBetween(0.25f, 0.5f);
            settings.Duration = TimeSpan.FromSeconds(duration);

            settings.MinHorizontalVelocity = -150;
            settings.MaxHorizontalVelocity = 150;

            settings.MinVerticalVelocity = -150;
            settings.MaxVerticalVelocity = 150;

            settings.Gravity = Vector3.Zero;

            // EndVelocity is 1 here, where most of the other effects use 0.
            settings.EndVelocity = 1;

            settings.MinColor = Color.DarkBlue;
            settings.MaxColor = Color.White;

            settings.MinRotateSpeed = -2;
            settings.MaxRotateSpeed = 2;

            // A minimum start size of 0 means the smallest droplets begin with no size at all.
            settings.MinStartSize = 0;
            settings.MaxStartSize = 50;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 5;

            // The inverse factors weight the incoming color by one minus its alpha and the
            // existing pixel by one minus the destination alpha.
            settings.SourceBlend = Blend.InverseSourceAlpha;
            settings.DestinationBlend = Blend.InverseDestinationAlpha;
        }
        static Random random = new Random();

        public static Random Random
        {
            get { return random; }
        }

        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
