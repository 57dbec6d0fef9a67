/*
 * Reads up to two gamepads each frame and turns them into ship actions: joining with Start,
 * thumbstick thrust, four face-button weapons that share one cooldown and a rotating set of four
 * muzzle bones, shoulder-modified specials paid for by full colour energy meters, rocket volleys
 * that need an active target, and a trigger-held shield that drains Energy. Each player's rumble
 * strengths live in fields. The firing code raises them through ref locals, and the end of each
 * loop pass decays and clamps them, then sends them to that player's pad. Everything runs inside
 * HandleInput and expects playerShip, projectiles, particles, audio, device and myLevel to be set
 * up already.
 */
using TaldadexLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace Taldadex
{
    public partial class GameBase
    {
        /// <summary>
        /// Runs once per frame for up to two players. Player 1 reads the pad at index Player1Pad; player
        /// 2 is read only when Player2Pad is not -1.
        /// </summary>
        protected void HandleInput(GameTime gameTime)
        {
            // Starts at one and rises to two only when a second pad is configured, so the loop
            // below never reads the second array slot unless it was filled.
            int players = 1;
            // Sized for two players. When player 2 is off, slot 1 keeps its default GamePadState
            // and is never read.
            GamePadState[] gamePad = new GamePadState[2];

            // Player1Pad is cast straight to PlayerIndex, so it must hold a valid pad index; there
            // is no -1 check for player 1 as there is for player 2.
            gamePad[0] = GamePad.GetState((PlayerIndex)Player1Pad);
            if (Player2Pad != -1)
            {
                gamePad[1] = GamePad.GetState((PlayerIndex)Player2Pad);
                players++;
            }

            
            // The whole body runs once per player in index order, so player 1's firing and rumble
            // are handled before player 2's in the same frame.
            for (int i = 0; i < players; i++)
            {
                // These ref locals alias the chosen player's rumble fields, so the += kicks
                // further down write straight into p1 or p2 state without branching on the player
                // again.
                ref float leftRumble = ref (i == 0 ? ref p1LeftRumble : ref p2LeftRumble);
                ref float rightRumble = ref (i == 0 ? ref p1RightRumble : ref p2RightRumble);

                // Pressing Start on an inactive ship makes it Active and not Dead, and calls
                // Update once so it is placed before input applies. Because this check comes
                // first, the same frame can already go on to thrust and fire below.
                if (!playerShip[i].Active)
                {
                    if (gamePad[i].IsButtonDown(Buttons.Start))
                    {
                        playerShip[i].Active = true;
                        playerShip[i].Dead = false;
                        // The player index i is passed on, so the ship update knows which player
                        // it serves.
                        playerShip[i].Update(gameTime, device, projectiles, i);
                    }
                }

                // Thrust, weapons and rumble need a connected pad and an active ship. With a
                // disconnected pad nothing here runs, including rumble decay, so the stored rumble
                // values stay as they were until the pad returns.
                if (gamePad[i].IsConnected && playerShip[i].Active)
                {
                    // A dead but active ship skips all controls, but still reaches the rumble
                    // decay below so any shake fades out.
                    if (!playerShip[i].Dead)
                    {

                        // Thrust is added to the existing velocity, scaled by frame time so it
                        // does not depend on frame rate. Example: full left stick X = 1 at 1/60 s
                        // adds 15000 / 60 = 250 to Velocity.X per frame. Z is kept as it is.
                        playerShip[i].Velocity = new Vector3(
                            playerShip[i].Velocity.X + (15000 * (float)gameTime.ElapsedGameTime.TotalSeconds * gamePad[i].ThumbSticks.Left.X),
                            playerShip[i].Velocity.Y + (15000 * (float)gameTime.ElapsedGameTime.TotalSeconds * gamePad[i].ThumbSticks.Left.Y),
                            playerShip[i].Velocity.Z
                            );

                        #region Weapon 1 button inputs and messages
                        // All four face weapons test and reset the same Weapon1 value, so within
                        // one frame A wins, then B, X and Y in that order. Once A fires it zeroes
                        // Weapon1 and the later checks fail until Weapon1 rises above 0.02 again.
                        if (gamePad[i].IsButtonDown(Buttons.A) && playerShip[i].Weapon1 > 0.02f)
                        {
                            // The small particle always comes from bone 3, whatever muzzle
                            // actually fires this shot.
                            particles.TinyBitParticles.AddParticle(new Vector3(GetBonePosition(3, i).X, GetBonePosition(3, i).Y, GetBonePosition(3, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);
                            // NextTurret cycles through 0, 1, 2, 3 and back to 0, sending shots
                            // from bones 3, 6, 2 and 7 in turn. This counter is shared by all four
                            // face weapons. A value outside 0 to 3 matches no branch, so nothing
                            // fires, yet Weapon1 is still cleared below.
                            if (playerShip[i].NextTurret == 0)
                            {
                                projectiles[43].AddProjectile(
                                GetBonePosition(3, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(3, i).X, GetBonePosition(3, i).Y, GetBonePosition(3, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                // The shot sound plays only on the bone 3 shot, so it is heard
                                // once per four-shot cycle, and only while SoundToggle is on.
                                if (audio.SoundToggle)
                                    audio.PlayerShot.Play();
                                playerShip[i].NextTurret += 1;

                            }
                            else if (playerShip[i].NextTurret == 1)
                            {
                                projectiles[43].AddProjectile(
                                GetBonePosition(6, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(6, i).X, GetBonePosition(6, i).Y, GetBonePosition(6, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                playerShip[i].NextTurret += 1;
                            }
                            else if (playerShip[i].NextTurret == 2)
                            {
                                projectiles[43].AddProjectile(
                                GetBonePosition(2, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(2, i).X, GetBonePosition(2, i).Y, GetBonePosition(2, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                playerShip[i].NextTurret += 1;
                            }
                            else if (playerShip[i].NextTurret == 3)
                            {
                                projectiles[43].AddProjectile(
                                GetBonePosition(7, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(7, i).X, GetBonePosition(7, i).Y, GetBonePosition(7, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                // Wraps the cycle back to the first muzzle after the fourth shot.
                                playerShip[i].NextTurret = 0;
                            }

                            // Clearing the shared cooldown after any shot is what limits the fire
                            // rate of all four face buttons together.
                            playerShip[i].Weapon1 = 0;
                        }
                        #endregion

                        #region Weapon 2 button inputs and messages
                        // Same pattern as the A weapon but fills projectile pool 0. Holding
                        // LeftShoulder with B can also pass this check when Weapon1 is ready, so
                        // the regular shot may fire in the same frame as the red special below.
                        if (gamePad[i].IsButtonDown(Buttons.B) && playerShip[i].Weapon1 > 0.02f)
                        {
                            particles.TinyBitParticles.AddParticle(new Vector3(GetBonePosition(3, i).X, GetBonePosition(3, i).Y, GetBonePosition(3, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);
                            if (playerShip[i].NextTurret == 0)
                            {
                                projectiles[0].AddProjectile(
                                GetBonePosition(3, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(3, i).X, GetBonePosition(3, i).Y, GetBonePosition(3, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                if (audio.SoundToggle)
                                    audio.PlayerShot.Play();
                                playerShip[i].NextTurret += 1;

                            }
                            else if (playerShip[i].NextTurret == 1)
                            {
                                projectiles[0].AddProjectile(
                                GetBonePosition(6, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(6, i).X, GetBonePosition(6, i).Y, GetBonePosition(6, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                playerShip[i].NextTurret += 1;
                            }
                            else if (playerShip[i].NextTurret == 2)
                            {
                                projectiles[0].AddProjectile(
                                GetBonePosition(2, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(2, i).X, GetBonePosition(2, i).Y, GetBonePosition(2, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                playerShip[i].NextTurret += 1;
                            }
                            else if (playerShip[i].NextTurret == 3)
                            {
                                projectiles[0].AddProjectile(
                                GetBonePosition(7, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(7, i).X, GetBonePosition(7, i).Y, GetBonePosition(7, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                playerShip[i].NextTurret = 0;
                            }

                            playerShip[i].Weapon1 = 0;
                        }
                        #endregion

                        #region Weapon 3 button inputs and messages
                        // Same cycle and shared cooldown, drawing from projectile pool 42.
                        if (gamePad[i].IsButtonDown(Buttons.X) && playerShip[i].Weapon1 > 0.02f)
                        {
                            particles.TinyBitParticles.AddParticle(new Vector3(GetBonePosition(3, i).X, GetBonePosition(3, i).Y, GetBonePosition(3, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);
                            if (playerShip[i].NextTurret == 0)
                            {
                                projectiles[42].AddProjectile(
                                GetBonePosition(3, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(3, i).X, GetBonePosition(3, i).Y, GetBonePosition(3, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                if (audio.SoundToggle)
                                    audio.PlayerShot.Play();
                                playerShip[i].NextTurret += 1;

                            }
                            else if (playerShip[i].NextTurret == 1)
                            {
                                projectiles[42].AddProjectile(
                                GetBonePosition(6, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(6, i).X, GetBonePosition(6, i).Y, GetBonePosition(6, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                playerShip[i].NextTurret += 1;
                            }
                            else if (playerShip[i].NextTurret == 2)
                            {
                                projectiles[42].AddProjectile(
                                GetBonePosition(2, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(2, i).X, GetBonePosition(2, i).Y, GetBonePosition(2, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                playerShip[i].NextTurret += 1;
                            }
                            else if (playerShip[i].NextTurret == 3)
                            {
                                projectiles[42].AddProjectile(
                                GetBonePosition(7, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(7, i).X, GetBonePosition(7, i).Y, GetBonePosition(7, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                playerShip[i].NextTurret = 0;
                            }

                            playerShip[i].Weapon1 = 0;
                        }
                        #endregion

                        #region Weapon 4 button inputs and messages
                        // Same cycle and shared cooldown, drawing from projectile pool 44; Y is
                        // the last face button checked, so it fires only if A, B and X did not.
                        if (gamePad[i].IsButtonDown(Buttons.Y) && playerShip[i].Weapon1 > 0.02f)
                        {
                            particles.TinyBitParticles.AddParticle(new Vector3(GetBonePosition(3, i).X, GetBonePosition(3, i).Y, GetBonePosition(3, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);
                            if (playerShip[i].NextTurret == 0)
                            {
                                projectiles[44].AddProjectile(
                                GetBonePosition(3, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(3, i).X, GetBonePosition(3, i).Y, GetBonePosition(3, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                if (audio.SoundToggle)
                                    audio.PlayerShot.Play();
                                playerShip[i].NextTurret += 1;

                            }
                            else if (playerShip[i].NextTurret == 1)
                            {
                                projectiles[44].AddProjectile(
                                GetBonePosition(6, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(6, i).X, GetBonePosition(6, i).Y, GetBonePosition(6, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                playerShip[i].NextTurret += 1;
                            }
                            else if (playerShip[i].NextTurret == 2)
                            {
                                projectiles[44].AddProjectile(
                                GetBonePosition(2, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(2, i).X, GetBonePosition(2, i).Y, GetBonePosition(2, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                playerShip[i].NextTurret += 1;
                            }
                            else if (playerShip[i].NextTurret == 3)
                            {
                                projectiles[44].AddProjectile(
                                GetBonePosition(7, i), new Vector3(0, 5000, 0), Vector3.Zero, false, 0, Vector3.Zero, i);

                                particles.WeaponSmokeParticles.AddParticle(new Vector3(GetBonePosition(7, i).X, GetBonePosition(7, i).Y, GetBonePosition(7, i).Z),
                                       new Vector3(0, 500, 0), 1, 0);

                                playerShip[i].NextTurret = 0;
                            }

                            playerShip[i].Weapon1 = 0;
                        }
                        #endregion

                        #region Secondary weapon and other buttons
                        // LeftShoulder turns the face buttons into specials. Each one needs its
                        // own colour energy at exactly 100, and firing spends the whole meter by
                        // setting it to 0.
                        if (gamePad[i].IsButtonDown(Buttons.LeftShoulder))
                        {
                            // Red sets a value of 5 on the ship and empties RedEnergy; what Red
                            // does with it is handled by the ship code.
                            if (gamePad[i].IsButtonDown(Buttons.B) && playerShip[i].RedEnergy == 100)
                            {
                                playerShip[i].Red = 5;
                                playerShip[i].RedEnergy = 0;
                                // Rumble kicks add onto the current values of this player's
                                // pair. They may push the total past 1, which is clamped during
                                // decay.
                                rightRumble += 0.8f;
                                leftRumble += 0.4f;

                            }

                            // Blue launches one pool 21 projectile from the ship centre instead of
                            // a muzzle bone, with the true, 20 arguments in place of the plain
                            // shot's false, 0.
                            if (gamePad[i].IsButtonDown(Buttons.X) && playerShip[i].BlueEnergy == 100)
                            {
                                
                                    projectiles[21].AddProjectile(
                                    playerShip[i].Position, new Vector3(0, 1000, 0), Vector3.Zero, true, 20, Vector3.Zero,i);

                                    playerShip[i].BlueEnergy = 0;
                                rightRumble += 1f;
                                leftRumble += 0.8f;

                            }

                            if (gamePad[i].IsButtonDown(Buttons.A))
                            {
                                // Unlike the other specials, green needs at least one live target.
                                // This scan sets the flag if any model instance in any active
                                // mini-level has iData.Active. It keeps looping after the first
                                // hit, so its cost grows with the total instance count.
                                int targetFound = 0;

                                foreach (MiniLevel ml in myLevel.MiniLevel)
                                {
                                    if (ml.Active)
                                    {
                                        for (int l = 0; l < ml.Models.Count; l++)
                                        {
                                            for (int j = 0; j < ml.Models[l].Instance.Count; j++)
                                            {
                                                if (ml.Models[l].Instance[j].iData.Active)
                                                {
                                                    targetFound = 1;
                                                }

                                            }
                                        }
                                    }
                                }
                            
                                // Without a target, GreenEnergy is not spent and the button can be
                                // held until a target appears.
                                if (targetFound == 1 && playerShip[i].GreenEnergy == 100)
                                {
                                    // Fires 24 projectiles evenly around the ship: roll x * 15
                                    // degrees covers 0 to 345, one every 15 degrees. The third
                                    // argument grows with x, from (0,0,0) up to (0,0,460) at x =
                                    // 23.
                                    for (int x = 0; x < 24; x++)
                                    {
                                        // Only roll changes, so the negated Up vector turns within
                                        // the XY plane; at x = 0 the shot travels along -Up.
                                        Matrix rotOrbit = Matrix.CreateFromYawPitchRoll((MathHelper.ToRadians(0)), (MathHelper.ToRadians(0)), (MathHelper.ToRadians(x * 15)));
                                    projectiles[46].AddProjectile(
                                    playerShip[i].Position, -rotOrbit.Up * 2000, new Vector3(0,0,x*20), true, 8, new Vector3(0,0,-1),i);

                                    }


                                    playerShip[i].GreenEnergy = 0;
                                    rightRumble += 0.2f;
                                    leftRumble += 0.1f;

                                }
                            }

                            // Yellow sets a value of 2 on the ship and gives the strongest kick on
                            // both motors, 1 each, before clamping.
                            if (gamePad[i].IsButtonDown(Buttons.Y) && playerShip[i].YellowEnergy == 100)
                            {
                                playerShip[i].YellowEnergy = 0;
                                playerShip[i].Yellow = 2;
                                rightRumble += 1f;
                                leftRumble += 1f;

                            }
                        }

                        // A single rocket needs a rocket in stock and Weapon3 above 0.25. It then
                        // does the same active-target scan as the green special, so without
                        // targets no rocket is used and the timer is not reset.
                        if (gamePad[i].IsButtonDown(Buttons.RightTrigger) && playerShip[i].Rockets > 0 && playerShip[i].Weapon3 > 0.25f)
                        {
                            int targetFound = 0;

                            foreach (MiniLevel ml in myLevel.MiniLevel)
                            {
                                if (ml.Active)
                                {
                                    for (int l = 0; l < ml.Models.Count; l++)
                                    {
                                        for (int j = 0; j < ml.Models[l].Instance.Count; j++)
                                        {
                                            if (ml.Models[l].Instance[j].iData.Active)
                                            {
                                                targetFound = 1;
                                            }

                                        }
                                    }
                                }
                            }
                            
                            // A rocket leaves from bone 2, the same muzzle the face weapons use as
                            // their third turret.
                            if (targetFound == 1)
                            {


                                projectiles[23].AddProjectile(
                                GetBonePosition(2,i), new Vector3(0, 1000, 0), Vector3.Zero, true, 8, new Vector3(0, 0, -1),i);

                                // One rocket is spent per launch; the Rockets > 0 check above
                                // keeps the count from going below zero here.
                                playerShip[i].Rockets -= 1;

                                if (audio.SoundToggle)
                                    audio.Missile.Play();
                                // Resetting Weapon3 also gates the volley below, because it shares
                                // this timer but needs the higher 0.75.
                                playerShip[i].Weapon3 = 0;
                                rightRumble += 0.2f;
                                leftRumble += 0.05f;
                            }
                        }

                        // The volley needs Rockets > 4, that is at least five, because the loop
                        // below always spends exactly five, so the count never goes negative.
                        // Weapon3 must be above 0.75, three times the single-rocket threshold.
                        if (gamePad[i].IsButtonDown(Buttons.RightShoulder) && playerShip[i].Rockets > 4 && playerShip[i].Weapon3 > 0.75f)
                        {
                            int targetFound = 0;

                            foreach (MiniLevel ml in myLevel.MiniLevel)
                            {
                                if (ml.Active)
                                {
                                    for (int l = 0; l < ml.Models.Count; l++)
                                    {
                                        for (int j = 0; j < ml.Models[l].Instance.Count; j++)
                                        {
                                            if (ml.Models[l].Instance[j].iData.Active)
                                            {
                                                targetFound = 1;
                                            }

                                        }
                                    }
                                }
                            }

                            if (targetFound == 1)
                            {
                                // Five rockets spaced 72 degrees apart make a full ring (5 × 72 =
                                // 360), each launched from the ship centre at speed 1000.
                                for (int x = 0; x < 5; x++)
                                {
                                    Matrix rotOrbit = Matrix.CreateFromYawPitchRoll((MathHelper.ToRadians(0)), (MathHelper.ToRadians(0)), (MathHelper.ToRadians(x * 72)));

                                    projectiles[23].AddProjectile(
                                    playerShip[i].Position, -rotOrbit.Up * 1000, Vector3.Zero, true, 8, new Vector3(0, 0, -1), i);

                                    // Decremented inside the loop, so a volley of five takes five
                                    // rockets, e.g. 7 becomes 2.
                                    playerShip[i].Rockets -= 1;
                                }

                                // The missile sound plays once for the whole volley, not once per
                                // rocket.
                                if (audio.SoundToggle)
                                    audio.Missile.Play();
                                playerShip[i].Weapon3 = 0;
                                rightRumble += 0.5f;
                                leftRumble += 0.1f;
                            }
                        }

                        // Holding LeftTrigger gives immunity while Energy is above zero and drains
                        // it at 50 per second, about 0.83 per frame at 60 fps. Energy can dip
                        // below zero by up to one frame's drain, and the next held frame then
                        // turns immunity off.
                        if (gamePad[i].IsButtonDown(Buttons.LeftTrigger))
                        {

                            if (playerShip[i].Energy > 0)
                            {
                                playerShip[i].Immune = true;
                                playerShip[i].Energy -= (float)gameTime.ElapsedGameTime.TotalSeconds * 50.0f;
                            }
                            else
                                playerShip[i].Immune = false;
                        }
                        else
                        {
                            // On release, immunity stays on while ShieldTime is positive, so
                            // shield time from elsewhere is not cancelled here.
                            if (playerShip[i].ShieldTime <= 0)
                                playerShip[i].Immune = false;
                        }
                        #endregion
                    }

                    // Decay happens after this frame's kicks, so a fresh kick is already reduced a
                    // little in the frame it fires.
                    if (i == 0)
                    {
                        // Each frame rumble is multiplied by 1 - 2 × dt. At 1/60 s that factor is
                        // about 0.967, so a 0.8 kick drops to about 0.773 after one frame. A frame
                        // longer than 0.5 s makes the factor negative, and the clamp then gives 0.
                        p1LeftRumble = p1LeftRumble * (1 - 2 * (float)gameTime.ElapsedGameTime.TotalSeconds);
                        p1RightRumble = p1RightRumble * (1 - 2 * (float)gameTime.ElapsedGameTime.TotalSeconds);

                        // Clamping keeps both motors in SetVibration's 0 to 1 range even after
                        // several kicks were added in one frame.
                        p1LeftRumble = MathHelper.Clamp(p1LeftRumble,0f,1f);
                        p1RightRumble = MathHelper.Clamp(p1RightRumble,0f,1f);

                        // Vibration goes to the pad read for player 1, so the motor values always
                        // match that player's own actions.
                        GamePad.SetVibration((PlayerIndex)Player1Pad, p1LeftRumble, p1RightRumble);
                    }

                    // This is the same decay as for player 1, sent to Player2Pad.
                    if (i == 1)
                    {
                        // Player 2's pair is decayed by the same frame-time rule, independently of
                        // player 1's.
                        p2LeftRumble = p2LeftRumble * (1 - 2 * (float)gameTime.ElapsedGameTime.TotalSeconds);
                        p2RightRumble = p2RightRumble * (1 - 2 * (float)gameTime.ElapsedGameTime.TotalSeconds);

                        p2LeftRumble = MathHelper.Clamp(p2LeftRumble, 0f, 1f);
                        p2RightRumble = MathHelper.Clamp(p2RightRumble, 0f, 1f);

                        // Player2Pad cannot be -1 here, since i reaches 1 only when a second pad
                        // was configured.
                        GamePad.SetVibration((PlayerIndex)Player2Pad, p2LeftRumble, p2RightRumble);
                    }
                }
            }
        }
    }
}
