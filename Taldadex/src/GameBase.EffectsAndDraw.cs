/*
 * Turns game events and live projectiles into particle effects and renders one frame for the
 * GameBase class. DustExplode, Hit and Shield each add a one-off burst of particles at a given
 * point, and Shield also plays a hit sound when sound is on. ParticlesAdd adds particles at the
 * current position of every instance in one projectile group, choosing the emitters by that
 * group's ProjectileTypeID. Draw renders the level, the living active ships, the few projectile
 * types that have models, and then all particles. It finishes by copying the first two scores and
 * ships into the user interface. All of these work through the class's shared particles, audio,
 * camera, device and game-object fields.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TaldadexLibrary;

namespace Taldadex
{
    public partial class GameBase
    {
        /// <summary>
        /// The field is static, so one generator is shared by every GameBase instance rather than
        /// each instance creating its own.
        /// </summary>
        private static Random random = new Random();

        /// <summary>
        /// Adds a burst of dust at pos. Every particle starts at pos with zero velocity and zero
        /// rotation. The scale argument only sizes the brown clouds; the tiny bits are always added
        /// at scale 1.
        /// </summary>
        protected void DustExplode(Vector3 pos, float scale)
        {
            // The fixed count of 20 passes gives 20 tiny bits and 20 brown clouds, 40 particles
            // per call, whatever the scale.
            for (int i = 0; i < 20; i++)
            {
                particles.TinyBitParticles.AddParticle(pos, Vector3.Zero, 1.0f, 0.0f);
                particles.BrownCloudParticles.AddParticle(pos, Vector3.Zero, scale, 0.0f);
            }
        }

        /// <summary>
        /// Adds an impact flash at pos whose colour is chosen by type: 0 red, 1 blue, 2 green, 3
        /// yellow, 4 the uncoloured hit system. Each particle gets scale * scale as its size, so
        /// scale 2 gives 4 and scale 0.5 gives 0.25. Velocity and rotation are always zero.
        /// </summary>
        protected void Hit(Vector3 pos, float scale, int type)
        {
            // num stays a float and each loop runs while i < num, so a fractional value rounds up
            // in effect: num 3.4 lets i run 0, 1, 2, 3, giving four particles, while num 2.0 gives
            // exactly two.
            float num = RandomBetween(2.0f, 5.0f);
            // Any type outside 0 to 4 matches no case, so the call adds nothing and raises no
            // error.
            switch (type)
            {
                case 0:
                    for (int i = 0; i < num; i++)
                    {
                        particles.BulletHitRedParticles.AddParticle(pos, Vector3.Zero, scale * scale, 0.0f);
                    }
                    break;
                case 1:
                    for (int i = 0; i < num; i++)
                    {
                        particles.BulletHitBlueParticles.AddParticle(pos, Vector3.Zero, scale * scale, 0.0f);
                    }
                    break;
                case 2:
                    for (int i = 0; i < num; i++)
                    {
                        particles.BulletHitGreenParticles.AddParticle(pos, Vector3.Zero, scale * scale, 0.0f);
                    }
                    break;
                case 3:
                    for (int i = 0; i < num; i++)
                    {
                        particles.BulletHitYellowParticles.AddParticle(pos, Vector3.Zero, scale * scale, 0.0f);
                    }
                    break;
                case 4:
                     for (int i = 0; i < num; i++)
				    {
					    particles.BulletHitParticles.AddParticle(pos, Vector3.Zero, scale * scale, 0.0f);
				    }
                     break;
            }
        }

		/// <summary>
		/// Adds a shield-hit effect at pos, turned to face origin. Only the X and Y parts of the
		/// two points are used; Z is ignored. The hit sound plays before the particles are added
		/// and only when sound is switched on. The 10 particles all share the same position, zero
		/// velocity and rotation.
		/// </summary>
		protected void Shield(Vector3 pos, Vector3 origin, float scale)
		{
			// The direction runs from pos toward origin, so swapping the two arguments turns the
			// effect by half a turn.
			float shipX = (origin.X - pos.X);
			float shipY = (origin.Y - pos.Y);
			// Atan2 takes X first and Y second, so the angle is measured from the +Y axis toward
			// +X. For origin straight up in +Y, shipX is 0 and the angle is 0. For origin straight
			// along +X, shipY is 0 and the angle is 90 degrees.
			float angle = (float)(Math.Atan2(shipX, shipY) * 180 / Math.PI); //Converts radians to degrees
            // With sound off, the particles are still added; only the sound is skipped.
            if (audio.SoundToggle)
            {
                audio.PlayerHit.Play();
            }
			for (int i = 0; i < 10; i++)
			{
				// The degrees from Atan2 are turned back into radians here, so the particle
				// rotation is simply the radian angle. The 90-degree case above becomes about
				// 1.5708 radians.
				particles.PlayerHitParticles.AddParticle(pos, Vector3.Zero, scale, MathHelper.ToRadians(angle));
			}
	
		}

        /// <summary>
        /// The bone's world transform is split into scale, rotation and translation, and only the
        /// translation is returned. The result is the bone's world position with its rotation and
        /// scale dropped. boneID must be a valid index into that player's world transforms, and player
        /// a valid index into playerShip.
        /// </summary>
        protected Vector3 GetBonePosition(int boneID, int player)
        {
            // Decompose reports all three parts through out parameters, so scale and rotation need
            // locals even though only the translation is returned.
            Vector3 scale;
            Vector3 translation;
            Quaternion rotation;

            playerShip[player].ClipPlayer.WorldTransforms[boneID].Decompose(out scale, out rotation, out translation);

            return translation;
        }

        /// <summary>
        /// For one projectile group, adds particles at the current position of every instance in
        /// p.Instance, with the emitters chosen by p.ProjectileTypeID. The number of particles
        /// grows with the number of live instances. Calling it again as projectiles move lays down
        /// a fresh set at each new position, building a trail. Cases that pass the bullet's
        /// velocity give particles that keep moving with it; cases that pass Vector3.Zero leave
        /// particles where they were dropped.
        /// </summary>
        protected void ParticlesAdd(Projectiles p, GameTime gameTime)
        {
            // Type IDs with no case here, including any above 62 or below 0, add no particles.
            switch (p.ProjectileTypeID)
            {
                case 0:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // The first particle carries a tenth of the bullet's velocity, so it
                        // drifts slowly after the bullet. A velocity of (100, 0, 0) becomes (10,
                        // 0, 0). The next two particles stay still, giving a core and a ring at
                        // the same point.
                        particles.PlayerBulletRedParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity * 0.1f, 1f, 0.0f);
                        particles.PlayerBulletRedParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                        particles.PlayerBulletRedRingParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                    }
                    break;

                case 1:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // The smoke is placed 12 units above the bullet on the Y axis, not at its
                        // centre. Cases 3 and 19 use the same offset.
                        particles.SmokeTrailParticles.AddParticle(bullet.iData.Position + new Vector3(0, 12, 0), Vector3.Zero, 1f, 0.0f);
                    }
                    break;

                case 2:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // The rotation treats RotationVelocity.Z as degrees and flips its sign
                        // before converting. A Z of 90 gives -π/2 radians. Cases 5, 8, 16, 27 and
                        // 34 use the same rule.
                        particles.ShockerBulletParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1.0f, MathHelper.ToRadians(-bullet.iData.RotationVelocity.Z));
                        particles.TorpedoTrailParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                    }
                    break;

                case 3:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // Cases 3 and 19 add the same smoke and engine particles, so the two types
                        // look alike here.
                        particles.SmokeTrailParticles.AddParticle(bullet.iData.Position + new Vector3(0, 12, 0), Vector3.Zero, 1f, 0.0f);
                        particles.JetEngineParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                    }
                    break;

                case 4:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // Cases 4 and 18 emit exactly the same chaingun particle.
                        particles.ChaingunParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 5:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.BeamParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1.0f, MathHelper.ToRadians(-bullet.iData.RotationVelocity.Z));
                    }
                    break;

                case 6:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.PunisherBallsParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                        particles.PunisherBallsTrailsParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 7:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.PhotonTorpedoParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                        particles.TorpedoTrailParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 8:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.PurpleBeamParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1.0f, MathHelper.ToRadians(-bullet.iData.RotationVelocity.Z));
                    }
                    break;

                case 9:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.PurpleSpot2Particles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 10:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // Unlike cases 1, 3 and 19, this smoke is placed at the bullet's own
                        // position, with no 12-unit lift.
                        particles.FlakBulletParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                        particles.SmokeTrailParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                    }
                    break;

                case 11:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.FlakSmallParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 12:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.BlueSpotParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 13:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.GreenSpotParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 14:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.RedSpotParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 15:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.RedBallsParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 16:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.LaserBeamParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, MathHelper.ToRadians(-bullet.iData.RotationVelocity.Z));
                        // The white spot is placed ahead of the beam by 5% of its velocity, with
                        // no velocity of its own. A velocity of (0, 200, 0) puts it 10 units
                        // further along Y.
                        particles.WhiteSpotParticles.AddParticle(bullet.iData.Position + bullet.iData.Velocity * 0.05f, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 17:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.DefenseBeamParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 18:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.ChaingunParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 19:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.SmokeTrailParticles.AddParticle(bullet.iData.Position + new Vector3(0, 12, 0), Vector3.Zero, 1f, 0.0f);
                        particles.JetEngineParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1.0f, 0f);
                    }
                    break;

                case 20:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.WhiteSpotParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;
                case 21:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // The particle size comes from each bullet's own Scale, so instances in
                        // one group can differ in size. Case 52 is the same, while case 25 uses
                        // the same system at a fixed size of 1 with the bullet's velocity.
                        particles.EnergyBallParticles.AddParticle(bullet.iData.Position, Vector3.Zero, bullet.iData.Scale, 0.0f);
                    }
                    break;

                case 22:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.EnergyBoltParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 23:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.OrangeMissileParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 24:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.FlameThrowerParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 25:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.EnergyBallParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1.0f, 0.0f);
                    }
                    break;

                case 26:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.WhiteSpot2Particles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 27:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.CannonBeamParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1.0f, MathHelper.ToRadians(-bullet.iData.RotationVelocity.Z));
                    }
                    break;

                case 28:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.ExplosionNovaParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1.0f, 0.0f);
                    }
                    break;

                case 29:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // Both particles are added at size 3, three times the size used by most
                        // other cases.
                        particles.Explosion2Particles.AddParticle(bullet.iData.Position, Vector3.Zero, 3f, 0.0f);
                        particles.SmokeParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 3f, 0.0f);
                    }
                    break;

                case 30:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // A fresh number is drawn for each instance. Below 1 adds green smoke;
                        // strictly between 1 and 2 adds yellow fog. A value of exactly 1, or of 2
                        // and above, adds nothing: 2.5 skips the instance for this call.
                        float num = RandomBetween(0.0f, 3.0f);
                        if (num < 1)
                        {
                            particles.GreenSmoke2Particles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                        }
                        if (num > 1 && num < 2)
                        {
                            particles.YellowFogParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                        }
                    }
                    break;


                case 31:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.RedPixelParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 32:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.RedPixel2Particles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 33:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.AlienBloodParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                        particles.RedPixel2Particles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 34:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.PlayerHitParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, MathHelper.ToRadians(-bullet.iData.RotationVelocity.Z));
                    }
                    break;

                case 35:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // Cases 35 to 41 are one droplet emitter per colour (red, blue, green,
                        // yellow, purple, orange, white), each moving with the bullet's velocity.
                        particles.UIRedDropletsParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 36:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.UIBlueDropletsParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 37:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.UIGreenDropletsParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 38:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.UIYellowDropletsParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 39:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.UIPurpleDropletsParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 40:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.UIOrangeDropletsParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 41:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.UIWhiteDropletsParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;


                case 42:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // Cases 42, 43 and 44 follow case 0's three-particle pattern, with a
                        // tenth-velocity particle, a still particle and a ring, in blue, green and
                        // yellow.
                        particles.PlayerBulletBlueParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity * 0.1f, 1f, 0.0f);
                        particles.PlayerBulletBlueParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                        particles.PlayerBulletBlueRingParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                    }
                    break;

                case 43:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.PlayerBulletGreenParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity * 0.1f, 1f, 0.0f);
                        particles.PlayerBulletGreenParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                        particles.PlayerBulletGreenRingParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                    }
                    break;

                case 44:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.PlayerBulletYellowParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity * 0.1f, 1f, 0.0f);
                        particles.PlayerBulletYellowParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                        particles.PlayerBulletYellowRingParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                    }
                    break;

                case 45:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // Same emitter and arguments as case 14.
                        particles.RedSpotParticles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 46:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.GreenMissileParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                        particles.GreenSpotParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 47:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // Same emitter and arguments as case 26.
                        particles.WhiteSpot2Particles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 48:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // Same emitter and arguments as case 9.
                        particles.PurpleSpot2Particles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 49:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.PentaBlastParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                        particles.PentaBitParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 50:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.TorpedoTrailParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1.0f, 0.0f);
                    }
                    break;

                case 51:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.QueenBallsParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 52:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.EnergyBallParticles.AddParticle(bullet.iData.Position, Vector3.Zero, bullet.iData.Scale, 0.0f);
                    }
                    break;

                case 53:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.EnergyBallSmallParticles.AddParticle(bullet.iData.Position, Vector3.Zero, bullet.iData.Scale, 0.0f);
                    }
                    break;

                case 54:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.PunisherBalls3Particles.AddParticle(bullet.iData.Position, Vector3.Zero, bullet.iData.Scale, 0.0f);
                    }
                    break;

                case 55:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.ExplosionParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                        particles.SmokeParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                        particles.ExplosionBitsParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                    }
                    break;

                case 56:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.YellowSpot2Particles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                    }
                    break;

                case 57:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.PunisherBalls4Particles.AddParticle(bullet.iData.Position, bullet.iData.Velocity, 1f, 0f);
                        particles.PunisherBallsTrailsParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 58:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.FlowerPowerParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0f);
                    }
                    break;

                case 59:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.AuroraPurpleBigParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                    }
                    break;

                case 60:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.AuroraPurpleSmallParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1f, 0.0f);
                    }
                    break;

                case 61:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        // The integer literal 1 converts to the float scale 1.0, so this matches
                        // the 1f used elsewhere.
                        particles.AuroraBombParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1, 0f);
                        particles.AuroraBombBitsParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1, 0f);
                    }
                    break;

                case 62:
                    foreach (ProjectileInstance bullet in p.Instance)
                    {
                        particles.AuroraBombBitsParticles.AddParticle(bullet.iData.Position, Vector3.Zero, 1, 0f);
                    }
                    break;
            }

        }

        /// <summary>
        /// Renders one frame in a fixed order: reset device state, clear, level, ships, modelled
        /// projectiles, then particles, and finally hand scores and ships to the user interface.
        /// Later passes draw over earlier ones.
        /// </summary>
        public void Draw(GameTime gameTime, GraphicsDevice graphicsDevice)
        {
            // The passed device is stored in the shared device field before any state is set, so
            // the rest of the class uses the device for this frame.
            device = graphicsDevice;
            // The frame starts with depth testing on, opaque blending and a wrapping linear
            // sampler in slot 0, so solid geometry sorts by depth.
            device.DepthStencilState = DepthStencilState.Default;
            device.BlendState = BlendState.Opaque;
            device.SamplerStates[0] = SamplerState.LinearWrap;

			// Clearing to black wipes the previous frame's colour and depth before anything is
			// drawn.
			device.Clear(Color.Black);

            // lights and modelInstance are passed by ref, so the level draw can replace or change
            // them, and the ship draws below use whatever lights it leaves behind.
            myLevel.Draw(camera.viewMatrix, camera.projectionMatrix, ref lights, spriteBatch, device, ref modelInstance);

            foreach (PlayerShip p in playerShip)
            {
                // A ship must be both alive and active to be drawn; one that is dead, or not
                // active, is skipped.
                if (!p.Dead && p.Active)
                {
                    p.Draw(camera.viewMatrix, camera.projectionMatrix, ref lights);
                }
            }

           
            foreach (Projectiles p in projectiles)
            {
                // Only projectile types 1, 3, 19, 50 and 59 are drawn as models. Every other type
                // is visible only through the particles ParticlesAdd emits for it, and these five
                // also get particles there.
                if (p.ProjectileTypeID == 1 || p.ProjectileTypeID == 3 || p.ProjectileTypeID == 19 || p.ProjectileTypeID == 50 || p.ProjectileTypeID == 59 )
                {
                    p.Draw(camera.viewMatrix, camera.projectionMatrix);
                }
            }

            // These lines put back the same depth, blend and wrap settings set at the
            // top of Draw. The level, ship and projectile draws between may have changed them.
            // Particles are drawn last so they sit over everything else; moving them earlier would
            // let later opaque geometry cover them.
            device.DepthStencilState = DepthStencilState.Default;
            device.BlendState = BlendState.Opaque;
            device.SamplerStates[0] = SamplerState.LinearWrap;
            particles.Draw(camera.viewMatrix, camera.projectionMatrix);


            // Indexes 0 and 1 are read directly, so score and playerShip must each hold at least
            // two entries, or this indexing throws. The user interface always gets both ships,
            // whether dead or inactive.
            userInterface.Score1 = score[0];
            userInterface.Score2 = score[1];
            userInterface.playerShip = playerShip[0];
            userInterface.playerShip2 = playerShip[1];

            // Counts Draw calls: it grows by one per rendered frame, not per update.
            frameCounter++;
           
        }
    }
}
