/*
 * Sets up a fast-spinning effect from the PunisherBalls texture, with up to 10000 particles, a
 * 0.10 second Duration and colors from Blue to LightBlue. It pairs almost no velocity spread with
 * the widest rotation range among these particle classes.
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
    public class PunisherBalls4PS : ParticleSystem {
        public PunisherBalls4PS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            // Uses an escaped string rather than a verbatim one, but it yields the same
            // backslash-separated path form as the other texture names.
            settings.TextureName = "Textures\\Particle Effects\\PunisherBalls";
            settings.MaxParticles = 10000;
            settings.Duration = TimeSpan.FromSeconds(.10f);
            // Velocity bounds of only ±10 on both axes.
            settings.MinHorizontalVelocity = -10;
            settings.MaxHorizontalVelocity = 10;
            settings.MinVerticalVelocity = -10;
            settings.MaxVerticalVelocity = 10;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            settings.MinColor = Color.Blue;
            settings.MaxColor = Color.LightBlue;
            // StartRotation is set to 0 explicitly, and rotate speed then spans -20 to 20.
            settings.StartRotation = 0;
            settings.MinRotateSpeed = -20;
            settings.MaxRotateSpeed = 20;
            // Start sizes of 250 to 275 taper to end sizes of 100 to 175.
            settings.MinStartSize = 250;
            settings.MaxStartSize = 275;
            settings.MinEndSize = 100;
            settings.MaxEndSize = 175;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
