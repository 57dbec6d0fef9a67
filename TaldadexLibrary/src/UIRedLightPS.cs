/*
 * Configures a small red glow system with room for only 100 particles, with every setting fixed.
 * Particles live 0.4 seconds and grow from 0–10 to 250–450, running from pure red to a lighter
 * red.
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
    public class UIRedLightPS : ParticleSystem
    {

        public UIRedLightPS(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Textures\\Particle Effects\\BulletHitRed";

            settings.MaxParticles = 100;

            settings.Duration = TimeSpan.FromSeconds(0.4f);


            settings.MinHorizontalVelocity = -125;
            settings.MaxHorizontalVelocity = 125;

            settings.MinVerticalVelocity = -125;
            settings.MaxVerticalVelocity = 125;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0f;

            settings.MinColor = Color.Red;
            // Green and blue at 100 lighten the red toward pink at this end of the colour range.
            settings.MaxColor = new Color(255, 100, 100);

            settings.MinRotateSpeed = -4;
            settings.MaxRotateSpeed = 4;

            // Start sizes below end sizes make each particle expand over its 0.4-second life
            // rather than shrink.
            settings.MinStartSize = 0;
            settings.MaxStartSize = 10;
            settings.MinEndSize = 250;
            settings.MaxEndSize = 450;

            // Use particle blend.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }

    }
}
