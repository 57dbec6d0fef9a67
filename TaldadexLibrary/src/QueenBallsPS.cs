/*
 * Configures a pale, short-lived effect from the purpleSpot texture, with up to 30000 particles,
 * the highest MaxParticles among these classes, and a fixed 0.25 second Duration. Colors stay near
 * white, between AliceBlue and AntiqueWhite.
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
    public class QueenBallsPS : ParticleSystem {
        public QueenBallsPS(Game game, ContentManager content) : base(game, content) { }

        protected override void InitializeSettings(ParticleSettings settings) {
            settings.TextureName = @"Textures\Particle Effects\purpleSpot";
            // 30000 is the largest capacity set by any of these particle classes.
            settings.MaxParticles = 30000;
            settings.Duration = TimeSpan.FromSeconds(0.25);
            // Velocity spans -100 to 100 on both axes.
            settings.MinHorizontalVelocity = -100;
            settings.MaxHorizontalVelocity = 100;
            settings.MinVerticalVelocity = -100;
            settings.MaxVerticalVelocity = 100;
            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 0;
            settings.MinColor = Color.AliceBlue;
            settings.MaxColor = Color.AntiqueWhite;
            // StartRotation is 0 and both rotate speeds are 0, so no rotation is configured.
            settings.StartRotation = 0f;
            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0;
            // Start sizes of 80 to 125 drop to end sizes of 0 to 25.
            settings.MinStartSize = 80;
            settings.MaxStartSize = 125;
            settings.MinEndSize = 0f;
            settings.MaxEndSize = 25f;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.DestinationAlpha;
        }
    }
}
