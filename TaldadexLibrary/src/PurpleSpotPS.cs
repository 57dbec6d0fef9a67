/*
 * Configures a fast, short purple spray in which every setting is fixed. Particles live 0.25
 * seconds, spread at up to ±750, do not spin, and shrink from 50–100 to 0–10.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldadexLibrary
{
    public class PurpleSpotPS : ParticleSystem
    {

        public PurpleSpotPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\purpleSpot";

            settings.MaxParticles = 1000;

            settings.Duration = TimeSpan.FromSeconds(0.25);


            // ±750 is the widest velocity range of these systems, so the spray covers ground
            // quickly in its quarter second.
            settings.MinHorizontalVelocity = -750;
            settings.MaxHorizontalVelocity = 750;

            settings.MinVerticalVelocity = -750;
            settings.MaxVerticalVelocity = 750;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0f;

            settings.MinColor = Color.Purple;
            settings.MaxColor = Color.BlueViolet;

            // Both spin limits are 0, so these particles never rotate.
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;

            settings.MinStartSize = 50;
            settings.MaxStartSize = 100;
            settings.MinEndSize = 0;
            settings.MaxEndSize = 10;

            // Use particle blend.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
