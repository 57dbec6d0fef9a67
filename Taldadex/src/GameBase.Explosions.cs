/*
 * Spawns one-shot explosion and death effects at a world position. The effect is chosen by a
 * numeric type. Each case feeds the game's shared stores, which are read or filled in place and
 * not cleared: particle systems, projectile pools indexed by number, the light list and the
 * screen-warp component. It also reads the camera and viewport to place a warp bubble on screen,
 * and plays a sound when sound is enabled. Most cases end with the same debris loop. That loop
 * walks a range of the Types enum, uses each value as a projectile-pool index, and rolls a piece
 * count scaled by the weakness vector, by distort or by a fixed range.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TaldadexLibrary;
#endregion

namespace Taldadex
{
    public partial class GameBase
    {
        /// <summary>
        /// Nothing is returned; every effect is added to shared collections that outlive the call.
        /// pos is the origin of every particle, projectile, light and warp bubble. scale sizes the
        /// fire and smoke particles only in cases 0, 4, 5, 6 and 7; the other cases pass 1. distort
        /// sets the warp strength where a warp is added and raises the FlameHeal debris count.
        /// weakness components W, X, Y and Z weight Stone, Metal, Wood and Glass debris in that
        /// order.
        /// </summary>
        protected void Explode(float type, Vector3 pos, float scale, float distort, Vector4 weakness)
        {
            // The cast truncates toward zero, so 1.9 selects case 1 and -0.5 selects case 0. The
            // switch has no default, so any value outside 0 to 11 after the cast adds nothing and
            // plays nothing.
            switch ((int)type)
            {
                case 0: // Light explosions for small things
                    {
                        // The count stays a float and the loop compares the int index against it,
                        // so a fractional roll rounds up. For example, 22.3 runs the loop for i =
                        // 0 through 22, which is 23 passes.
                        float numParticles = RandomBetween(20f, 25f);

                        for (int i = 0; i < numParticles; i++)
                        {
                            // Fire and smoke take the caller's scale, while the bit particle below
                            // is always size 1, so a large scale enlarges the fireball but not the
                            // flying bits. Each pass adds one particle to each of the three
                            // systems, all at pos with zero velocity.
                            particles.ExplosionParticles.AddParticle(pos, Vector3.Zero, scale, 0);
                            particles.SmokeParticles.AddParticle(pos, Vector3.Zero, scale, 0);
                            particles.BitParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                        }

                        // Three projectiles from pool 1, each with three fresh rolls, one per
                        // axis, in plus or minus 1500. Unlike the debris further down, these can
                        // move along Z as well as X and Y. The second vector (2, 0, 0) and the
                        // trailing arguments are the same for all three.
                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        // Added once, after the loop, so every explosion of this kind gets exactly
                        // one ExplosionBits particle however many fire particles were rolled.
                        particles.ExplosionBitsParticles.AddParticle(pos, Vector3.Zero, 1, 0);

                        // The light starts at pos. The third argument is 0.5 here and in the other
                        // small cases, against 1.5 in the heavy cases 1, 8, 9 and 11.
                        lights.Add(new Lights(pos, 10, 0.5f, LightType.Disperse));

                        // Viewport.Project uses the camera's current projection and view matrices,
                        // so the warp lands where pos appears this frame. The world matrix is
                        // Identity because pos is already in world coordinates.
                        Vector3 screenPos = device.Viewport.Project(pos, camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                        // Dividing the pixel position by the viewport size gives a 0-to-1 screen
                        // fraction. For example, with a 1280 by 720 viewport, a point projected to
                        // (960, 180) becomes (0.75, 0.25). Points off screen give values below 0
                        // or above 1, and the depth in screenPos.Z is dropped.
                        Vector2 screenPos2 = new Vector2(screenPos.X / device.Viewport.Width, screenPos.Y / device.Viewport.Height);
                        // The bubble strength is the caller's distort, so a distort of 0 still
                        // adds a bubble, only at zero strength.
                        warpComponent.AddWarpBubble(screenPos2, distort);

                        // When SoundToggle is off, only the sound is skipped; every visual and
                        // debris step before and after still runs.
                        if (audio.SoundToggle)
                        {
                            audio.Explosion.Play();
                        }

                        // The loop variable is both a Types value and an index into projectiles,
                        // so each material's debris goes to the pool with the same number as its
                        // enum value. The range is inclusive at both ends. Any enum value inside
                        // it that has no case below keeps numBits at 0 and spawns nothing.
                        for (int i = (int)Types.Stone; i <= (int)Types.Hatchling; i++)
                        {
                            // Reset on every pass, so a material with no matching case cannot
                            // inherit the previous material's count.
                            int numBits = 0;
                            switch (i)
                            {
                                case (int)Types.Stone:
                                    // The lower bound of -8 makes "no debris" a common result, and
                                    // the cast truncates toward zero. For example, with weakness.W
                                    // = 1.5 the upper bound is 6: a roll of 4.6 gives 4 Stone
                                    // pieces, and a roll of -3.2 or 0.7 gives none. A W of 0 puts
                                    // the upper bound at 0, so a roll inside its bounds yields no
                                    // Stone debris.
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.W);
                                    break;
                                case (int)Types.Metal:
                                    // Metal reads weakness.X, Wood reads Y and Glass reads Z,
                                    // while Stone reads W. A caller building the vector must
                                    // follow this order, not the X, Y, Z, W order of the fields.
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.X);
                                    break;
                                case (int)Types.Wood:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.Y);
                                    break;
                                case (int)Types.Glass:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.Z);
                                    break;
                                case (int)Types.FlameHeal:
                                    // FlameHeal pieces scale with distort instead of a weakness
                                    // component. A distort of 0.5 gives an upper bound of 10, so a
                                    // roll of 7.8 yields 7 pieces.
                                    numBits = (int)RandomBetween(-8, 20.0f * distort);
                                    break;
                                case (int)Types.Tree:
                                    // Tree and Hatchling ignore both weakness and distort. Here a
                                    // Tree roll must reach at least 1 to produce a piece; for
                                    // example, 3.9 gives 3.
                                    numBits = (int)RandomBetween(-4, 4);
                                    break;
                                case (int)Types.Hatchling:
                                    numBits = (int)RandomBetween(-8, 8);
                                    break;
                            }

                            // Only a count of 1 or more reaches the spawn loop. Zero and negative
                            // rolls, the common outcome with a -8 lower bound, leave this
                            // material's pool untouched.
                            if (numBits > 0)
                            {
                                for (int bits = 0; bits < numBits; bits++)
                                {
                                    // Each piece gets its own X and Y velocity in plus or minus
                                    // 500 and a second vector in plus or minus 100, both with Z
                                    // fixed at 0. Debris therefore stays in the XY plane, unlike
                                    // the 3D pool-1 pieces above.
                                    projectiles[i].AddProjectile(pos, new Vector3(RandomBetween(-500, 500), RandomBetween(-500, 500), 0), new Vector3(RandomBetween(-100, 100), RandomBetween(-100, 100), 0), true, 3f, Vector3.Zero);
                                }
                            }
                        }
                    }
                    // Each case ends with break; C# does not let control fall from one case into
                    // the next.
                    break;
                // Heavy blast: a pulse particle, fire without the caller's scale, three rings of
                // pool-28 projectiles, four pool-29 projectiles at random angles, a brighter
                // light, a warp, LargeExplosion and a larger debris table than case 0.
                case 1:
                    {
                        // A single pulse particle. Its last argument is a random value in plus or
                        // minus 180, so repeated blasts do not look the same.
                        particles.PulseParticles.AddParticle(pos, Vector3.Zero, 1, RandomBetween(-180.0f, 180.0f));

                        float numParticles = RandomBetween(20f, 25f);

                        for (int i = 0; i < numParticles; i++)
                        {
                            // Size is fixed at 1 for all three systems, so the scale argument has
                            // no effect in this case.
                            particles.Explosion2Particles.AddParticle(pos, Vector3.Zero, 1, 0);
                            particles.SmokeParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                            particles.BitParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                            // d is not normalized, so speed varies with the roll. For example, (1,
                            // 1, 0) times 1500 has a length of about 2121, while (0.1, 0, 0) gives
                            // 150. One pool-1 projectile is added per pass, so their number
                            // follows the same 20-to-25 roll as the particles.
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            projectiles[1].AddProjectile(pos, d * 1500f, new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        }

                        // Each of the three loops adds 12 pool-28 projectiles, 36 in all, at fixed
                        // speeds of 2500, 1500 and 500. This forms three expanding rings at
                        // different radii.
                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            // Normalize sets the length to 1 while keeping the random direction.
                            // The multiplier that follows is then the exact speed: every
                            // projectile in this loop moves at 2500.
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 2500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        // Same pattern as the ring above but at speed 1500.
                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 1500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        // Innermost ring, at speed 500.
                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        // Yaw and pitch are 0, so this is a rotation about Z alone, and matrix.Up
                        // is a unit vector in the XY plane. A roll of 0 gives (0, 1, 0) and a
                        // quarter turn points it along the X axis. Every pool-29 projectile below
                        // therefore leaves at exactly speed 1000, each in a freshly rolled
                        // direction.
                        Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        // The fifth argument is rolled between 0.1 and 1 for each of the four
                        // pool-29 projectiles, so they differ from one another; the pool-28 rings
                        // use a fixed 1.0.
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);

                        // 1.5 against 0.5 in the small cases.
                        lights.Add(new Lights(pos, 10, 1.5f, LightType.Disperse));

                        // Same screen mapping as in case 0: project with the current camera, then
                        // divide by the viewport size to get a 0-to-1 fraction.
                        Vector3 screenPos = device.Viewport.Project(pos, camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                        Vector2 screenPos2 = new Vector2(screenPos.X / device.Viewport.Width, screenPos.Y / device.Viewport.Height);
                        warpComponent.AddWarpBubble(screenPos2, distort);

                        if (audio.SoundToggle)
                        {
                            // Heavy cases 1, 8, 9 and 11 play LargeExplosion, while case 0 plays
                            // Explosion.
                            audio.LargeExplosion.Play();
                        }

                        // Same loop as case 0, but the weakness factor is 16 instead of 4. A
                        // weakness of 1 gives an upper bound of 16, so a roll of 12.5 yields 12
                        // pieces.
                        for (int i = (int)Types.Stone; i <= (int)Types.Hatchling; i++)
                        {
                            int numBits = 0;
                            switch (i)
                            {
                                case (int)Types.Stone:
                                    numBits = (int)RandomBetween(-8, 16.0f * weakness.W);
                                    break;
                                case (int)Types.Metal:
                                    numBits = (int)RandomBetween(-8, 16.0f * weakness.X);
                                    break;
                                case (int)Types.Wood:
                                    numBits = (int)RandomBetween(-8, 16.0f * weakness.Y);
                                    break;
                                case (int)Types.Glass:
                                    numBits = (int)RandomBetween(-8, 16.0f * weakness.Z);
                                    break;
                                case (int)Types.FlameHeal:
                                    // With a factor of 80, a distort of 0.25 already allows up to
                                    // 20: a roll of 19.9 gives 19 FlameHeal pieces.
                                    numBits = (int)RandomBetween(-8, 80.0f * distort);
                                    break;
                                case (int)Types.Tree:
                                    // The range -2 to 8 makes Tree pieces far more likely than in
                                    // case 0: any roll of 1 or more yields at least one.
                                    numBits = (int)RandomBetween(-2, 8);
                                    break;
                                case (int)Types.Hatchling:
                                    // Up to 32 Hatchling pieces, against an upper bound of 8 in
                                    // case 0.
                                    numBits = (int)RandomBetween(-8, 32);
                                    break;
                            }

                            if (numBits > 0)
                            {
                                for (int bits = 0; bits < numBits; bits++)
                                {
                                    projectiles[i].AddProjectile(pos, new Vector3(RandomBetween(-500, 500), RandomBetween(-500, 500), 0), new Vector3(RandomBetween(-100, 100), RandomBetween(-100, 100), 0), true, 3f, Vector3.Zero);
                                }
                            }
                        }
                    }
                    break;
                // Splatter burst: three splat particles and 64 pool-31 projectiles at random
                // angles, AlienLDeath when sound is on, and the debris table. No light, no warp
                // bubble, and no use of scale.
                case 2:
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            // Three overlapping splats. The last argument is rolled in plus or
                            // minus 2 for each one.
                            particles.AlienBloodSplatParticles.AddParticle(pos, Vector3.Zero, 1, RandomBetween(-2.0f, 2.0f));
                        }

                        for (int i = 0; i < 64; i++)
                        {
                            // The angle is in degrees and is used twice: once, converted to
                            // radians, to aim the projectile, and once unconverted as the Z of its
                            // second vector. Each piece therefore carries the same angle it was
                            // launched at.
                            float angle = RandomBetween(-180, 180);
                            Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(angle));
                            // Speed is rolled per piece between 200 and 1000. Because matrix.Up
                            // has length 1, a roll of 600 moves exactly 600 units along that
                            // angle.
                            projectiles[31].AddProjectile(pos, matrix.Up * RandomBetween(200, 1000.0f), new Vector3(0, 0, angle), true, 1.0f, Vector3.Zero);
                        }

                        if (audio.SoundToggle)
                        {
                            // AlienLDeath is the only sound in this case; no LargeExplosion or
                            // Explosion follows.
                            audio.AlienLDeath.Play();
                        }

                        // Weights match case 0 (factor 4 for weakness, 20 for distort) except
                        // Tree.
                        for (int i = (int)Types.Stone; i <= (int)Types.Hatchling; i++)
                        {
                            int numBits = 0;
                            switch (i)
                            {
                                case (int)Types.Stone:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.W);
                                    break;
                                case (int)Types.Metal:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.X);
                                    break;
                                case (int)Types.Wood:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.Y);
                                    break;
                                case (int)Types.Glass:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.Z);
                                    break;
                                case (int)Types.FlameHeal:
                                    numBits = (int)RandomBetween(-8, 20.0f * distort);
                                    break;
                                case (int)Types.Tree:
                                    // The Tree range -8 to 2 means only rolls of 1 or more give a
                                    // piece; a roll of 1.5 gives one.
                                    numBits = (int)RandomBetween(-8, 2);
                                    break;
                                case (int)Types.Hatchling:
                                    numBits = (int)RandomBetween(-8, 8);
                                    break;
                            }

                            if (numBits > 0)
                            {
                                for (int bits = 0; bits < numBits; bits++)
                                {
                                    projectiles[i].AddProjectile(pos, new Vector3(RandomBetween(-500, 500), RandomBetween(-500, 500), 0), new Vector3(RandomBetween(-100, 100), RandomBetween(-100, 100), 0), true, 3f, Vector3.Zero);
                                }
                            }
                        }
                    }
                    break;
                // Quiet variant of case 2: no sound, no light and no warp. It uses the slow
                // pool-32 burst and a halved debris table.
                case 3:
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            particles.AlienBloodSplatParticles.AddParticle(pos, Vector3.Zero, 1, RandomBetween(-2.0f, 2.0f));
                        }

                        for (int i = 0; i < 64; i++)
                        {
                            float angle = RandomBetween(-180, 180);
                            Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(angle));
                            // Pool 32 instead of 31. Speed is rolled between 20 and 100, a tenth
                            // of case 2's range, and the fifth argument is 0.1 instead of 1.0, so
                            // the pieces stay close to pos.
                            projectiles[32].AddProjectile(pos, matrix.Up * RandomBetween(20, 100.0f), new Vector3(0, 0, angle), true, 0.1f, Vector3.Zero);
                        }

                        // Factor 2 for weakness and 10 for distort: a weakness of 1 caps the roll
                        // at 2, so a roll of 1.9 gives one piece and anything below 1 gives none.
                        for (int i = (int)Types.Stone; i <= (int)Types.Hatchling; i++)
                        {
                            int numBits = 0;
                            switch (i)
                            {
                                case (int)Types.Stone:
                                    numBits = (int)RandomBetween(-8, 2.0f * weakness.W);
                                    break;
                                case (int)Types.Metal:
                                    numBits = (int)RandomBetween(-8, 2.0f * weakness.X);
                                    break;
                                case (int)Types.Wood:
                                    numBits = (int)RandomBetween(-8, 2.0f * weakness.Y);
                                    break;
                                case (int)Types.Glass:
                                    numBits = (int)RandomBetween(-8, 2.0f * weakness.Z);
                                    break;
                                case (int)Types.FlameHeal:
                                    numBits = (int)RandomBetween(-8, 10.0f * distort);
                                    break;
                                case (int)Types.Tree:
                                    // The Tree range -16 to 2 makes Tree pieces rarer here than in
                                    // any other case.
                                    numBits = (int)RandomBetween(-16, 2);
                                    break;
                                case (int)Types.Hatchling:
                                    numBits = (int)RandomBetween(-8, 4);
                                    break;
                            }

                            if (numBits > 0)
                            {
                                for (int bits = 0; bits < numBits; bits++)
                                {
                                    projectiles[i].AddProjectile(pos, new Vector3(RandomBetween(-500, 500), RandomBetween(-500, 500), 0), new Vector3(RandomBetween(-100, 100), RandomBetween(-100, 100), 0), true, 3f, Vector3.Zero);
                                }
                            }
                        }
                    }
                    break;
                case 4: // no gibs
                    {
                        // The count is a constant 10, so this case has no random fire count, no
                        // bit particles, no pool-1 projectiles and no debris loop.
                        const int numParticles = (int)(6 + 4);
                        for (int i = 0; i < numParticles; i++)
                        {
                            // Scaled by the caller like case 0, but with only 10 fire and smoke
                            // particles each instead of 20 to 25.
                            particles.ExplosionParticles.AddParticle(pos, Vector3.Zero, scale, 0);
                            particles.SmokeParticles.AddParticle(pos, Vector3.Zero, scale, 0);
                        }

                        // Same small light as case 0.
                        lights.Add(new Lights(pos, 10, 0.5f, LightType.Disperse));

                        Vector3 screenPos = device.Viewport.Project(pos, camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                        Vector2 screenPos2 = new Vector2(screenPos.X / device.Viewport.Width, screenPos.Y / device.Viewport.Height);
                        // The warp strength is fixed at 0.1; distort is not read anywhere in this
                        // case.
                        warpComponent.AddWarpBubble(screenPos2, 0.1f);

                        if (audio.SoundToggle)
                        {
                            // Plays the same Explosion sound as case 0.
                            audio.Explosion.Play();
                        }
                    }
                    break;
                // Steps and numbers match case 0, including the debris weights. Only the sound
                // differs: MechExplosion.
                case 5: 
                    {
                        // Same fractional loop bound as case 0: a roll of 24.5 runs 25 passes.
                        float numParticles = RandomBetween(20f, 25f);

                        for (int i = 0; i < numParticles; i++)
                        {
                            particles.ExplosionParticles.AddParticle(pos, Vector3.Zero, scale, 0);
                            particles.SmokeParticles.AddParticle(pos, Vector3.Zero, scale, 0);
                            particles.BitParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                        }

                        // Three pool-1 projectiles with independent 3D velocities in plus or minus
                        // 1500, as in case 0.
                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        particles.ExplosionBitsParticles.AddParticle(pos, Vector3.Zero, 1, 0);

                        lights.Add(new Lights(pos, 10, 0.5f, LightType.Disperse));

                        Vector3 screenPos = device.Viewport.Project(pos, camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                        Vector2 screenPos2 = new Vector2(screenPos.X / device.Viewport.Width, screenPos.Y / device.Viewport.Height);
                        // The warp strength follows distort, as in case 0.
                        warpComponent.AddWarpBubble(screenPos2, distort);

                        if (audio.SoundToggle)
                        {
                            // The sound is the only output that sets this case apart from case 0.
                            audio.MechExplosion.Play();
                        }

                        // Debris weights equal case 0's: factor 4 for weakness, 20 for distort,
                        // Tree -4 to 4 and Hatchling -8 to 8.
                        for (int i = (int)Types.Stone; i <= (int)Types.Hatchling; i++)
                        {
                            int numBits = 0;
                            switch (i)
                            {
                                case (int)Types.Stone:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.W);
                                    break;
                                case (int)Types.Metal:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.X);
                                    break;
                                case (int)Types.Wood:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.Y);
                                    break;
                                case (int)Types.Glass:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.Z);
                                    break;
                                case (int)Types.FlameHeal:
                                    numBits = (int)RandomBetween(-8, 20.0f * distort);
                                    break;
                                case (int)Types.Tree:
                                    numBits = (int)RandomBetween(-4, 4);
                                    break;
                                case (int)Types.Hatchling:
                                    numBits = (int)RandomBetween(-8, 8);
                                    break;
                            }

                            if (numBits > 0)
                            {
                                for (int bits = 0; bits < numBits; bits++)
                                {
                                    // Debris pieces stay in the XY plane, with the same velocity
                                    // ranges as in every other case.
                                    projectiles[i].AddProjectile(pos, new Vector3(RandomBetween(-500, 500), RandomBetween(-500, 500), 0), new Vector3(RandomBetween(-100, 100), RandomBetween(-100, 100), 0), true, 3f, Vector3.Zero);
                                }
                            }
                        }
                    }
                    break;
                // Steps and numbers match case 0 and case 5; only the sound differs: PulseDeath.
                case 6:
                    {
                        float numParticles = RandomBetween(20f, 25f);

                        for (int i = 0; i < numParticles; i++)
                        {
                            particles.ExplosionParticles.AddParticle(pos, Vector3.Zero, scale, 0);
                            particles.SmokeParticles.AddParticle(pos, Vector3.Zero, scale, 0);
                            particles.BitParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                        }

                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        particles.ExplosionBitsParticles.AddParticle(pos, Vector3.Zero, 1, 0);

                        // Small light, 0.5, the same as cases 0, 4, 5 and 7.
                        lights.Add(new Lights(pos, 10, 0.5f, LightType.Disperse));

                        Vector3 screenPos = device.Viewport.Project(pos, camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                        Vector2 screenPos2 = new Vector2(screenPos.X / device.Viewport.Width, screenPos.Y / device.Viewport.Height);
                        warpComponent.AddWarpBubble(screenPos2, distort);

                        if (audio.SoundToggle)
                        {
                            // PulseDeath is played only here.
                            audio.PulseDeath.Play();
                        }

                        // Debris weights equal case 0's.
                        for (int i = (int)Types.Stone; i <= (int)Types.Hatchling; i++)
                        {
                            int numBits = 0;
                            switch (i)
                            {
                                case (int)Types.Stone:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.W);
                                    break;
                                case (int)Types.Metal:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.X);
                                    break;
                                case (int)Types.Wood:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.Y);
                                    break;
                                case (int)Types.Glass:
                                    numBits = (int)RandomBetween(-8, 4.0f * weakness.Z);
                                    break;
                                case (int)Types.FlameHeal:
                                    numBits = (int)RandomBetween(-8, 20.0f * distort);
                                    break;
                                case (int)Types.Tree:
                                    numBits = (int)RandomBetween(-4, 4);
                                    break;
                                case (int)Types.Hatchling:
                                    numBits = (int)RandomBetween(-8, 8);
                                    break;
                            }

                            if (numBits > 0)
                            {
                                for (int bits = 0; bits < numBits; bits++)
                                {
                                    projectiles[i].AddProjectile(pos, new Vector3(RandomBetween(-500, 500), RandomBetween(-500, 500), 0), new Vector3(RandomBetween(-100, 100), RandomBetween(-100, 100), 0), true, 3f, Vector3.Zero);
                                }
                            }
                        }
                    }
                    break;
                // Visual and sound steps match case 0, including the Explosion sound; only the
                // debris table is lighter.
                case 7:
                    {
                        float numParticles = RandomBetween(20f, 25f);

                        for (int i = 0; i < numParticles; i++)
                        {
                            particles.ExplosionParticles.AddParticle(pos, Vector3.Zero, scale, 0);
                            particles.SmokeParticles.AddParticle(pos, Vector3.Zero, scale, 0);
                            particles.BitParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                        }

                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        projectiles[1].AddProjectile(pos, new Vector3(RandomBetween(-1500, 1500), RandomBetween(-1500, 1500), RandomBetween(-1500, 1500)), new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        particles.ExplosionBitsParticles.AddParticle(pos, Vector3.Zero, 1, 0);

                        lights.Add(new Lights(pos, 10, 0.5f, LightType.Disperse));

                        Vector3 screenPos = device.Viewport.Project(pos, camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                        Vector2 screenPos2 = new Vector2(screenPos.X / device.Viewport.Width, screenPos.Y / device.Viewport.Height);
                        warpComponent.AddWarpBubble(screenPos2, distort);

                        if (audio.SoundToggle)
                        {
                            audio.Explosion.Play();
                        }

                        // Factor 2 for weakness and 10 for distort, Tree -8 to 2 and Hatchling -8
                        // to 4. With all weakness components at 1, each material tops out at 1
                        // piece from a roll between 1 and 2.
                        for (int i = (int)Types.Stone; i <= (int)Types.Hatchling; i++)
                        {
                            int numBits = 0;
                            switch (i)
                            {
                                case (int)Types.Stone:
                                    // Halved from case 0's factor of 4: a weakness.W of 3 gives an
                                    // upper bound of 6, so a roll of 5.2 gives 5 Stone pieces.
                                    numBits = (int)RandomBetween(-8, 2.0f * weakness.W);
                                    break;
                                case (int)Types.Metal:
                                    numBits = (int)RandomBetween(-8, 2.0f * weakness.X);
                                    break;
                                case (int)Types.Wood:
                                    numBits = (int)RandomBetween(-8, 2.0f * weakness.Y);
                                    break;
                                case (int)Types.Glass:
                                    numBits = (int)RandomBetween(-8, 2.0f * weakness.Z);
                                    break;
                                case (int)Types.FlameHeal:
                                    numBits = (int)RandomBetween(-8, 10.0f * distort);
                                    break;
                                case (int)Types.Tree:
                                    numBits = (int)RandomBetween(-8, 2);
                                    break;
                                case (int)Types.Hatchling:
                                    numBits = (int)RandomBetween(-8, 4);
                                    break;
                            }

                            if (numBits > 0)
                            {
                                for (int bits = 0; bits < numBits; bits++)
                                {
                                    projectiles[i].AddProjectile(pos, new Vector3(RandomBetween(-500, 500), RandomBetween(-500, 500), 0), new Vector3(RandomBetween(-100, 100), RandomBetween(-100, 100), 0), true, 3f, Vector3.Zero);
                                }
                            }
                        }
                    }
                    break;
                // Everything from case 1, plus a fan of 20 pool-55 projectiles added after the
                // warp bubble. The debris table equals case 1's.
                case 8:
                    {
                        particles.PulseParticles.AddParticle(pos, Vector3.Zero, 1, RandomBetween(-180.0f, 180.0f));

                        // Same 20-to-25 roll as case 1, with one pool-1 projectile per pass at an
                        // unnormalized speed.
                        float numParticles = RandomBetween(20f, 25f);

                        for (int i = 0; i < numParticles; i++)
                        {
                            particles.Explosion2Particles.AddParticle(pos, Vector3.Zero, 1, 0);
                            particles.SmokeParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                            particles.BitParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            projectiles[1].AddProjectile(pos, d * 1500f, new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        }

                        // Three rings of 12 pool-28 projectiles at 2500, 1500 and 500, as in case
                        // 1.
                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 2500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 1500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        // Four pool-29 projectiles, each with a fresh Z-rotation angle, at speed
                        // 1000 with a fifth argument rolled between 0.1 and 1.
                        Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);

                        // Bright light, 1.5, as in the other heavy cases.
                        lights.Add(new Lights(pos, 10, 1.5f, LightType.Disperse));

                        Vector3 screenPos = device.Viewport.Project(pos, camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                        Vector2 screenPos2 = new Vector2(screenPos.X / device.Viewport.Width, screenPos.Y / device.Viewport.Height);
                        warpComponent.AddWarpBubble(screenPos2, distort);

                        // The extra fan that sets case 8 apart from case 1.
                        for (int i = 0; i < 20; ++i)
                        {
                            // Y is rolled over half the range of X, which biases directions toward
                            // the X axis. With both at their extremes, (1, 0.5, 0) normalizes to
                            // about (0.894, 0.447, 0), 26.6 degrees from horizontal; steeper
                            // directions come only from small X rolls.
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-0.5f, 0.5f), 0);
                            d.Normalize();
                            // After normalizing, speed is exactly the roll between 100 and 400,
                            // and the fifth argument is rolled separately between 0.5 and 5 for
                            // each piece.
                            projectiles[55].AddProjectile(pos, d * RandomBetween(100.0f, 400.0f), Vector3.Zero, true, RandomBetween(0.5f, 5), Vector3.Zero);
                        }

                        if (audio.SoundToggle)
                        {
                            audio.LargeExplosion.Play();
                        }

                        // Same weights as case 1: factor 16 for weakness, 80 for distort, Tree -2
                        // to 8 and Hatchling -8 to 32.
                        for (int i = (int)Types.Stone; i <= (int)Types.Hatchling; i++)
                        {
                            int numBits = 0;
                            switch (i)
                            {
                                case (int)Types.Stone:
                                    numBits = (int)RandomBetween(-8, 16.0f * weakness.W);
                                    break;
                                case (int)Types.Metal:
                                    numBits = (int)RandomBetween(-8, 16.0f * weakness.X);
                                    break;
                                case (int)Types.Wood:
                                    numBits = (int)RandomBetween(-8, 16.0f * weakness.Y);
                                    break;
                                case (int)Types.Glass:
                                    numBits = (int)RandomBetween(-8, 16.0f * weakness.Z);
                                    break;
                                case (int)Types.FlameHeal:
                                    numBits = (int)RandomBetween(-8, 80.0f * distort);
                                    break;
                                case (int)Types.Tree:
                                    numBits = (int)RandomBetween(-2, 8);
                                    break;
                                case (int)Types.Hatchling:
                                    numBits = (int)RandomBetween(-8, 32);
                                    break;
                            }

                            if (numBits > 0)
                            {
                                for (int bits = 0; bits < numBits; bits++)
                                {
                                    projectiles[i].AddProjectile(pos, new Vector3(RandomBetween(-500, 500), RandomBetween(-500, 500), 0), new Vector3(RandomBetween(-100, 100), RandomBetween(-100, 100), 0), true, 3f, Vector3.Zero);
                                }
                            }
                        }
                    }
                    break;
                // Visuals match case 1 exactly, with no pool-55 fan. The debris table is the
                // heaviest in the method.
                case 9:
                    {
                        particles.PulseParticles.AddParticle(pos, Vector3.Zero, 1, RandomBetween(-180.0f, 180.0f));

                        float numParticles = RandomBetween(20f, 25f);

                        // One pool-1 projectile per pass, as in case 1, with speed depending on
                        // the unnormalized roll.
                        for (int i = 0; i < numParticles; i++)
                        {
                            particles.Explosion2Particles.AddParticle(pos, Vector3.Zero, 1, 0);
                            particles.SmokeParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                            particles.BitParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            projectiles[1].AddProjectile(pos, d * 1500f, new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        }

                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 2500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 1500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        // Same four randomly angled pool-29 projectiles as case 1.
                        Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);

                        lights.Add(new Lights(pos, 10, 1.5f, LightType.Disperse));

                        Vector3 screenPos = device.Viewport.Project(pos, camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                        Vector2 screenPos2 = new Vector2(screenPos.X / device.Viewport.Width, screenPos.Y / device.Viewport.Height);
                        // The warp uses distort, the same as case 1.
                        warpComponent.AddWarpBubble(screenPos2, distort);

                        if (audio.SoundToggle)
                        {
                            audio.LargeExplosion.Play();
                        }

                        // Every material's upper bound is 32. Tree and Hatchling ignore weakness.
                        // FlameHeal uses 32 times distort, which for the same distort is lower
                        // than the 80 of cases 1 and 8: a distort of 0.5 caps it at 16 here
                        // against 40 there.
                        for (int i = (int)Types.Stone; i <= (int)Types.Hatchling; i++)
                        {
                            int numBits = 0;
                            switch (i)
                            {
                                case (int)Types.Stone:
                                    // A weakness.W of 1 allows up to 32 Stone pieces; for example,
                                    // a roll of 20.4 gives 20.
                                    numBits = (int)RandomBetween(-8, 32.0f * weakness.W);
                                    break;
                                case (int)Types.Metal:
                                    numBits = (int)RandomBetween(-8, 32.0f * weakness.X);
                                    break;
                                case (int)Types.Wood:
                                    numBits = (int)RandomBetween(-8, 32.0f * weakness.Y);
                                    break;
                                case (int)Types.Glass:
                                    numBits = (int)RandomBetween(-8, 32.0f * weakness.Z);
                                    break;
                                case (int)Types.FlameHeal:
                                    numBits = (int)RandomBetween(-8, 32.0f * distort);
                                    break;
                                case (int)Types.Tree:
                                    // Tree pieces here range over the same -8 to 32 as Hatchling,
                                    // the widest Tree range in the method.
                                    numBits = (int)RandomBetween(-8, 32);
                                    break;
                                case (int)Types.Hatchling:
                                    numBits = (int)RandomBetween(-8, 32);
                                    break;
                            }

                            if (numBits > 0)
                            {
                                for (int bits = 0; bits < numBits; bits++)
                                {
                                    projectiles[i].AddProjectile(pos, new Vector3(RandomBetween(-500, 500), RandomBetween(-500, 500), 0), new Vector3(RandomBetween(-100, 100), RandomBetween(-100, 100), 0), true, 3f, Vector3.Zero);
                                }
                            }
                        }
                    }
                    break;
                // Same splat and slow pool-32 burst as case 3, with no sound, light or warp. The
                // debris uses a uniform factor of 8.
                case 10:
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            particles.AlienBloodSplatParticles.AddParticle(pos, Vector3.Zero, 1, RandomBetween(-2.0f, 2.0f));
                        }

                        for (int i = 0; i < 64; i++)
                        {
                            float angle = RandomBetween(-180, 180);
                            Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(angle));
                            // Speed between 20 and 100 and a fifth argument of 0.1, matching case
                            // 3. The angle in degrees is again stored in the Z of the second
                            // vector.
                            projectiles[32].AddProjectile(pos, matrix.Up * RandomBetween(20, 100.0f), new Vector3(0, 0, angle), true, 0.1f, Vector3.Zero);
                        }

                        // Every bound uses 8: weakness times 8, distort times 8, and fixed 8 for
                        // Tree and Hatchling. A roll of 5.5 gives 5 pieces for any material whose
                        // factor equals 1.
                        for (int i = (int)Types.Stone; i <= (int)Types.Hatchling; i++)
                        {
                            int numBits = 0;
                            switch (i)
                            {
                                case (int)Types.Stone:
                                    numBits = (int)RandomBetween(-8, 8.0f * weakness.W);
                                    break;
                                case (int)Types.Metal:
                                    numBits = (int)RandomBetween(-8, 8.0f * weakness.X);
                                    break;
                                case (int)Types.Wood:
                                    numBits = (int)RandomBetween(-8, 8.0f * weakness.Y);
                                    break;
                                case (int)Types.Glass:
                                    numBits = (int)RandomBetween(-8, 8.0f * weakness.Z);
                                    break;
                                case (int)Types.FlameHeal:
                                    // FlameHeal gets the same factor as the weakness materials
                                    // here; a distort of 1 allows up to 8 pieces.
                                    numBits = (int)RandomBetween(-8, 8.0f * distort);
                                    break;
                                case (int)Types.Tree:
                                    numBits = (int)RandomBetween(-8, 8);
                                    break;
                                case (int)Types.Hatchling:
                                    numBits = (int)RandomBetween(-8, 8);
                                    break;
                            }

                            if (numBits > 0)
                            {
                                for (int bits = 0; bits < numBits; bits++)
                                {
                                    projectiles[i].AddProjectile(pos, new Vector3(RandomBetween(-500, 500), RandomBetween(-500, 500), 0), new Vector3(RandomBetween(-100, 100), RandomBetween(-100, 100), 0), true, 3f, Vector3.Zero);
                                }
                            }
                        }
                    }
                    break;
                // Combines case 8's visuals, including the pool-55 fan, with case 9's debris
                // table: the largest effect in the method.
                case 11:
                    {
                        particles.PulseParticles.AddParticle(pos, Vector3.Zero, 1, RandomBetween(-180.0f, 180.0f));

                        float numParticles = RandomBetween(20f, 25f);

                        // The fire count is rolled between 20 and 25; sizes are fixed at 1, as in
                        // every heavy case.
                        for (int i = 0; i < numParticles; i++)
                        {
                            particles.Explosion2Particles.AddParticle(pos, Vector3.Zero, 1, 0);
                            particles.SmokeParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                            particles.BitParticles.AddParticle(pos, Vector3.Zero, 1, 0);
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            projectiles[1].AddProjectile(pos, d * 1500f, new Vector3(2, 0, 0), true, 3f, Vector3.Zero);
                        }

                        // The three rings of 12 pool-28 projectiles, at speeds 2500, 1500 and 500.
                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 2500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 1500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        for (int i = 0; i < 12; i++)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-1, 1), 0);
                            d.Normalize();
                            projectiles[28].AddProjectile(pos, d * 500, Vector3.Zero, true, 1.0f, Vector3.Zero);
                        }

                        // Four pool-29 projectiles, each aimed by its own random rotation about Z.
                        Matrix matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);
                        matrix = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(RandomBetween(-180, 180)));
                        projectiles[29].AddProjectile(pos, matrix.Up * 1000, Vector3.Zero, true, RandomBetween(0.1f, 1), Vector3.Zero);

                        // Bright 1.5 light.
                        lights.Add(new Lights(pos, 10, 1.5f, LightType.Disperse));

                        Vector3 screenPos = device.Viewport.Project(pos, camera.projectionMatrix, camera.viewMatrix, Matrix.Identity);
                        Vector2 screenPos2 = new Vector2(screenPos.X / device.Viewport.Width, screenPos.Y / device.Viewport.Height);
                        warpComponent.AddWarpBubble(screenPos2, distort);

                        // The same 20-piece fan as case 8, aimed nearer the X axis by the narrower
                        // Y roll.
                        for (int i = 0; i < 20; ++i)
                        {
                            Vector3 d = new Vector3(RandomBetween(-1, 1), RandomBetween(-0.5f, 0.5f), 0);
                            d.Normalize();
                            // The speed is exactly the 100-to-400 roll, because d has been
                            // normalized to length 1.
                            projectiles[55].AddProjectile(pos, d * RandomBetween(100.0f, 400.0f), Vector3.Zero, true, RandomBetween(0.5f, 5), Vector3.Zero);
                        }

                        if (audio.SoundToggle)
                        {
                            // LargeExplosion, played after every visual has been added.
                            audio.LargeExplosion.Play();
                        }

                        // Debris weights equal case 9's: factor 32 everywhere, with FlameHeal
                        // driven by distort and Tree and Hatchling fixed at -8 to 32.
                        for (int i = (int)Types.Stone; i <= (int)Types.Hatchling; i++)
                        {
                            int numBits = 0;
                            switch (i)
                            {
                                case (int)Types.Stone:
                                    numBits = (int)RandomBetween(-8, 32.0f * weakness.W);
                                    break;
                                case (int)Types.Metal:
                                    numBits = (int)RandomBetween(-8, 32.0f * weakness.X);
                                    break;
                                case (int)Types.Wood:
                                    numBits = (int)RandomBetween(-8, 32.0f * weakness.Y);
                                    break;
                                case (int)Types.Glass:
                                    numBits = (int)RandomBetween(-8, 32.0f * weakness.Z);
                                    break;
                                case (int)Types.FlameHeal:
                                    numBits = (int)RandomBetween(-8, 32.0f * distort);
                                    break;
                                case (int)Types.Tree:
                                    numBits = (int)RandomBetween(-8, 32);
                                    break;
                                case (int)Types.Hatchling:
                                    numBits = (int)RandomBetween(-8, 32);
                                    break;
                            }

                            if (numBits > 0)
                            {
                                for (int bits = 0; bits < numBits; bits++)
                                {
                                    // Pieces from every case go into the pool with the same number
                                    // as their material's enum value, all moving within the XY
                                    // plane.
                                    projectiles[i].AddProjectile(pos, new Vector3(RandomBetween(-500, 500), RandomBetween(-500, 500), 0), new Vector3(RandomBetween(-100, 100), RandomBetween(-100, 100), 0), true, 3f, Vector3.Zero);
                                }
                            }
                        }
                    }
                    // Last case of the switch; a type outside 0 to 11 skips every case and reaches
                    // the end of the method unchanged.
                    break;   
            }
        }
    }
}
