// A GameBase class makes the game more readable by taking out code into smaller parts
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TaldadexLibrary;

namespace Taldadex
{
    public partial class GameBase
    {
        /// <summary>
        /// Runs three passes over the game state on each call. The first pass tests each active,
        /// living player ship against enemy shots and pickups, then handles that ship's death. The
        /// second pass runs timed spawns and area effects for particular enemy model IDs, and
        /// bounces model 4 instances off models 16, 17 and 18. The third pass tests every active
        /// non-friend enemy instance against player shots and then against the ships, removing
        /// whatever is used up. The content argument is only passed on to MiniLevel.AddNew for the
        /// models spawned here.
        /// </summary>
        protected void Collisions(ContentManager content)
        {

            // Walks every entry of playerShip. Ships that are inactive or dead get no hits, no
            // pickups and no death check in this loop.
            for (int i = 0; i < playerShip.Length; i++)
            {
                // A ship marked Dead skips the whole block, including the death and lives checks
                // at its end. A destroyed ship therefore cannot lose a second life here until
                // something clears Dead.
                if ((playerShip[i].Active == true) && (playerShip[i].Dead == false))
                {

                    // sector holds two grid cells for the ship. X is an index in a 4 by 4 grid,
                    // and Y is an index in a 5 by 5 grid offset by 16. Only shots whose stored
                    // sectors match one of these cells reach the sphere test below.
                    Vector2 sector = Vector2.Zero;
                    // The first grid has columns split at X = -1000, 0 and 1000, and rows split at
                    // Y = 1000, 2000 and 3000, with row 0 at the top. sector.X is row * 4 +
                    // column, so it runs from 0 to 15. A ship at (500, 2500) is in column 2 and
                    // row 1, which gives 6.
                    if (playerShip[i].Position.X > 1000)
                    {
                        // The tests use strict greater-than, so a point exactly on a boundary
                        // falls into the lower row. Y = 3000 gives row 1, not row 0.
                        if (playerShip[i].Position.Y > 3000)
                        {
                            // Column 3 and row 0 give 0 * 4 + 3 = 3.
                            sector.X = 3;
                        }
                        else if (playerShip[i].Position.Y > 2000)
                        {
                            sector.X = 7;
                        }
                        else if (playerShip[i].Position.Y > 1000)
                        {
                            sector.X = 11;
                        }
                        else
                        {
                            // Every Y of 1000 or below falls into the bottom row, so the grid has
                            // no lower edge. This is column 3 in row 3, which gives 15.
                            sector.X = 15;
                        }

                    }
                    else if (playerShip[i].Position.X > 0)
                    {
                        // Column 2 covers X above 0 up to 1000. In row 0 this gives 2.
                        if (playerShip[i].Position.Y > 3000)
                        {
                            sector.X = 2;
                        }
                        else if (playerShip[i].Position.Y > 2000)
                        {
                            sector.X = 6;
                        }
                        else if (playerShip[i].Position.Y > 1000)
                        {
                            sector.X = 10;
                        }
                        else
                        {
                            // Column 2 in the bottom row gives 3 * 4 + 2 = 14.
                            sector.X = 14;
                        }

                    }
                    else if (playerShip[i].Position.X > -1000)
                    {
                        // Column 1 covers X above -1000 up to 0, including X = 0 itself.
                        if (playerShip[i].Position.Y > 3000)
                        {
                            sector.X = 1;
                        }
                        else if (playerShip[i].Position.Y > 2000)
                        {
                            sector.X = 5;
                        }
                        else if (playerShip[i].Position.Y > 1000)
                        {
                            sector.X = 9;
                        }
                        else
                        {
                            sector.X = 13;
                        }
                    }
                    else
                    {
                        // The final else takes every X of -1000 and below, with no left edge, so
                        // column 0 reaches any negative X.
                        if (playerShip[i].Position.Y > 3000)
                        {
                            sector.X = 0;
                        }
                        else if (playerShip[i].Position.Y > 2000)
                        {
                            sector.X = 4;
                        }
                        else if (playerShip[i].Position.Y > 1000)
                        {
                            sector.X = 8;
                        }
                        else
                        {
                            // Column 0 in the bottom row gives 12, the lowest value in the bottom
                            // row.
                            sector.X = 12;
                        }
                    }

                    // The second grid is shifted by half a cell. Its columns split at X = -1500,
                    // -500, 500 and 1500, and its rows at Y = 500, 1500, 2500 and 3500. sector.Y
                    // is 16 + row * 5 + column, giving 16 to 40, so it never equals a sector.X
                    // value. The ship at (500, 2500) is in column 2 and row 2 here, which gives 16
                    // + 10 + 2 = 28.
                    if (playerShip[i].Position.X > 1500)
                    {
                        if (playerShip[i].Position.Y > 3500)
                        {
                            // Column 4 and row 0 give 16 + 0 + 4 = 20.
                            sector.Y = 20;
                        }
                        else if (playerShip[i].Position.Y > 2500)
                        {
                            sector.Y = 25;
                        }
                        else if (playerShip[i].Position.Y > 1500)
                        {
                            sector.Y = 30;
                        }
                        else if (playerShip[i].Position.Y > 500)
                        {
                            sector.Y = 35;
                        }
                        else
                        {
                            // Every Y of 500 or below lands in row 4, giving 16 + 20 + 4 = 40, the
                            // largest value.
                            sector.Y = 40;
                        }

                    }
                    else if (playerShip[i].Position.X > 500)
                    {
                        // Column 3 covers X above 500 up to 1500.
                        if (playerShip[i].Position.Y > 3500)
                        {
                            sector.Y = 19;
                        }
                        else if (playerShip[i].Position.Y > 2500)
                        {
                            sector.Y = 24;
                        }
                        else if (playerShip[i].Position.Y > 1500)
                        {
                            sector.Y = 29;
                        }
                        else if (playerShip[i].Position.Y > 500)
                        {
                            sector.Y = 34;
                        }
                        else
                        {
                            sector.Y = 39;
                        }

                    }
                    else if (playerShip[i].Position.X > -500)
                    {
                        // Column 2 covers X above -500 up to 500, the cell that straddles X = 0.
                        if (playerShip[i].Position.Y > 3500)
                        {
                            sector.Y = 18;
                        }
                        else if (playerShip[i].Position.Y > 2500)
                        {
                            sector.Y = 23;
                        }
                        else if (playerShip[i].Position.Y > 1500)
                        {
                            sector.Y = 28;
                        }
                        else if (playerShip[i].Position.Y > 500)
                        {
                            sector.Y = 33;
                        }
                        else
                        {
                            sector.Y = 38;
                        }
                    }
                    else if (playerShip[i].Position.X > -1500)
                    {
                        if (playerShip[i].Position.Y > 3500)
                        {
                            sector.Y = 17;
                        }
                        else if (playerShip[i].Position.Y > 2500)
                        {
                            sector.Y = 22;
                        }
                        else if (playerShip[i].Position.Y > 1500)
                        {
                            sector.Y = 27;
                        }
                        else if (playerShip[i].Position.Y > 500)
                        {
                            sector.Y = 32;
                        }
                        else
                        {
                            sector.Y = 37;
                        }
                    }
                    else
                    {
                        // Every X of -1500 or below is column 0. With row 0 this gives the
                        // smallest value, 16.
                        if (playerShip[i].Position.Y > 3500)
                        {
                            sector.Y = 16;

                        }
                        else if (playerShip[i].Position.Y > 2500)
                        {
                            sector.Y = 21;
                        }
                        else if (playerShip[i].Position.Y > 1500)
                        {
                            sector.Y = 26;
                        }
                        else if (playerShip[i].Position.Y > 500)
                        {
                            sector.Y = 31;
                        }
                        else
                        {
                            // The bottom-left cell is 16 + 20 + 0 = 36.
                            sector.Y = 36;
                        }
                    }

                    // The ship's hit sphere is centred on its position, with one tenth of its
                    // first mesh's bounding radius. A mesh radius of 400 gives a 40-unit sphere.
                    // The third pass uses the same 0.1 factor when enemies ram the ship.
                    BoundingSphere playerBounds =
                        new BoundingSphere(playerShip[i].Position,
                        playerShip[i].Model.Meshes[0].BoundingSphere.Radius * 0.1f);

                    // Walks every projectile group, but only EBullet and Pickup groups are handled
                    // here. Player shots of type FBullet are left to the third pass.
                    for (int j = 0; j < projectiles.Count; j++)
                    {
                        // Enemy shots are tested before pickups within each group order, and each
                        // group has a single ProjType.
                        if (projectiles[j].ProjType == ProjType.EBullet)
                        {
                            // k is stepped back after each removal, and Count is read again on
                            // every loop, so the shot that slides into slot k is still tested.
                            for (int k = 0; k < projectiles[j].Instance.Count; k++)
                            {
                                // The Sector stored on each shot instance is compared with the
                                // ship's two cells. The two tests are joined by OR, so sharing
                                // either cell is enough to reach the sphere test.
                                if ((projectiles[j].Instance[k].iData.Sector.X == sector.X) || (projectiles[j].Instance[k].iData.Sector.Y == sector.Y))
                                {
                                    // The shot's sphere uses the group's first mesh radius times
                                    // ProjectileScale, the same for every instance in the group. A
                                    // mesh radius of 10 with a scale of 2 gives 20.
                                    BoundingSphere projBounds = new BoundingSphere(projectiles[j].Instance[k].iData.Position, projectiles[j].Model.Meshes[0].BoundingSphere.Radius * projectiles[j].ProjectileScale);
                                    // Two BoundingSpheres intersect when the distance between
                                    // their centres is no more than the sum of their radii. With a
                                    // 40-unit ship sphere and a 20-unit shot sphere, the shot hits
                                    // once it is within 60 units.
                                    if (playerBounds.Intersects(projBounds) == true)
                                    {
                                        // Shield gets the ship's position, the shot's position and
                                        // the ship's Scale on every hit, whether or not the ship
                                        // is immune.
                                        Shield(playerShip[i].Position, projectiles[j].Instance[k].iData.Position, playerShip[i].Scale);

                                        // The group's ProjectileTypeID selects extra effects. ID 3
                                        // calls Explode, ID 7 adds 40 torpedo explosion and 40 bit
                                        // particles, and ID 10 adds ten each of explosion, smoke
                                        // and bit particles. Any other ID only gets the common
                                        // effects below.
                                        if (projectiles[j].ProjectileTypeID == 3)
                                        {
                                            // Explode receives 4, the shot's position, the group's
                                            // ProjectileScale, 0.1 and a zero Vector4.
                                            Explode(4, projectiles[j].Instance[k].iData.Position,
                                                projectiles[j].ProjectileScale, 0.1f, Vector4.Zero);
                                        }
                                        if (projectiles[j].ProjectileTypeID == 7)
                                        {
                                            // The 80 particles all start at the shot's position
                                            // with a zero velocity argument, at scale 1.
                                            for (int v = 0; v < 40; v++)
                                            {
                                                particles.TorpedoExplosionParticles.AddParticle(projectiles[j].Instance[k].iData.Position, Vector3.Zero, 1f, 0);
                                                particles.BitParticles.AddParticle(projectiles[j].Instance[k].iData.Position, Vector3.Zero, 1f, 0);

                                            }

                                        }
                                        if (projectiles[j].ProjectileTypeID == 10)
                                        {
                                            // These 30 particles also start at the shot, with
                                            // explosion and smoke at scale 0.1 and bits at scale
                                            // 1.
                                            for (int v = 0; v < 10; v++)
                                            {
                                                particles.ExplosionParticles.AddParticle(projectiles[j].Instance[k].iData.Position, Vector3.Zero, 0.1f, 0);
                                                particles.SmokeParticles.AddParticle(projectiles[j].Instance[k].iData.Position, Vector3.Zero, 0.1f, 0);
                                                particles.BitParticles.AddParticle(projectiles[j].Instance[k].iData.Position, Vector3.Zero, 1f, 0);
                                            }

                                        }
                                        // An immune ship still shows the hit effects and still
                                        // uses up the shot. Only the shield loss is skipped.
                                        if (playerShip[i].Immune == false)
                                        {
                                            // The damage is the group's ProjectileDamage, one
                                            // value shared by all its instances. Shield may fall
                                            // below zero, and the death test at the end of this
                                            // block handles any value under 1.
                                            playerShip[i].Shield = playerShip[i].Shield - projectiles[j].ProjectileDamage;
                                        }
                                        // These 20 bit particles are placed at the ship, while the
                                        // type-specific effects above are placed at the shot.
                                        for (int v = 0; v < 20; v++)
                                        {
                                            particles.BitParticles.AddParticle(playerShip[i].Position, Vector3.Zero, 1f, 0);
                                        }
                                        // The shot is removed on its first hit, so one shot
                                        // damages a ship at most once.
                                        projectiles[j].Instance.RemoveAt(k);
                                        // Without this step back, the shot that moved into slot k
                                        // would not be tested until the next call.
                                        k--;


                                    }
                                }
                            }
                        }
                        else if (projectiles[j].ProjType == ProjType.Pickup)
                        {
                            // Pickups step k back after removal in the same way as enemy shots.
                            for (int k = 0; k < projectiles[j].Instance.Count; k++)
                            {

                                // Pickups pass through the same OR-joined sector filter as enemy
                                // shots.
                                if ((projectiles[j].Instance[k].iData.Sector.X == sector.X) || (projectiles[j].Instance[k].iData.Sector.Y == sector.Y))
                                {
                                    // Pickups use a fixed radius of 100 whatever their model's
                                    // size. The pickup range is therefore the ship's 0.1-scaled
                                    // sphere plus 100.
                                    BoundingSphere projBounds = new BoundingSphere(projectiles[j].Instance[k].iData.Position, 100);
                                    if (playerBounds.Intersects(projBounds) == true)
                                    {
                                        // ProjectileTypeID selects which stat the pickup raises.
                                        // IDs 35 to 41 are handled; any other ID matches no case,
                                        // so that pickup is neither collected nor removed.
                                        int value = projectiles[j].ProjectileTypeID;
                                        switch (value)
                                        {
                                            // ID 35 raises RedEnergy by 2. The pickup is removed
                                            // and scores 1 even when RedEnergy is already 100 and
                                            // nothing is added.
                                            case 35:
                                                // The add only happens below 100. A value of 99
                                                // becomes 101 and is clamped back to 100 further
                                                // down.
                                                if (playerShip[i].RedEnergy < 100)
                                                {
                                                    playerShip[i].RedEnergy += 2;

                                                    // fX and fY are a screen point in pixels on this
                                                    // stat's HUD row. The UI particles are emitted there
                                                    // once the point is turned into world space.
                                                    float fX = 0;
                                                    float fY = 0;
                                                    Vector3 hudPosition = Vector3.Zero;

                                                    // Player 0's HUD point sits 35/240 of the screen
                                                    // width from the left, and player 1's sits the same
                                                    // distance from the right; both then add the field
                                                    // difference. On a 1280 by 720 screen this gives x =
                                                    // 186.7 for player 0 and x = 1093.3 for player 1,
                                                    // before difference is added.
                                                    if (i == 0)
                                                    {
                                                        fX = (screen.X / 240f * 35f) + difference;
                                                        // The height is measured in 120ths of the screen.
                                                        // Here 87/120 of 720 is 522 pixels. The other stats
                                                        // below use rows 95, 103, 111, 75, 67 and 20.
                                                        fY = (screen.Y / 120f * 87f);

                                                    }
                                                    else
                                                    {
                                                        // Player 1's x is mirrored about the screen's
                                                        // vertical centre: 1280 - 186.7 = 1093.3.
                                                        fX = (screen.X - (screen.X / 240f * 35f)) + difference;
                                                        fY = (screen.Y / 120f * 87f);
                                                    }



                                                    // Viewport.Unproject turns the screen point at depth
                                                    // 0 back into world space with the camera's current
                                                    // projection and view matrices, so the result lies
                                                    // on the near plane and shows at the HUD spot. It
                                                    // has to use this frame's view matrix, because that
                                                    // world point moves whenever the camera does.
                                                    hudPosition = device.Viewport.Unproject(new Vector3(fX, fY, 0),
                                                    camera.projectionMatrix, camera.viewMatrix,
                                                    Matrix.Identity);



                                                    // Twenty red UI particles are emitted at that world
                                                    // point with zero velocity.
                                                    for (int v = 0; v < 20; v++)
                                                    {
                                                        particles.UIRedBitParticles.AddParticle(hudPosition, Vector3.Zero, 1.0f, 0);
                                                    }

                                                    // Clamps the overshoot from the add of 2, so a value
                                                    // that reached 101 is set back to 100.
                                                    if (playerShip[i].RedEnergy > 100)
                                                    {
                                                        playerShip[i].RedEnergy = 100;
                                                    }
                                                }
                                                // The removal, the score and the step back of k
                                                // happen whether or not the stat changed, so a
                                                // pickup is used up even by a ship whose stat is
                                                // full. score[i] belongs to the collecting ship's
                                                // index.
                                                projectiles[j].Instance.RemoveAt(k);
                                                score[i] += 1;
                                                // k-- keeps the pickup that slides into slot k from
                                                // being skipped.
                                                k--;
                                                break;

                                            // ID 36 raises BlueEnergy the same way, using HUD row
                                            // 95/120 and blue UI particles.
                                            case 36:
                                                if (playerShip[i].BlueEnergy < 100)
                                                {
                                                    // With BlueEnergy at 98.5 this gives 100.5, which
                                                    // the clamp below sets back to 100.
                                                    playerShip[i].BlueEnergy += 2;


                                                    float fX = 0;
                                                    float fY = 0;
                                                    Vector3 hudPosition = Vector3.Zero;

                                                    if (i == 0)
                                                    {
                                                        fX = (screen.X / 240f * 35f) + difference;
                                                        // 95/120 of 720 is 570 pixels, one row step of 8/120
                                                        // below the red row.
                                                        fY = (screen.Y / 120f * 95f);

                                                    }
                                                    else
                                                    {
                                                        fX = (screen.X - (screen.X / 240f * 35f)) + difference;
                                                        fY = (screen.Y / 120f * 95f);
                                                    }
                                                    // The same unprojection as for red, with the blue
                                                    // row's screen point.
                                                    hudPosition = device.Viewport.Unproject(new Vector3(fX, fY, 0),
                                                    camera.projectionMatrix, camera.viewMatrix,
                                                    Matrix.Identity);

                                                    for (int v = 0; v < 20; v++)
                                                    {
                                                        particles.UIBlueBitParticles.AddParticle(hudPosition, Vector3.Zero, 1.0f, 0);
                                                    }

                                                    // Any value that ends up above 100 is set back to
                                                    // 100.
                                                    if (playerShip[i].BlueEnergy > 100)
                                                    {
                                                        playerShip[i].BlueEnergy = 100;
                                                    }
                                                }
                                                // Blue pickups are used up and scored even when
                                                // BlueEnergy was already full.
                                                projectiles[j].Instance.RemoveAt(k);
                                                score[i] += 1;
                                                k--;
                                                break;
                                            // ID 37 raises GreenEnergy by 2, using HUD row 103/120
                                            // and green UI particles.
                                            case 37:
                                                if (playerShip[i].GreenEnergy < 100)
                                                {
                                                    playerShip[i].GreenEnergy += 2;

                                                    float fX = 0;
                                                    float fY = 0;
                                                    Vector3 hudPosition = Vector3.Zero;

                                                    if (i == 0)
                                                    {
                                                        fX = (screen.X / 240f * 35f) + difference;
                                                        // 103/120 of 720 is 618 pixels.
                                                        fY = (screen.Y / 120f * 103f);

                                                    }
                                                    else
                                                    {
                                                        fX = (screen.X - (screen.X / 240f * 35f)) + difference;
                                                        fY = (screen.Y / 120f * 103f);
                                                    }


                                                    hudPosition = device.Viewport.Unproject(new Vector3(fX, fY, 0),
                                                    camera.projectionMatrix, camera.viewMatrix,
                                                    Matrix.Identity);



                                                    for (int v = 0; v < 20; v++)
                                                    {
                                                        // Twenty green particles at the unprojected HUD
                                                        // point.
                                                        particles.UIGreenBitParticles.AddParticle(hudPosition, Vector3.Zero, 1.0f, 0);
                                                    }

                                                    if (playerShip[i].GreenEnergy > 100)
                                                    {
                                                        playerShip[i].GreenEnergy = 100;
                                                    }
                                                }
                                                // Green pickups are removed, scored and k stepped
                                                // back whether or not GreenEnergy changed.
                                                projectiles[j].Instance.RemoveAt(k);
                                                score[i] += 1;
                                                k--;
                                                break;
                                            // ID 38 raises YellowEnergy by 2, using HUD row
                                            // 111/120 and yellow UI particles.
                                            case 38:
                                                if (playerShip[i].YellowEnergy < 100)
                                                {
                                                    playerShip[i].YellowEnergy += 2;

                                                    float fX = 0;
                                                    float fY = 0;
                                                    Vector3 hudPosition = Vector3.Zero;

                                                    if (i == 0)
                                                    {
                                                        fX = (screen.X / 240f * 35f) + difference;
                                                        // 111/120 of 720 is 666 pixels, the lowest HUD row
                                                        // used here.
                                                        fY = (screen.Y / 120f * 111f);

                                                    }
                                                    else
                                                    {
                                                        fX = (screen.X - (screen.X / 240f * 35f)) + difference;
                                                        fY = (screen.Y / 120f * 111f);
                                                    }

                                                    hudPosition = device.Viewport.Unproject(new Vector3(fX, fY, 0),
                                                    camera.projectionMatrix, camera.viewMatrix,
                                                    Matrix.Identity);



                                                    for (int v = 0; v < 20; v++)
                                                    {
                                                        particles.UIYellowBitParticles.AddParticle(hudPosition, Vector3.Zero, 1.0f, 0);
                                                    }

                                                    if (playerShip[i].YellowEnergy > 100)
                                                    {
                                                        playerShip[i].YellowEnergy = 100;
                                                    }
                                                }
                                                // Yellow pickups are removed and scored like the
                                                // others.
                                                projectiles[j].Instance.RemoveAt(k);
                                                score[i] += 1;
                                                k--;
                                                break;
                                            // ID 39 raises Energy by 2, using HUD row 75/120 and
                                            // the UIPurpleBitParticles system.
                                            case 39:
                                                if (playerShip[i].Energy < 100)
                                                {
                                                    playerShip[i].Energy += 2;

                                                    float fX = 0;
                                                    float fY = 0;
                                                    Vector3 hudPosition = Vector3.Zero;


                                                    if (i == 0)
                                                    {
                                                        fX = (screen.X / 240f * 35f) + difference;
                                                        // 75/120 of 720 is 450 pixels, above the four colour
                                                        // rows.
                                                        fY = (screen.Y / 120f * 75f);

                                                    }
                                                    else
                                                    {
                                                        fX = (screen.X - (screen.X / 240f * 35f)) + difference;
                                                        fY = (screen.Y / 120f * 75f);
                                                    }
                                                    hudPosition = device.Viewport.Unproject(new Vector3(fX, fY, 0),
                                                    camera.projectionMatrix, camera.viewMatrix,
                                                    Matrix.Identity);



                                                    for (int v = 0; v < 20; v++)
                                                    {
                                                        particles.UIPurpleBitParticles.AddParticle(hudPosition, Vector3.Zero, 1.0f, 0);
                                                    }


                                                    if (playerShip[i].Energy > 100)
                                                    {
                                                        playerShip[i].Energy = 100;
                                                    }
                                                }
                                                // Energy pickups are removed and scored whether or
                                                // not Energy changed.
                                                projectiles[j].Instance.RemoveAt(k);
                                                score[i] += 1;
                                                k--;
                                                break;
                                            // ID 40 raises Rockets by only 1 per pickup, with the
                                            // same cap of 100. It uses HUD row 67/120 and orange
                                            // UI particles.
                                            case 40:
                                                if (playerShip[i].Rockets < 100)
                                                {
                                                    // Because the step is 1, a value of 99 becomes
                                                    // exactly 100, and the clamp below does not act when
                                                    // starting from 99.
                                                    playerShip[i].Rockets += 1;

                                                    float fX = 0;
                                                    float fY = 0;
                                                    Vector3 hudPosition = Vector3.Zero;

                                                    if (i == 0)
                                                    {
                                                        fX = (screen.X / 240f * 35f) + difference;
                                                        // 67/120 of 720 is 402 pixels.
                                                        fY = (screen.Y / 120f * 67f);

                                                    }
                                                    else
                                                    {
                                                        fX = (screen.X - (screen.X / 240f * 35f)) + difference;
                                                        fY = (screen.Y / 120f * 67f);
                                                    }

                                                    hudPosition = device.Viewport.Unproject(new Vector3(fX, fY, 0),
                                                    camera.projectionMatrix, camera.viewMatrix,
                                                    Matrix.Identity);



                                                    for (int v = 0; v < 20; v++)
                                                    {
                                                        particles.UIOrangeBitParticles.AddParticle(hudPosition, Vector3.Zero, 1.0f, 0);
                                                    }

                                                    if (playerShip[i].Rockets > 100)
                                                    {
                                                        playerShip[i].Rockets = 100;
                                                    }
                                                }
                                                // Rocket pickups are removed and scored like the
                                                // others.
                                                projectiles[j].Instance.RemoveAt(k);
                                                score[i] += 1;
                                                k--;
                                                break;
                                            // ID 41 raises Shield by 2, compared and clamped as a
                                            // float at 100. It uses HUD row 20/120, near the top
                                            // of the screen, and emits on the UIOrangeBitParticles
                                            // system.
                                            case 41:
                                                if (playerShip[i].Shield < 100f)
                                                {
                                                    // A ship at Shield 99.5 reaches 101.5 here, which
                                                    // the clamp below sets back to 100.
                                                    playerShip[i].Shield += 2f;

                                                    float fX = 0;
                                                    float fY = 0;
                                                    Vector3 hudPosition = Vector3.Zero;

                                                    if (i == 0)
                                                    {
                                                        fX = (screen.X / 240f * 35f) + difference;
                                                        // 20/120 of 720 is 120 pixels.
                                                        fY = (screen.Y / 120f * 20f);

                                                    }
                                                    else
                                                    {
                                                        fX = (screen.X - (screen.X / 240f * 35f)) + difference;
                                                        fY = (screen.Y / 120f * 20f);
                                                    }


                                                    hudPosition = device.Viewport.Unproject(new Vector3(fX, fY, 0),
                                                    camera.projectionMatrix, camera.viewMatrix,
                                                    Matrix.Identity);



                                                    for (int v = 0; v < 20; v++)
                                                    {
                                                        particles.UIOrangeBitParticles.AddParticle(hudPosition, Vector3.Zero, 1.0f, 0);
                                                    }


                                                    if (playerShip[i].Shield > 100f)
                                                    {
                                                        playerShip[i].Shield = 100f;
                                                    }
                                                }
                                                // Shield pickups are removed, scored and k stepped
                                                // back like the others.
                                                projectiles[j].Instance.RemoveAt(k);
                                                score[i] += 1;
                                                k--;
                                                break;
                                        }
                                    }
                                }
                            }
                        }


                    }

                    // The death check runs on every call for a live ship, not only after a hit. A
                    // shield lowered by a ram in the third pass or by model 45 in the second pass
                    // is therefore caught here on the next call.
                    if (playerShip[i].Shield < 1f)
                    {
                        // Explode receives 1, the ship's position, its Scale, 0.5 and a zero
                        // Vector4.
                        Explode(1f, playerShip[i].Position, playerShip[i].Scale, 0.5f, Vector4.Zero);
                        // Dead makes this loop and the third pass's ram tests skip the ship.
                        // RespawnTime is set to 3.
                        playerShip[i].Dead = true;
                        playerShip[i].RespawnTime = 3f;
                        playerShip[i].Lives -= 1;
                        // Shield is refilled to 100 and Position moved to the origin at the moment
                        // of death, and Yellow is cleared to 0.
                        playerShip[i].Shield = 100f;
                        playerShip[i].Position = Vector3.Zero;
                        playerShip[i].Yellow = 0f;
                    }

                    // Lives is tested after the decrement, so a ship that dies with 0 lives goes
                    // to -1 and sets UnloadFlag. The test sits inside the live-ship block, so it
                    // runs only while the ship is active and not dead.
                    if (playerShip[i].Lives < 0)
                    {
                        UnloadFlag = true;
                    }
                }
            }


            // Second pass: timed behaviour for particular enemy model IDs, run before the shot and
            // ram tests of the third pass. Every handled ID ends in continue, so an instance gets
            // at most one of these behaviours per call.
            for (int i = 0; i < myLevel.MiniLevel.Count; i++)
            {

                // Inactive MiniLevels are skipped here and in the third pass.
                if (myLevel.MiniLevel[i].Active == true)
                {


                    // Models marked Friend get none of these behaviours, and the third pass does
                    // not test them either.
                    for (int j = 0; j < myLevel.MiniLevel[i].Models.Count; j++)
                    {
                        if (myLevel.MiniLevel[i].Models[j].Friend == false)
                        {
                            // Count is read again on each loop, so the walk follows the list as it
                            // stands at every step.
                            for (int k = 0; k < myLevel.MiniLevel[i].Models[j].Instance.Count; k++)
                            {
                                // Inactive instances get no timed behaviour.
                                if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.Active == true)
                                {
                                    // Model 18: once TempV1 passes 6, four model 4 instances are
                                    // spawned, one at each of bones 1 to 4. This method only
                                    // compares TempV1 and resets it to 0.
                                    if (myLevel.MiniLevel[i].Models[j].ModelID == 18)
                                    {
                                        // At 6.1 the block fires and TempV1 goes back to 0; at
                                        // exactly 6 it does not fire yet.
                                        if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 > 6)
                                        {
                                            // i1 runs from 1 to 4 and picks both the bone from
                                            // BoneData and the matching WorldTransforms entry of
                                            // the instance's ClipPlayer. Each spawn's vector is
                                            // that bone's Up direction times 200.
                                            for (int i1 = 1; i1 < 5; i1++)
                                            {
                                                myLevel.MiniLevel[i].AddNew(content, shipData, 4,
                                               myLevel.MiniLevel[i].Models[j].GetBonePosition(myLevel.MiniLevel[i].Models[j].Instance[k], myLevel.MiniLevel[i].Models[j].BoneData[i1]),
                                                myLevel.MiniLevel[i].Models[j].Instance[k].iData.ClipPlayer.WorldTransforms[i1].Up * 200, ref modelInstance);

                                                // The reset sits inside the loop, so TempV1 is 0
                                                // from the first spawn on. The loop still runs four
                                                // times because its condition does not read TempV1.
                                                myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 = 0;
                                            }
                                        }
                                        // continue skips the remaining model ID tests for this
                                        // instance.
                                        continue;
                                    }
                                    // Model 53: once TempV1 passes 2, another model 53 is spawned
                                    // at this instance's position. This only happens while the
                                    // model has fewer than five instances and this instance has
                                    // spawned fewer than five times.
                                    if (myLevel.MiniLevel[i].Models[j].ModelID == 53)
                                    {
                                        // TempV2 counts this instance's spawns. At 5 the whole
                                        // block is skipped, including the TempV1 reset, so the
                                        // instance stops spawning for good.
                                        if ((myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 > 2) && (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2 < 5))
                                        {
                                            // The cap reads this model's own Instance count. With
                                            // five or more instances nothing spawns, but TempV1 is
                                            // still reset, so the wait starts over.
                                            if (myLevel.MiniLevel[i].Models[j].Instance.Count < 5)
                                            {
                                                // The new instance starts at the parent's position
                                                // with a zero vector.
                                                myLevel.MiniLevel[i].AddNew(content, shipData, 53, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, Vector3.Zero, ref modelInstance);
                                                myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2 += 1;
                                            }
                                            // Resetting here, outside the cap test, means a capped
                                            // instance waits a full TempV1 cycle before it tries
                                            // again.
                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 = 0;
                                        }
                                        continue;
                                    }
                                    // Model 42: once TempV3 passes 4, one model is spawned, either
                                    // model 40 from bone 5 or model 41 from bone 6.
                                    if (myLevel.MiniLevel[i].Models[j].ModelID == 42)
                                    {
                                        if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 > 4)
                                        {
                                            // RandomBetween(0, 1) below 0.5 picks model 40;
                                            // anything else picks model 41.
                                            if (RandomBetween(0, 1) < 0.5f)
                                            {
                                                // The vector is bone 5's Down direction times 200,
                                                // where model 18 uses Up.
                                                myLevel.MiniLevel[i].AddNew(content, shipData, 40,
                                               myLevel.MiniLevel[i].Models[j].GetBonePosition(myLevel.MiniLevel[i].Models[j].Instance[k], myLevel.MiniLevel[i].Models[j].BoneData[5]),
                                                myLevel.MiniLevel[i].Models[j].Instance[k].iData.ClipPlayer.WorldTransforms[5].Down * 200, ref modelInstance);
                                            }
                                            else
                                            {
                                                // The model 41 branch uses bone 6 for both the
                                                // position and the Down direction.
                                                myLevel.MiniLevel[i].AddNew(content, shipData, 41,
                                               myLevel.MiniLevel[i].Models[j].GetBonePosition(myLevel.MiniLevel[i].Models[j].Instance[k], myLevel.MiniLevel[i].Models[j].BoneData[6]),
                                                myLevel.MiniLevel[i].Models[j].Instance[k].iData.ClipPlayer.WorldTransforms[6].Down * 200, ref modelInstance);

                                            }
                                            // TempV3 is reset to 0 after either spawn.
                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 = 0;
                                        }
                                        continue;
                                    }
                                    // Model 35: spawns models 36, 38 and 37 on separate timers
                                    // TempV2, TempV3 and TempV4, with shorter waits at higher
                                    // difficulty. Difficulty values other than 1, 2 and 3 spawn
                                    // nothing.
                                    if (myLevel.MiniLevel[i].Models[j].ModelID == 35)
                                    {
                                        // Waits for TempV2, TempV3 and TempV4: 20, 13 and 9 at
                                        // difficulty 1; 15, 10 and 7 at difficulty 2; 10, 6 and 5
                                        // at difficulty 3.
                                        switch (difficulty)
                                        {
                                            case 1:
                                                // This loop walks every model 35 instance, not only
                                                // instance k, and it runs once for each active k.
                                                // Resetting each timer after its spawn stops the
                                                // same timer firing twice in one call.
                                                for (int c = 0; c < myLevel.MiniLevel[i].Models[j].Instance.Count; c++)
                                                {
                                                    if (myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV2 > 20f)
                                                    {
                                                        // Spawns appear at a random X between -1750 and
                                                        // 1750, at Y = 4500, with a zero vector.
                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 36, new Vector3(RandomBetween(-1750f, 1750f), 4500, 0), Vector3.Zero, ref modelInstance);
                                                        myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV2 = 0;
                                                    }
                                                    if (myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV3 > 13f)
                                                    {
                                                        // Model 38 uses the TempV3 timer with the same spawn
                                                        // line at Y = 4500.
                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 38, new Vector3(RandomBetween(-1750f, 1750f), 4500, 0), Vector3.Zero, ref modelInstance);
                                                        myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV3 = 0;
                                                    }
                                                    if (myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV4 > 9f)
                                                    {
                                                        // Model 37 uses the TempV4 timer, the shortest wait
                                                        // at each difficulty.
                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 37, new Vector3(RandomBetween(-1750f, 1750f), 4500, 0), Vector3.Zero, ref modelInstance);
                                                        myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV4 = 0;
                                                    }

                                                }
                                                break;
                                            case 2:
                                                // Difficulty 2 uses the same three spawns with waits
                                                // of 15, 10 and 7.
                                                for (int c = 0; c < myLevel.MiniLevel[i].Models[j].Instance.Count; c++)
                                                {
                                                    if (myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV2 > 15f)
                                                    {
                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 36, new Vector3(RandomBetween(-1750f, 1750f), 4500, 0), Vector3.Zero, ref modelInstance);
                                                        myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV2 = 0;
                                                    }
                                                    if (myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV3 > 10f)
                                                    {
                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 38, new Vector3(RandomBetween(-1750f, 1750f), 4500, 0), Vector3.Zero, ref modelInstance);
                                                        myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV3 = 0;
                                                    }
                                                    if (myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV4 > 7f)
                                                    {
                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 37, new Vector3(RandomBetween(-1750f, 1750f), 4500, 0), Vector3.Zero, ref modelInstance);
                                                        myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV4 = 0;
                                                    }

                                                }
                                                break;
                                            case 3:
                                                // Difficulty 3 uses waits of 10, 6 and 5.
                                                for (int c = 0; c < myLevel.MiniLevel[i].Models[j].Instance.Count; c++)
                                                {
                                                    if (myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV2 > 10f)
                                                    {
                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 36, new Vector3(RandomBetween(-1750f, 1750f), 4500, 0), Vector3.Zero, ref modelInstance);
                                                        myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV2 = 0;
                                                    }
                                                    if (myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV3 > 6f)
                                                    {
                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 38, new Vector3(RandomBetween(-1750f, 1750f), 4500, 0), Vector3.Zero, ref modelInstance);
                                                        myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV3 = 0;
                                                    }
                                                    if (myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV4 > 5f)
                                                    {
                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 37, new Vector3(RandomBetween(-1750f, 1750f), 4500, 0), Vector3.Zero, ref modelInstance);
                                                        myLevel.MiniLevel[i].Models[j].Instance[c].iData.TempV4 = 0;
                                                    }

                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                        continue;
                                    }

                                    // Model 48: TempV1, read as an integer, selects a phase. Phase
                                    // 1 spawns rings of model 47, phase 2 spawns single model 47
                                    // pieces at random angles, and phase 4 spawns model 49 at the
                                    // edges. Phase 3 and any other value do nothing here.
                                    if (myLevel.MiniLevel[i].Models[j].ModelID == 48)
                                    {
                                        // lIns holds the instance at k so that the phase code can
                                        // read and reset its fields with shorter expressions.
                                        Instance lIns = myLevel.MiniLevel[i].Models[j].Instance[k];

                                        // The cast truncates, so a TempV1 of 1.9 counts as phase
                                        // 1.
                                        switch ((int)lIns.iData.TempV1)
                                        {
                                            case 1:
                                                {
                                                    // Phase 1 waits until TVect12.X passes 4, then
                                                    // builds a ring each time TempV2 passes 5.
                                                    if (lIns.iData.TVect12.X > 4)
                                                    {
                                                        if (lIns.iData.TempV2 > 5f)
                                                        {
                                                            // TempV2 is reset before the ring is built, so each
                                                            // wait produces one ring.
                                                            lIns.iData.TempV2 = 0f;
                                                            // bgap chooses where a three-piece gap goes in the
                                                            // ring. The ring has 52 slots, 0 to 51, running
                                                            // along the left side, the top, the right side and
                                                            // the bottom, and the value is truncated to an int.
                                                            int bgap = (int)RandomBetween(0, 52);

                                                            // Slots 0 to 10 form the left side: each piece
                                                            // starts at x = -2650 with a second point at x =
                                                            // -1500, for y from 250 to 2750 in steps of 250.
                                                            for (int i1 = 0; i1 < 11; i1++)
                                                            {
                                                                // Besides bgap to bgap + 2, the left side also skips
                                                                // bgap - 51 and bgap - 50, which lets the gap wrap
                                                                // from the end of the ring to its start. For bgap 50
                                                                // the gap is slots 50, 51 and 0; for bgap 51 it is
                                                                // slots 51, 0 and 1.
                                                                if ((i1 != bgap) && (i1 != bgap + 1) && (i1 != bgap + 2) && (i1 != bgap - 51) && (i1 != bgap - 50))
                                                                {
                                                                    myLevel.MiniLevel[i].AddNew(content, shipData, 47, new Vector3(-2650, 250 + 250 * i1, 0), new Vector3(-1500, 250 + 250 * i1, 0), ref modelInstance);
                                                                }
                                                            }

                                                            // Slots 11 to 25 form the top: x runs from -1750 to
                                                            // 1750 in steps of 250, starting at y = 3900 with a
                                                            // second point at y = 2750. For bgap 12 the skipped
                                                            // pieces are at x = -1500, -1250 and -1000.
                                                            for (int i1 = 11; i1 < 26; i1++)
                                                            {
                                                                if ((i1 != bgap) && (i1 != bgap + 1) && (i1 != bgap + 2))
                                                                {
                                                                    myLevel.MiniLevel[i].AddNew(content, shipData, 47, new Vector3(-1750 + 250 * (i1 - 11), 3900, 0), new Vector3(-1750 + 250 * (i1 - 11), 2750, 0), ref modelInstance);

                                                                }
                                                            }
                                                            // Slots 26 to 36 form the right side: each piece
                                                            // starts at x = 2650 with a second point at x =
                                                            // 1500, for y from 2750 down to 250.
                                                            for (int i1 = 26; i1 < 37; i1++)
                                                            {
                                                                if ((i1 != bgap) && (i1 != bgap + 1) && (i1 != bgap + 2))
                                                                {
                                                                    myLevel.MiniLevel[i].AddNew(content, shipData, 47, new Vector3(2650, 2750 - 250 * (i1 - 26), 0), new Vector3(1500, 2750 - 250 * (i1 - 26), 0), ref modelInstance);

                                                                }
                                                            }
                                                            // Slots 37 to 51 form the bottom: x runs from 1750
                                                            // down to -1750, starting at y = -900 with a second
                                                            // point at y = 250. On all four sides, each piece's
                                                            // second point is 1150 units nearer the middle than
                                                            // its first.
                                                            for (int i1 = 37; i1 < 52; i1++)
                                                            {
                                                                if ((i1 != bgap) && (i1 != bgap + 1) && (i1 != bgap + 2))
                                                                {
                                                                    myLevel.MiniLevel[i].AddNew(content, shipData, 47, new Vector3(1750 - 250 * (i1 - 37), -900, 0), new Vector3(1750 - 250 * (i1 - 37), 250, 0), ref modelInstance);
                                                                }
                                                            }

                                                        }
                                                    }
                                                    break;
                                                }
                                            // Phase 2 waits until TVect12.Y passes 4, then spawns
                                            // one model 47 each time TempV2 passes 0.4, 0.25 or
                                            // 0.15 at difficulty 1, 2 or 3.
                                            case 2:
                                                {
                                                    if (lIns.iData.TVect12.Y > 4)
                                                    {

                                                        switch (difficulty)
                                                        {
                                                            case 1:
                                                                {
                                                                    if (lIns.iData.TempV2 > 0.4f)
                                                                    {
                                                                        // localY is a random angle in degrees between -180
                                                                        // and 180. Since yaw and pitch are 0, the matrix is
                                                                        // a roll by -localY about the Z axis only.
                                                                        float localY = RandomBetween(-180, 180);
                                                                        Matrix localTransform = Matrix.CreateFromYawPitchRoll(
                                                                            MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(-localY));
                                                                        // -Up * 2500 plus (0, 1600, 0) puts the piece on a
                                                                        // circle of radius 2500 around (0, 1600, 0), and its
                                                                        // second point on the radius-1500 circle in the same
                                                                        // direction. With localY = 0, Up is (0, 1, 0), so
                                                                        // the piece starts at (0, -900, 0) with its second
                                                                        // point at (0, 100, 0).
                                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 47, -localTransform.Up * 2500 + new Vector3(0, 1600, 0), -localTransform.Up * 1500 + new Vector3(0, 1600, 0), ref modelInstance);

                                                                        // Resetting after each spawn gives one piece per
                                                                        // wait.
                                                                        lIns.iData.TempV2 = 0f;
                                                                    }
                                                                    break;
                                                                }
                                                            case 2:
                                                                {
                                                                    // Difficulty 2 uses a wait of 0.25 with the same
                                                                    // spawn.
                                                                    if (lIns.iData.TempV2 > 0.25f)
                                                                    {
                                                                        float localY = RandomBetween(-180, 180);
                                                                        Matrix localTransform = Matrix.CreateFromYawPitchRoll(
                                                                            MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(-localY));
                                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 47, -localTransform.Up * 2500 + new Vector3(0, 1600, 0), -localTransform.Up * 1500 + new Vector3(0, 1600, 0), ref modelInstance);

                                                                        lIns.iData.TempV2 = 0f;
                                                                    }
                                                                    break;
                                                                }
                                                            case 3:
                                                                {
                                                                    // Difficulty 3 uses the shortest wait, 0.15.
                                                                    if (lIns.iData.TempV2 > 0.15f)
                                                                    {
                                                                        float localY = RandomBetween(-180, 180);
                                                                        Matrix localTransform = Matrix.CreateFromYawPitchRoll(
                                                                            MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(-localY));
                                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 47, -localTransform.Up * 2500 + new Vector3(0, 1600, 0), -localTransform.Up * 1500 + new Vector3(0, 1600, 0), ref modelInstance);

                                                                        lIns.iData.TempV2 = 0f;
                                                                    }
                                                                    break;
                                                                }
                                                            default:
                                                                break;
                                                        }
                                                    }

                                                    break;
                                                }
                                            // Phase 4 also waits for TVect12.Y to pass 4, then
                                            // spawns one model 49 each time TempV2 passes 1.0, 0.6
                                            // or 0.3 at difficulty 1, 2 or 3.
                                            case 4:
                                                {

                                                    if (lIns.iData.TVect12.Y > 4)
                                                    {

                                                        switch (difficulty)
                                                        {
                                                            case 1:
                                                                {

                                                                    if (lIns.iData.TempV2 > 1.0f)
                                                                    {

                                                                        // TempV3, read as an integer, picks the edge: 1 is
                                                                        // the top (y = 4000), 2 the bottom (y = -500), 3 the
                                                                        // left (x = -2000) and 4 the right (x = 2000). The
                                                                        // position along that edge is random, between -2000
                                                                        // and 2000 in x or between -500 and 4000 in y.
                                                                        switch ((int)lIns.iData.TempV3)
                                                                        {
                                                                            case 1:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(RandomBetween(-2000, 2000), 4000, 0), Vector3.Zero, ref modelInstance);
                                                                                break;
                                                                            case 2:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(RandomBetween(-2000, 2000), -500, 0), Vector3.Zero, ref modelInstance);
                                                                                break;
                                                                            case 3:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(-2000, RandomBetween(-500, 4000), 0), Vector3.Zero, ref modelInstance);
                                                                                break;
                                                                            case 4:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(2000, RandomBetween(-500, 4000), 0), Vector3.Zero, ref modelInstance);
                                                                                break;

                                                                        }
                                                                        // After each wait TempV3 moves to the next edge and
                                                                        // wraps from 4 back to 1, so spawns come top,
                                                                        // bottom, left, right in turn. If TempV3 starts at
                                                                        // 0, the first wait spawns nothing and only moves it
                                                                        // to 1.
                                                                        lIns.iData.TempV2 = 0f;
                                                                        lIns.iData.TempV3 += 1f;

                                                                        // Any value above 4, including one that started
                                                                        // above 4, is set back to 1 here.
                                                                        if (lIns.iData.TempV3 > 4)
                                                                        {
                                                                            lIns.iData.TempV3 = 1;
                                                                        }

                                                                    }
                                                                    break;
                                                                }
                                                            case 2:
                                                                {
                                                                    if (lIns.iData.TempV2 > 0.6f)
                                                                    {

                                                                        // Difficulty 2 uses the same edge rotation with a
                                                                        // wait of 0.6.
                                                                        switch ((int)lIns.iData.TempV3)
                                                                        {
                                                                            case 1:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(RandomBetween(-2000, 2000), 4000, 0), Vector3.Zero, ref modelInstance);
                                                                                break;
                                                                            case 2:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(RandomBetween(-2000, 2000), -500, 0), Vector3.Zero, ref modelInstance);
                                                                                break;
                                                                            case 3:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(-2000, RandomBetween(-500, 4000), 0), Vector3.Zero, ref modelInstance);
                                                                                break;
                                                                            case 4:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(2000, RandomBetween(-500, 4000), 0), Vector3.Zero, ref modelInstance);
                                                                                break;

                                                                        }
                                                                        lIns.iData.TempV2 = 0f;
                                                                        lIns.iData.TempV3 += 1f;

                                                                        if (lIns.iData.TempV3 > 4)
                                                                        {
                                                                            lIns.iData.TempV3 = 1;
                                                                        }
                                                                    }

                                                                    break;
                                                                }
                                                            case 3:
                                                                {
                                                                    if (lIns.iData.TempV2 > 0.3f)
                                                                    {

                                                                        // Difficulty 3 uses the same edge rotation with a
                                                                        // wait of 0.3.
                                                                        switch ((int)lIns.iData.TempV3)
                                                                        {
                                                                            case 1:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(RandomBetween(-2000, 2000), 4000, 0), Vector3.Zero, ref modelInstance);
                                                                                break;
                                                                            case 2:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(RandomBetween(-2000, 2000), -500, 0), Vector3.Zero, ref modelInstance);
                                                                                break;
                                                                            case 3:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(-2000, RandomBetween(-500, 4000), 0), Vector3.Zero, ref modelInstance);
                                                                                break;
                                                                            case 4:
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 49, new Vector3(2000, RandomBetween(-500, 4000), 0), Vector3.Zero, ref modelInstance);
                                                                                break;

                                                                        }
                                                                        lIns.iData.TempV2 = 0f;
                                                                        lIns.iData.TempV3 += 1f;

                                                                        if (lIns.iData.TempV3 > 4)
                                                                        {
                                                                            lIns.iData.TempV3 = 1;
                                                                        }
                                                                    }


                                                                    break;
                                                                }
                                                            default:
                                                                break;
                                                        }
                                                    }



                                                    break;
                                                }
                                            default:
                                                break;
                                        }


                                        continue;
                                    }

                                    // Model 45: when an instance's TempV4 is exactly 1, the flag
                                    // is cleared, and each active, non-immune player ship within
                                    // 750 units loses 25 shield and gets full rumble on its
                                    // controller.
                                    if (myLevel.MiniLevel[i].Models[j].ModelID == 45)
                                    {
                                        // The scan covers every model 45 instance and runs once
                                        // for each active k. An instance's flag is cleared on its
                                        // first visit, so it damages at most once per call.
                                        for (int h1 = 0; h1 < myLevel.MiniLevel[i].Models[j].Instance.Count; h1++)
                                        {
                                            if (myLevel.MiniLevel[i].Models[j].Instance[h1].iData.TempV4 == 1)
                                            {
                                                myLevel.MiniLevel[i].Models[j].Instance[h1].iData.TempV4 = 0;
                                                // Reads playerShip[0] and playerShip[1] directly, so
                                                // the array needs at least two entries. The loss may
                                                // take the shield below 1, and the first pass turns
                                                // that into a death on the next call.
                                                if ((playerShip[0].Active == true) && (Vector3.Distance(myLevel.MiniLevel[i].Models[j].Instance[h1].iData.Position, playerShip[0].Position) < 750) && (playerShip[0].Immune == false))
                                                {
                                                    playerShip[0].Shield -= 25;
                                                    // Full-strength vibration on both motors of
                                                    // controller One; nothing in this method turns it
                                                    // off.
                                                    GamePad.SetVibration(PlayerIndex.One, 1.0f, 1.0f);
                                                    
                                                }

                                                // Player two gets the same test with its own
                                                // position and controller Two.
                                                if ((playerShip[1].Active == true) && (Vector3.Distance(myLevel.MiniLevel[i].Models[j].Instance[h1].iData.Position, playerShip[1].Position) < 750) && (playerShip[1].Immune == false))
                                                {
                                                    playerShip[1].Shield -= 25;
                                                    GamePad.SetVibration(PlayerIndex.Two, 1.0f, 1.0f);
                                                }
                                            }
                                        }
                                        continue;
                                    }

                                    // Model 4: while TempV1 is 0 or less, the instance bounces off
                                    // any instance of models 16, 17 or 18 in any active MiniLevel,
                                    // not only its own.
                                    if (myLevel.MiniLevel[i].Models[j].ModelID == 4)
                                    {
                                        if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 <= 0)
                                        {
                                            // The model 4 sphere uses modelInstance indexed by
                                            // model ID: its first mesh radius times the instance
                                            // Scale.
                                            BoundingSphere ProjSphere = new BoundingSphere(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                    modelInstance[myLevel.MiniLevel[i].Models[j].ModelID].Model.Meshes[0].BoundingSphere.Radius * myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale);

                                            // Every active MiniLevel is searched, so a bounce can
                                            // come from a model in a different MiniLevel.
                                            foreach (MiniLevel thisLevel in myLevel.MiniLevel)
                                            {
                                                if (thisLevel.Active == true)
                                                {
                                                    foreach (Models thisMod in thisLevel.Models)
                                                    {
                                                        if ((thisMod.ModelID == 16) || (thisMod.ModelID == 17) || (thisMod.ModelID == 18))
                                                        {

                                                            foreach (Instance thisIns in thisMod.Instance)
                                                            {
                                                                // The other model's sphere is shrunk to 0.6 of its
                                                                // scaled mesh radius.
                                                                BoundingSphere ShipSphere = new BoundingSphere(thisIns.iData.Position,
                                                                    modelInstance[thisMod.ModelID].Model.Meshes[0].BoundingSphere.Radius * thisIns.iData.Scale * 0.6f);

                                                                if (ProjSphere.Intersects(ShipSphere))
                                                                {
                                                                    // Predict the direction from the target position to this bullet.
                                                                    float xPos = myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position.X - thisIns.iData.Position.X;
                                                                    float yPos = myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position.Y - thisIns.iData.Position.Y;

                                                                    // bounceNormal points from the other model's centre to the
                                                                    // bullet in the XY plane. Both Normalize calls below
                                                                    // need non-zero input. A bullet with zero velocity,
                                                                    // or one centred exactly on the other model, would
                                                                    // give NaN components.
                                                                    Vector3 bounceNormal = new Vector3(xPos, yPos, 0);

                                                                    // Set velocity to direction.
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Velocity = -Vector3.Reflect(
                                                                        Vector3.Normalize(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Velocity), Vector3.Normalize(bounceNormal));

                                                                    // The new direction is the old direction mirrored
                                                                    // about the line of bounceNormal, then scaled to the
                                                                    // model's MaxSpeed. A unit velocity of (0.6, -0.8,
                                                                    // 0) against a normal of (1, 0, 0) gives 2 * 0.6 *
                                                                    // (1, 0, 0) - (0.6, -0.8, 0) = (0.6, 0.8, 0), which
                                                                    // becomes (0.6 * MaxSpeed, 0.8 * MaxSpeed, 0).
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Velocity *= myLevel.MiniLevel[i].Models[j].MaxSpeed;
                                                                    // A TempV1 of 0.01 fails the <= 0 test above, so
                                                                    // this instance is not bounced again until TempV1
                                                                    // returns to 0 or below. Within this scan, each
                                                                    // later overlapping sphere recomputes the velocity
                                                                    // from the one already bounced.
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 = 0.01f;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // continue ends this instance's second-pass handling.
                                        continue;
                                    }

                                }
                            }

                        }
                    }
                }
            }


            // Third pass: player shots first, then rams, for each active instance of each
            // non-friend model in an active MiniLevel. The instance count taken at the top of each
            // k decides whether k is stepped back at the end.
            for (int i = 0; i < myLevel.MiniLevel.Count; i++)
            {

                if (myLevel.MiniLevel[i].Active == true)
                {


                    for (int j = 0; j < myLevel.MiniLevel[i].Models.Count; j++)
                    {
                        if (myLevel.MiniLevel[i].Models[j].Friend == false)
                        {
                            // When the instance at k is removed, k is stepped back at the end of
                            // the body so that no instance is skipped.
                            for (int k = 0; k < myLevel.MiniLevel[i].Models[j].Instance.Count; k++)
                            {
                                // removeNow marks that the instance at k has been removed or, for
                                // models 44 and 45, that its shield took a shot. Either way it
                                // ends the shot loops early.
                                bool removeNow = false;
                                // The count shows whether a shot or a ram below has removed the
                                // instance at k.
                                int instanceCount = myLevel.MiniLevel[i].Models[j].Instance.Count;

                                // Inactive instances are not hit; the else branch only removes
                                // those that have fallen below y = -999.
                                if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.Active == true)
                                {



                                    // Target is the instance's hit sphere. It is built once and
                                    // used for all shots and ships below. Its radius is the first
                                    // mesh radius of modelInstance[ModelID] times the instance
                                    // Scale times a factor that depends on the model.
                                    BoundingSphere Target;

                                    // Models 6, 27 and 28 use half the radius: a mesh radius of
                                    // 200 at Scale 2 gives 200.
                                    if ((myLevel.MiniLevel[i].Models[j].ModelID == 6) || (myLevel.MiniLevel[i].Models[j].ModelID == 27) || (myLevel.MiniLevel[i].Models[j].ModelID == 28))
                                    {
                                        Target = new BoundingSphere(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                    modelInstance[myLevel.MiniLevel[i].Models[j].ModelID].Model.Meshes[0].BoundingSphere.Radius * myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale * 0.5f);
                                    }
                                    else if ((myLevel.MiniLevel[i].Models[j].ModelID == 12) 
                                        || (myLevel.MiniLevel[i].Models[j].ModelID == 13)
                                        || (myLevel.MiniLevel[i].Models[j].ModelID == 14)
                                        || (myLevel.MiniLevel[i].Models[j].ModelID == 15)
                                        || (myLevel.MiniLevel[i].Models[j].ModelID == 29)
                                        || (myLevel.MiniLevel[i].Models[j].ModelID == 30)
                                        || (myLevel.MiniLevel[i].Models[j].ModelID == 31)
                                        || (myLevel.MiniLevel[i].Models[j].ModelID == 32)
                                        || (myLevel.MiniLevel[i].Models[j].ModelID == 35)
                                        || (myLevel.MiniLevel[i].Models[j].ModelID == 44)
                                        || (myLevel.MiniLevel[i].Models[j].ModelID == 45))
                                    {
                                        // The models in this list use three quarters of the
                                        // radius: a mesh radius of 200 at Scale 2 gives 300.
                                        Target = new BoundingSphere(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                    modelInstance[myLevel.MiniLevel[i].Models[j].ModelID].Model.Meshes[0].BoundingSphere.Radius * myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale * 0.75f);
                                    }
                                    else if (myLevel.MiniLevel[i].Models[j].ModelID == 48)
                                    {
                                        // Model 48's sphere is centred 2400 units above its
                                        // position and uses 1.5 times the radius: 200 at Scale 2
                                        // gives 600.
                                        Target = new BoundingSphere(new Vector3(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position.X,
                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position.Y + 2400, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position.Z),
                                                                    modelInstance[myLevel.MiniLevel[i].Models[j].ModelID].Model.Meshes[0].BoundingSphere.Radius * myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale * 1.5f);
                                    }
                                    else
                                    {
                                        // Every other model uses the full scaled radius: 200 at
                                        // Scale 2 gives 400.
                                        Target = new BoundingSphere(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                   modelInstance[myLevel.MiniLevel[i].Models[j].ModelID].Model.Meshes[0].BoundingSphere.Radius * myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale);
                                    }

                                    // Walks all projectile groups. Once removeNow is set, the
                                    // break below stops later groups from being tested against an
                                    // instance that is gone or shielded.
                                    for (int l = 0; l < projectiles.Count; l++)
                                    {

                                        // Only player shots (ProjType.FBullet) are checked
                                        // here, and model 47 is never hit by them. Enemy shots and
                                        // power-ups were handled in the first pass.
                                        if ((projectiles[l].ProjType == ProjType.FBullet) && (myLevel.MiniLevel[i].Models[j].ModelID != 47))
                                        {
                                            // removeNow is cleared at the start of each FBullet
                                            // group.
                                            removeNow = false;
                                            // m walks the group's shots, and Count is read again
                                            // each loop because hits remove shots.
                                            for (int m = 0; m < projectiles[l].Instance.Count; m++)
                                            {
                                                // A shot that is used up below is removed from the
                                                // list; the count taken here shows when that has
                                                // happened.
                                                int shotCount = projectiles[l].Instance.Count;

                                                // The same OR-joined sector match as in the first
                                                // pass: sharing either stored cell lets the shot
                                                // through. Model 48 is also tested in the branch
                                                // after this block when the sectors do not match.
                                                if ((projectiles[l].Instance[m].iData.Sector.X == 
                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Sector.X) ||
                                                    (projectiles[l].Instance[m].iData.Sector.Y ==
                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Sector.Y))
                                                {
                                                    // removeNow is cleared for each shot; it is only set
                                                    // just before the breaks below.
                                                    removeNow = false;
                                                    // The shot's sphere is the group's first mesh radius
                                                    // times ProjectileScale, as in the first pass.
                                                    BoundingSphere ProjSphere = new BoundingSphere(projectiles[l].Instance[m].iData.Position,
                                                        projectiles[l].Model.Meshes[0].BoundingSphere.Radius * projectiles[l].ProjectileScale);



                                                    // Model 28: what a hit does depends on TempV2, read
                                                    // as an integer mode. Every intersecting shot is
                                                    // removed, whatever the mode.
                                                    if (myLevel.MiniLevel[i].Models[j].ModelID == 28)
                                                    {

                                                        if (Target.Intersects(ProjSphere))
                                                        {


                                                            // Modes 0 and 2 take damage, and mode 1 blocks it
                                                            // and shows a shield. Any other mode takes no damage
                                                            // but still removes the shot.
                                                            switch ((int)myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2)
                                                            {
                                                                // Every mode that is handled adds 20 bit particles
                                                                // at the shot first.
                                                                case 0:

                                                                    for (int v = 0; v < 20; v++)
                                                                    {
                                                                        particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                                    }

                                                                    // Damage rules: types 0, 42, 43 and 44 take
                                                                    // Weakness.W, X, Y and Z from HP and call Hit with
                                                                    // the shot's Scale times that value and 0 to 3. Type
                                                                    // 23 takes ProjectileDamage and calls Explode with
                                                                    // 4. Any other type takes ProjectileDamage and calls
                                                                    // Hit with 4. With W = 2 and X = 5, a type 0 shot
                                                                    // costs 2 HP and a type 42 shot costs 5.
                                                                    if (projectiles[l].ProjectileTypeID == 0)
                                                                    {

                                                                        // For these four types the group's ProjectileDamage
                                                                        // is not used at all; only the target model's
                                                                        // Weakness counts.
                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.W;
                                                                        Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.W, 0);
                                                                    }
                                                                    else if (projectiles[l].ProjectileTypeID == 42)
                                                                    {
                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.X;
                                                                        Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.X, 1);
                                                                    }
                                                                    else if (projectiles[l].ProjectileTypeID == 43)
                                                                    {
                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Y;
                                                                        Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Y, 2);
                                                                    }
                                                                    else if (projectiles[l].ProjectileTypeID == 44)
                                                                    {
                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Z;
                                                                        Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Z, 3);
                                                                    }
                                                                    else if (projectiles[l].ProjectileTypeID == 23)
                                                                    {
                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                                        // Explode receives 4, the shot's position, 1, 0.05
                                                                        // and the target's Weakness.
                                                                        Explode(4, projectiles[l].Instance[m].iData.Position,
                                                            1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                    }
                                                                    else
                                                                    {

                                                                        // Plain types subtract the group's ProjectileDamage
                                                                        // and call Hit with the unscaled shot Scale.
                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                                        Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale, 4);
                                                                    }

                                                                    break;
                                                                // Mode 1 does no HP damage. A LargeShieldParticles
                                                                // particle is placed at the target and turned toward
                                                                // the shot.
                                                                case 1:
                                                                    for (int v = 0; v < 20; v++)
                                                                    {
                                                                        particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                                    }
                                                                    // xPos and yPos point from the shot to the target.
                                                                    float xPos = myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position.X - projectiles[l].Instance[m].iData.Position.X;
                                                                    float yPos = myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position.Y - projectiles[l].Instance[m].iData.Position.Y;

                                                                    // Math.Atan2 takes the X difference first here, so
                                                                    // the angle is measured from the +Y axis toward +X,
                                                                    // in degrees. A shot straight below the target gives
                                                                    // xPos 0 and a positive yPos, so rot is 0 and the
                                                                    // particle turns by 180 degrees. A shot straight to
                                                                    // the left gives rot 90 and a turn of 270.
                                                                    float rot = (float)Math.Atan2(xPos, yPos) * 180 / (float)Math.PI;

                                                                    particles.LargeShieldParticles.AddParticle(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, Vector3.Zero, 1f, MathHelper.ToRadians(rot + 180));

                                                                    // A blocked type 23 shot still shows its explosion
                                                                    // but does no damage.
                                                                    if (projectiles[l].ProjectileTypeID == 23)
                                                                    {
                                                                        Explode(4, projectiles[l].Instance[m].iData.Position,
                                                            1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                    }

                                                                    break;
                                                                // Mode 2 damages like mode 0, except that plain
                                                                // types show an EnergyBallParticles particle instead
                                                                // of calling Hit.
                                                                case 2:

                                                                    for (int v = 0; v < 20; v++)
                                                                    {
                                                                        particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                                    }

                                                                    if (projectiles[l].ProjectileTypeID == 0)
                                                                    {

                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.W;
                                                                        Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.W, 0);
                                                                    }
                                                                    else if (projectiles[l].ProjectileTypeID == 42)
                                                                    {
                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.X;
                                                                        Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.X, 1);
                                                                    }
                                                                    else if (projectiles[l].ProjectileTypeID == 43)
                                                                    {
                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Y;
                                                                        Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Y, 2);
                                                                    }
                                                                    else if (projectiles[l].ProjectileTypeID == 44)
                                                                    {
                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Z;
                                                                        Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Z, 3);
                                                                    }
                                                                    else if (projectiles[l].ProjectileTypeID == 23)
                                                                    {
                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                                        Explode(4, projectiles[l].Instance[m].iData.Position,
                                                            1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                    }
                                                                    else
                                                                    {
                                                                        // The damage matches mode 0; only the visual effect
                                                                        // differs.
                                                                        myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                                        particles.EnergyBallParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                                    }
                                                                    break;



                                                            }



                                                            // HP below 1 destroys the target. The shot's owner
                                                            // gets the model's Score, Explode receives
                                                            // WeaponType, the position, Scale, DistortScale and
                                                            // Weakness, and the instance is removed. HP 3 hit
                                                            // for 5 ends at -2 and the target dies.
                                                            if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP < 1f)
                                                            {
                                                                // Owner indexes score directly, so it has to be a
                                                                // valid player index.
                                                                score[projectiles[l].Instance[m].iData.Owner] += myLevel.MiniLevel[i].Models[j].Score;
                                                                Explode(myLevel.MiniLevel[i].Models[j].WeaponType,
                                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale,
                                                            myLevel.MiniLevel[i].Models[j].DistortScale, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                myLevel.MiniLevel[i].Models[j].Instance.RemoveAt(k);
                                                                // removeNow ends both shot loops, since nothing is
                                                                // left at k to test.
                                                                removeNow = true;
                                                            }

                                                            // The shot is removed last because the kill code
                                                            // above reads its Owner.
                                                            projectiles[l].Instance.RemoveAt(m);


                                                        }
                                                    }
                                                    else if (myLevel.MiniLevel[i].Models[j].ModelID == 22)
                                                    {

                                                        // Model 22: four parts, with health in TempV1 to
                                                        // TempV4 and 220-unit spheres at TVect1 to TVect4,
                                                        // are tested in order. The body is only hit once all
                                                        // four are below 1.
                                                        if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 > 0)
                                                        {
                                                            // The part sphere has a fixed radius of 220
                                                            // regardless of the model's scale.
                                                            BoundingSphere Sub1 = new BoundingSphere(myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect1, 220f);

                                                            // The first part needs no count guard, because no
                                                            // shot has been removed yet in this step.
                                                            if (Sub1.Intersects(ProjSphere))
                                                            {

                                                                for (int v = 0; v < 20; v++)
                                                                {
                                                                    particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                                }
                                                                if (projectiles[l].ProjectileTypeID == 0)
                                                                {

                                                                    // The damage rules match model 28, but they lower
                                                                    // this part's health instead of HP.
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 -= myLevel.MiniLevel[i].Models[j].Weakness.W;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.W, 0);

                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 42)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 -= myLevel.MiniLevel[i].Models[j].Weakness.X;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.X, 1);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 43)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 -= myLevel.MiniLevel[i].Models[j].Weakness.Y;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Y, 2);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 44)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 -= myLevel.MiniLevel[i].Models[j].Weakness.Z;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Z, 3);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 23)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 -= projectiles[l].ProjectileDamage;
                                                                    Explode(4, projectiles[l].Instance[m].iData.Position,
                                                            1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                }
                                                                else
                                                                {

                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 -= projectiles[l].ProjectileDamage;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale, 4);
                                                                }

                                                                // Each part hit scores 1 for the shot's owner, read
                                                                // before the shot is removed.
                                                                score[projectiles[l].Instance[m].iData.Owner]++;
                                                                projectiles[l].Instance.RemoveAt(m);

                                                                // A part below 1 explodes at its point using the
                                                                // model's WeaponType and Weakness, with 4 and 0.25.
                                                                if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 < 1)
                                                                {
                                                                    Explode(myLevel.MiniLevel[i].Models[j].WeaponType, myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect1,
                                                                        4, 0.25f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                    // The part's point moves to (-3000, 5000, 0). A part
                                                                    // left with health between 0 and 1 still passes its
                                                                    // > 0 test, but its sphere now sits at that point.
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect1 = new Vector3(-3000, 5000, 0);
                                                                }
                                                            }
                                                        }

                                                        // The second part uses TempV2 for health and TVect2
                                                        // for its point.
                                                        if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2 > 0)
                                                        {
                                                            // The same 220-unit sphere, at TVect2.
                                                            BoundingSphere Sub1 = new BoundingSphere(myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect2, 220f);

                                                            // An earlier part in this same pass may already have
                                                            // used up this shot. The count check keeps a shot
                                                            // to one part, and keeps the next shot, now at
                                                            // index m, from being taken in its place.
                                                            if ((Sub1.Intersects(ProjSphere)) && (projectiles[l].Instance.Count == shotCount))
                                                            {

                                                                for (int v = 0; v < 20; v++)
                                                                {
                                                                    particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                                }
                                                                if (projectiles[l].ProjectileTypeID == 0)
                                                                {

                                                                    // The Weakness components are subtracted from
                                                                    // TempV2, as for the first part.
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2 -= myLevel.MiniLevel[i].Models[j].Weakness.W;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.W, 0);

                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 42)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2 -= myLevel.MiniLevel[i].Models[j].Weakness.X;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.X, 1);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 43)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2 -= myLevel.MiniLevel[i].Models[j].Weakness.Y;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Y, 2);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 44)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2 -= myLevel.MiniLevel[i].Models[j].Weakness.Z;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Z, 3);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 23)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2 -= projectiles[l].ProjectileDamage;
                                                                    Explode(4, projectiles[l].Instance[m].iData.Position,
                                                            1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                }
                                                                else
                                                                {

                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2 -= projectiles[l].ProjectileDamage;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale, 4);
                                                                }
                                                                // Scored before the shot is removed, since the score
                                                                // reads its Owner.
                                                                score[projectiles[l].Instance[m].iData.Owner]++;
                                                                projectiles[l].Instance.RemoveAt(m);

                                                                // The same break-up as the first part, at TVect2.
                                                                if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2 < 1)
                                                                {
                                                                    Explode(myLevel.MiniLevel[i].Models[j].WeaponType, myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect2,
                                                                        4, 0.25f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                    // The point is moved away, so the sphere no longer
                                                                    // sits on the model.
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect2 = new Vector3(-3000, 5000, 0);
                                                                }
                                                            }

                                                        }

                                                        // The third part uses TempV3 and TVect3.
                                                        if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 > 0)
                                                        {
                                                            BoundingSphere Sub1 = new BoundingSphere(myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect3, 220f);

                                                            // This is the same guard as for the second part:
                                                            // an earlier part may already have taken the shot.
                                                            if ((Sub1.Intersects(ProjSphere)) && (projectiles[l].Instance.Count == shotCount))
                                                            {

                                                                for (int v = 0; v < 20; v++)
                                                                {
                                                                    particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                                }
                                                                if (projectiles[l].ProjectileTypeID == 0)
                                                                {

                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 -= myLevel.MiniLevel[i].Models[j].Weakness.W;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.W, 0);

                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 42)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 -= myLevel.MiniLevel[i].Models[j].Weakness.X;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.X, 1);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 43)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 -= myLevel.MiniLevel[i].Models[j].Weakness.Y;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Y, 2);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 44)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 -= myLevel.MiniLevel[i].Models[j].Weakness.Z;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Z, 3);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 23)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 -= projectiles[l].ProjectileDamage;
                                                                    Explode(4, projectiles[l].Instance[m].iData.Position,
                                                            1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                }
                                                                else
                                                                {

                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 -= projectiles[l].ProjectileDamage;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale, 4);
                                                                }
                                                                // A hit on the third part scores 1 for the shot's
                                                                // owner.
                                                                score[projectiles[l].Instance[m].iData.Owner]++;
                                                                projectiles[l].Instance.RemoveAt(m);

                                                                if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 < 1)
                                                                {
                                                                    Explode(myLevel.MiniLevel[i].Models[j].WeaponType, myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect3,
                                                                        4, 0.25f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                    // The third part's point moves to the same far point
                                                                    // as the others.
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect3 = new Vector3(-3000, 5000, 0);
                                                                }
                                                            }

                                                        }

                                                        // The fourth part uses TempV4 and TVect4.
                                                        if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV4 > 0)
                                                        {
                                                            BoundingSphere Sub1 = new BoundingSphere(myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect4, 220f);

                                                            // This is the same guard again: any of the first
                                                            // three parts may already have taken the shot.
                                                            if ((Sub1.Intersects(ProjSphere)) && (projectiles[l].Instance.Count == shotCount))
                                                            {

                                                                for (int v = 0; v < 20; v++)
                                                                {
                                                                    particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                                }
                                                                if (projectiles[l].ProjectileTypeID == 0)
                                                                {

                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV4 -= myLevel.MiniLevel[i].Models[j].Weakness.W;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.W, 0);

                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 42)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV4 -= myLevel.MiniLevel[i].Models[j].Weakness.X;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.X, 1);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 43)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV4 -= myLevel.MiniLevel[i].Models[j].Weakness.Y;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Y, 2);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 44)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV4 -= myLevel.MiniLevel[i].Models[j].Weakness.Z;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Z, 3);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 23)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV4 -= projectiles[l].ProjectileDamage;
                                                                    Explode(4, projectiles[l].Instance[m].iData.Position,
                                                            1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                }
                                                                else
                                                                {

                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV4 -= projectiles[l].ProjectileDamage;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale, 4);
                                                                }
                                                                // A hit on the fourth part scores 1 for the shot's
                                                                // owner.
                                                                score[projectiles[l].Instance[m].iData.Owner]++;
                                                                projectiles[l].Instance.RemoveAt(m);

                                                                if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV4 < 1)
                                                                {
                                                                    Explode(myLevel.MiniLevel[i].Models[j].WeaponType, myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect4,
                                                                        4, 0.25f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                    // After this, a fourth part below 1 no longer blocks
                                                                    // the body test below.
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.TVect4 = new Vector3(-3000, 5000, 0);
                                                                }
                                                            }

                                                        }

                                                        // The body only opens once all four parts are below
                                                        // 1. A part at 0.5 counts as broken here even though
                                                        // its own > 0 test still runs.
                                                        if ((myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV1 < 1) &&
                                                            (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV2 < 1) &&
                                                            (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 < 1) &&
                                                            (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV4 < 1))
                                                        {
                                                            // The body sphere uses the model's Scale, not the
                                                            // instance's, times a quarter of the first mesh
                                                            // radius.
                                                            BoundingSphere ShipSphere = new BoundingSphere(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                    modelInstance[myLevel.MiniLevel[i].Models[j].ModelID].Model.Meshes[0].BoundingSphere.Radius * myLevel.MiniLevel[i].Models[j].Scale * 0.25f);

                                                            // Any of the four parts may already have taken the
                                                            // shot, so the count is checked again before the
                                                            // core is tested.
                                                            if ((ShipSphere.Intersects(ProjSphere)) && (projectiles[l].Instance.Count == shotCount))
                                                            {

                                                                for (int v = 0; v < 20; v++)
                                                                {
                                                                    particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                                }
                                                                if (projectiles[l].ProjectileTypeID == 0)
                                                                {

                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.W;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.W, 0);

                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 42)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.X;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.X, 1);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 43)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Y;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Y, 2);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 44)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Z;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Z, 3);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 23)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                                    Explode(4, projectiles[l].Instance[m].iData.Position,
                                                            1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                }
                                                                else
                                                                {

                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale, 4);
                                                                }

                                                                // Every body hit scores 1, and a kill adds the
                                                                // model's Score on top.
                                                                score[projectiles[l].Instance[m].iData.Owner]++;
                                                                if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP < 1f)
                                                                {
                                                                    score[projectiles[l].Instance[m].iData.Owner] += myLevel.MiniLevel[i].Models[j].Score;
                                                                    Explode(myLevel.MiniLevel[i].Models[j].WeaponType,
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale,
                                                                    myLevel.MiniLevel[i].Models[j].DistortScale,
                                                                    myLevel.MiniLevel[i].Models[j].Weakness);
                                                                    // Removing the instance ends the shot loops through
                                                                    // removeNow, and the count check at the end steps k
                                                                    // back.
                                                                    myLevel.MiniLevel[i].Models[j].Instance.RemoveAt(k);
                                                                    removeNow = true;
                                                                }
                                                                // The shot is removed after the kill so that the
                                                                // score can read its Owner.
                                                                projectiles[l].Instance.RemoveAt(m);
                                                            }
                                                        }
                                                    }
                                                    else if ((myLevel.MiniLevel[i].Models[j].ModelID == 44) || (myLevel.MiniLevel[i].Models[j].ModelID == 45))
                                                    {
                                                        // Models 44 and 45 can only be damaged while TempV3
                                                        // is exactly 1; otherwise their shield takes the
                                                        // shot.
                                                        if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.TempV3 == 1)
                                                        {

                                                            if (Target.Intersects(ProjSphere))
                                                            {

                                                                for (int v = 0; v < 20; v++)
                                                                {
                                                                    particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                                }
                                                                // Open state: the standard damage rules against HP.
                                                                if (projectiles[l].ProjectileTypeID == 0)
                                                                {

                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.W;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.W, 0);

                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 42)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.X;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.X, 1);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 43)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Y;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Y, 2);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 44)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Z;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Z, 3);
                                                                }
                                                                else if (projectiles[l].ProjectileTypeID == 23)
                                                                {
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                                    Explode(4, projectiles[l].Instance[m].iData.Position,
                                                            1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                }
                                                                else
                                                                {

                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                                    Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale, 4);
                                                                }

                                                                // Each damaging hit scores 1, before any kill bonus.
                                                                score[projectiles[l].Instance[m].iData.Owner] += 1;
                                                                if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP < 1f)
                                                                {


                                                                    score[projectiles[l].Instance[m].iData.Owner] += myLevel.MiniLevel[i].Models[j].Score;
                                                                    Explode(myLevel.MiniLevel[i].Models[j].WeaponType,
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale,
                                                                    myLevel.MiniLevel[i].Models[j].DistortScale,
                                                                    myLevel.MiniLevel[i].Models[j].Weakness);
                                                                    // Removed on a kill; removeNow ends the shot loops.
                                                                    myLevel.MiniLevel[i].Models[j].Instance.RemoveAt(k);
                                                                    removeNow = true;
                                                                }

                                                                projectiles[l].Instance.RemoveAt(m);


                                                            }
                                                        }
                                                        else
                                                        {

                                                            // Shielded state: no damage. A ShielderParticles
                                                            // particle is turned toward the shot, with the same
                                                            // angle rule as model 28's mode 1.
                                                            if (Target.Intersects(ProjSphere))
                                                            {

                                                                for (int v = 0; v < 20; v++)
                                                                {
                                                                    particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                                }
                                                                float xPos = myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position.X - projectiles[l].Instance[m].iData.Position.X;
                                                                float yPos = myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position.Y - projectiles[l].Instance[m].iData.Position.Y;

                                                                float rot = (float)Math.Atan2(xPos, yPos) * 180 / (float)Math.PI;

                                                                particles.ShielderParticles.AddParticle(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, Vector3.Zero, 1f, MathHelper.ToRadians(rot + 180));

                                                                // A type 23 shot still explodes on the shield.
                                                                if (projectiles[l].ProjectileTypeID == 23)
                                                                {
                                                                    Explode(4, projectiles[l].Instance[m].iData.Position,
                                                            1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                                }
                                                                // The shot is removed and removeNow is set, yet the
                                                                // instance stays. No further shot or group is tested
                                                                // against it in this call, k is not stepped back
                                                                // because the instance count is unchanged, and the
                                                                // ram tests below still run.
                                                                projectiles[l].Instance.RemoveAt(m);
                                                                removeNow = true;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {


                                                        // Every other model, including model 48 when its
                                                        // sector matches, uses the plain damage rules
                                                        // against Target.
                                                        if (Target.Intersects(ProjSphere))
                                                        {

                                                            for (int v = 0; v < 20; v++)
                                                            {
                                                                particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                            }
                                                            if (projectiles[l].ProjectileTypeID == 0)
                                                            {

                                                                myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.W;
                                                                Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.W, 0);

                                                            }
                                                            else if (projectiles[l].ProjectileTypeID == 42)
                                                            {
                                                                myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.X;
                                                                Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.X, 1);
                                                            }
                                                            else if (projectiles[l].ProjectileTypeID == 43)
                                                            {
                                                                myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Y;
                                                                Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Y, 2);
                                                            }
                                                            else if (projectiles[l].ProjectileTypeID == 44)
                                                            {
                                                                myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Z;
                                                                Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Z, 3);
                                                            }
                                                            else if (projectiles[l].ProjectileTypeID == 23)
                                                            {
                                                                myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                                Explode(4, projectiles[l].Instance[m].iData.Position,
                                                            1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                            }
                                                            else
                                                            {

                                                                myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                                Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale, 4);
                                                            }

                                                            // Each hit scores 1 for the owner, and a kill adds
                                                            // the model's Score.
                                                            score[projectiles[l].Instance[m].iData.Owner]++;
                                                            if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP < 1f)
                                                            {
                                                                score[projectiles[l].Instance[m].iData.Owner] += myLevel.MiniLevel[i].Models[j].Score;
                                                                // Models 16, 17 and 18 die with DustExplode and the
                                                                // BlowUp sound instead of Explode.
                                                                if ((myLevel.MiniLevel[i].Models[j].ModelID == 16) || (myLevel.MiniLevel[i].Models[j].ModelID == 17) || (myLevel.MiniLevel[i].Models[j].ModelID == 18))
                                                                {
                                                                    DustExplode(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale);
                                                                    // The sound only plays while audio.SoundToggle is
                                                                    // true.
                                                                    if (audio.SoundToggle == true)
                                                                    {
                                                                        audio.BlowUp.Play();
                                                                    }

                                                                    // Model 16 splits into three model 17 instances at
                                                                    // its position, each with a zero vector.
                                                                    if (myLevel.MiniLevel[i].Models[j].ModelID == 16)
                                                                    {
                                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 17, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, Vector3.Zero, ref modelInstance);
                                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 17, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, Vector3.Zero, ref modelInstance);
                                                                        myLevel.MiniLevel[i].AddNew(content, shipData, 17, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, Vector3.Zero, ref modelInstance);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    Explode(myLevel.MiniLevel[i].Models[j].WeaponType,
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale,
                                                                    myLevel.MiniLevel[i].Models[j].DistortScale,
                                                                    myLevel.MiniLevel[i].Models[j].Weakness);
                                                                }
                                                                // The removal comes after the split, because the
                                                                // spawns read Instance[k]'s position.
                                                                myLevel.MiniLevel[i].Models[j].Instance.RemoveAt(k);
                                                                removeNow = true;
                                                            }

                                                            projectiles[l].Instance.RemoveAt(m);


                                                        }
                                                    }
                                                }
                                                else if (myLevel.MiniLevel[i].Models[j].ModelID == 48)
                                                {
                                                    // ProjSphere is declared inside the sector block, so
                                                    // this branch builds an equal sphere of its own.
                                                    BoundingSphere ProjSphere2 = new BoundingSphere(projectiles[l].Instance[m].iData.Position,
                                                               projectiles[l].Model.Meshes[0].BoundingSphere.Radius * projectiles[l].ProjectileScale);

                                                    // This branch only runs when the sector test failed.
                                                    // Together with the general branch, it means model
                                                    // 48 is tested against every player shot.
                                                    if (Target.Intersects(ProjSphere2))
                                                    {

                                                        for (int v = 0; v < 20; v++)
                                                        {
                                                            particles.BitParticles.AddParticle(projectiles[l].Instance[m].iData.Position, Vector3.Zero, 1f, 0);
                                                        }

                                                        if (projectiles[l].ProjectileTypeID == 0)
                                                        {

                                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.W;
                                                            Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.W, 0);

                                                        }
                                                        else if (projectiles[l].ProjectileTypeID == 42)
                                                        {
                                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.X;
                                                            Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.X, 1);
                                                        }
                                                        else if (projectiles[l].ProjectileTypeID == 43)
                                                        {
                                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Y;
                                                            Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Y, 2);
                                                        }
                                                        else if (projectiles[l].ProjectileTypeID == 44)
                                                        {
                                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= myLevel.MiniLevel[i].Models[j].Weakness.Z;
                                                            Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale * myLevel.MiniLevel[i].Models[j].Weakness.Z, 3);
                                                        }
                                                        else if (projectiles[l].ProjectileTypeID == 23)
                                                        {
                                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                            Explode(4, projectiles[l].Instance[m].iData.Position,
                                                        1f, 0.05f, myLevel.MiniLevel[i].Models[j].Weakness);
                                                        }
                                                        else
                                                        {

                                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP -= projectiles[l].ProjectileDamage;
                                                            Hit(projectiles[l].Instance[m].iData.Position, projectiles[l].Instance[m].iData.Scale, 4);
                                                        }

                                                        // Each hit scores 1, and a kill adds the model's
                                                        // Score.
                                                        score[projectiles[l].Instance[m].iData.Owner] += 1;
                                                        if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP < 1f)
                                                        {


                                                            score[projectiles[l].Instance[m].iData.Owner] += myLevel.MiniLevel[i].Models[j].Score;
                                                            Explode(myLevel.MiniLevel[i].Models[j].WeaponType,
                                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                            myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale,
                                                            myLevel.MiniLevel[i].Models[j].DistortScale,
                                                            myLevel.MiniLevel[i].Models[j].Weakness);
                                                            // Removed on a kill, with removeNow set to end the
                                                            // loops.
                                                            myLevel.MiniLevel[i].Models[j].Instance.RemoveAt(k);
                                                            removeNow = true;
                                                        }

                                                        projectiles[l].Instance.RemoveAt(m);


                                                    }
                                                }
                                                // m is stepped back after a used-up shot, so the
                                                // shot that slid into slot m is tested too.
                                                if (projectiles[l].Instance.Count < shotCount)
                                                {
                                                    m--;
                                                }
                                                // Stops testing further shots once the instance is
                                                // gone or shielded; the group loop breaks on the
                                                // same flag.
                                                if (removeNow == true)
                                                {
                                                    break;
                                                }
                                            }
                                            // Leaves the projectile-group loop as well, so the ram
                                            // tests below run next.
                                            if (removeNow == true)
                                            {
                                                break;
                                            }


                                        }
                                    }

                                    // Models 21, 23 and 34 never collide with ships and skip the
                                    // ship loop.
                                    if ((myLevel.MiniLevel[i].Models[j].ModelID != 21) && 
                                        (myLevel.MiniLevel[i].Models[j].ModelID != 23) && (myLevel.MiniLevel[i].Models[j].ModelID != 34))
                                    {
                                        // Each active, living ship gets its sector recomputed with
                                        // the same two grids as in the first pass.
                                        for (int l = 0; l < playerShip.Length; l++)
                                        {
                                            if ((playerShip[l].Active == true) && (playerShip[l].Dead == false))
                                            {


                                                // The same scheme as the first pass: a ship at (500,
                                                // 2500) gets 6 and 28 again.
                                                Vector2 sector = Vector2.Zero;
                                                // 4 by 4 grid: columns split at X = -1000, 0 and
                                                // 1000, rows at Y = 1000, 2000 and 3000, value row *
                                                // 4 + column.
                                                if (playerShip[l].Position.X > 1000)
                                                {
                                                    if (playerShip[l].Position.Y > 3000)
                                                    {
                                                        sector.X = 3;
                                                    }
                                                    else if (playerShip[l].Position.Y > 2000)
                                                    {
                                                        sector.X = 7;
                                                    }
                                                    else if (playerShip[l].Position.Y > 1000)
                                                    {
                                                        sector.X = 11;
                                                    }
                                                    else
                                                    {
                                                        sector.X = 15;
                                                    }

                                                }
                                                else if (playerShip[l].Position.X > 0)
                                                {
                                                    if (playerShip[l].Position.Y > 3000)
                                                    {
                                                        sector.X = 2;
                                                    }
                                                    else if (playerShip[l].Position.Y > 2000)
                                                    {
                                                        sector.X = 6;
                                                    }
                                                    else if (playerShip[l].Position.Y > 1000)
                                                    {
                                                        sector.X = 10;
                                                    }
                                                    else
                                                    {
                                                        sector.X = 14;
                                                    }

                                                }
                                                else if (playerShip[l].Position.X > -1000)
                                                {
                                                    if (playerShip[l].Position.Y > 3000)
                                                    {
                                                        sector.X = 1;
                                                    }
                                                    else if (playerShip[l].Position.Y > 2000)
                                                    {
                                                        sector.X = 5;
                                                    }
                                                    else if (playerShip[l].Position.Y > 1000)
                                                    {
                                                        sector.X = 9;
                                                    }
                                                    else
                                                    {
                                                        sector.X = 13;
                                                    }
                                                }
                                                else
                                                {
                                                    if (playerShip[l].Position.Y > 3000)
                                                    {
                                                        sector.X = 0;
                                                    }
                                                    else if (playerShip[l].Position.Y > 2000)
                                                    {
                                                        sector.X = 4;
                                                    }
                                                    else if (playerShip[l].Position.Y > 1000)
                                                    {
                                                        sector.X = 8;
                                                    }
                                                    else
                                                    {
                                                        sector.X = 12;
                                                    }
                                                }

                                                // Half-shifted 5 by 5 grid: columns split at X =
                                                // -1500, -500, 500 and 1500, rows at Y = 500, 1500,
                                                // 2500 and 3500, value 16 + row * 5 + column.
                                                if (playerShip[l].Position.X > 1500)
                                                {
                                                    if (playerShip[l].Position.Y > 3500)
                                                    {
                                                        sector.Y = 20;
                                                    }
                                                    else if (playerShip[l].Position.Y > 2500)
                                                    {
                                                        sector.Y = 25;
                                                    }
                                                    else if (playerShip[l].Position.Y > 1500)
                                                    {
                                                        sector.Y = 30;
                                                    }
                                                    else if (playerShip[l].Position.Y > 500)
                                                    {
                                                        sector.Y = 35;
                                                    }
                                                    else
                                                    {
                                                        sector.Y = 40;
                                                    }

                                                }
                                                else if (playerShip[l].Position.X > 500)
                                                {
                                                    if (playerShip[l].Position.Y > 3500)
                                                    {
                                                        sector.Y = 19;
                                                    }
                                                    else if (playerShip[l].Position.Y > 2500)
                                                    {
                                                        sector.Y = 24;
                                                    }
                                                    else if (playerShip[l].Position.Y > 1500)
                                                    {
                                                        sector.Y = 29;
                                                    }
                                                    else if (playerShip[l].Position.Y > 500)
                                                    {
                                                        sector.Y = 34;
                                                    }
                                                    else
                                                    {
                                                        sector.Y = 39;
                                                    }

                                                }
                                                else if (playerShip[l].Position.X > -500)
                                                {
                                                    if (playerShip[l].Position.Y > 3500)
                                                    {
                                                        sector.Y = 18;
                                                    }
                                                    else if (playerShip[l].Position.Y > 2500)
                                                    {
                                                        sector.Y = 23;
                                                    }
                                                    else if (playerShip[l].Position.Y > 1500)
                                                    {
                                                        sector.Y = 28;
                                                    }
                                                    else if (playerShip[l].Position.Y > 500)
                                                    {
                                                        sector.Y = 33;
                                                    }
                                                    else
                                                    {
                                                        sector.Y = 38;
                                                    }
                                                }
                                                else if (playerShip[l].Position.X > -1500)
                                                {
                                                    if (playerShip[l].Position.Y > 3500)
                                                    {
                                                        sector.Y = 17;
                                                    }
                                                    else if (playerShip[l].Position.Y > 2500)
                                                    {
                                                        sector.Y = 22;
                                                    }
                                                    else if (playerShip[l].Position.Y > 1500)
                                                    {
                                                        sector.Y = 27;
                                                    }
                                                    else if (playerShip[l].Position.Y > 500)
                                                    {
                                                        sector.Y = 32;
                                                    }
                                                    else
                                                    {
                                                        sector.Y = 37;
                                                    }
                                                }
                                                else
                                                {
                                                    if (playerShip[l].Position.Y > 3500)
                                                    {
                                                        sector.Y = 16;

                                                    }
                                                    else if (playerShip[l].Position.Y > 2500)
                                                    {
                                                        sector.Y = 21;
                                                    }
                                                    else if (playerShip[l].Position.Y > 1500)
                                                    {
                                                        sector.Y = 26;
                                                    }
                                                    else if (playerShip[l].Position.Y > 500)
                                                    {
                                                        sector.Y = 31;
                                                    }
                                                    else
                                                    {
                                                        sector.Y = 36;
                                                    }
                                                }

                                                // The instance at k may already have been removed in
                                                // this call, either by a shot above or by the ram of
                                                // an earlier ship in this loop. Slot k then holds the
                                                // next instance, so the count is checked before
                                                // Instance[k] is read.
                                                if (instanceCount == myLevel.MiniLevel[i].Models[j].Instance.Count)
                                                {
                                                    // Guards against an empty list before Instance[k] is
                                                    // read.
                                                    if (myLevel.MiniLevel[i].Models[j].Instance.Count > 0)
                                                    {
                                                        // The same OR-joined sector match as for shots,
                                                        // using the instance's stored sectors.
                                                        if ((myLevel.MiniLevel[i].Models[j].Instance[k].iData.Sector.X == sector.X) || (sector.Y == myLevel.MiniLevel[i].Models[j].Instance[k].iData.Sector.Y))
                                                        {

                                                            // The same 0.1-scaled ship sphere as in the first
                                                            // pass.
                                                            BoundingSphere playerBounds =
                                                         new BoundingSphere(playerShip[l].Position,
                                                          playerShip[l].Model.Meshes[0].BoundingSphere.Radius * 0.1f);

                                                            // A ram needs Target to overlap the ship. An immune
                                                            // ship that overlaps gets nothing, and the model 41
                                                            // and 48 branches below are not tried for it.
                                                            if (Target.Intersects(playerBounds))
                                                            {
                                                                if (playerShip[l].Immune == false)
                                                                {
                                                                    // The old shield is kept so that each side loses
                                                                    // what the other had. With shield 60 and HP 25, the
                                                                    // ship drops to 35 and the enemy to -35, so it dies.
                                                                    // With shield 30 and HP 100, the ship drops to -70
                                                                    // and the enemy survives with 70.
                                                                    float playerShield = playerShip[l].Shield;
                                                                    // Shield gets the ship's position, the enemy's
                                                                    // position and the ship's Scale.
                                                                    Shield(playerShip[l].Position, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, playerShip[l].Scale);
                                                                    // A shield pushed below 1 here is turned into a
                                                                    // death by the first pass on the next call.
                                                                    playerShip[l].Shield -= myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP;
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP = myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP - playerShield;
                                                                    for (int v = 0; v < 20; v++)
                                                                    {
                                                                        particles.BitParticles.AddParticle(playerShip[l].Position, Vector3.Zero, 1f, 0);
                                                                    }
                                                                    // HP of exactly 0 also destroys here, whereas the
                                                                    // shot tests need HP below 1.
                                                                    if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP <= 0f)
                                                                    {
                                                                        // The ram credits the ramming player, index l.
                                                                        score[l] += myLevel.MiniLevel[i].Models[j].Score;
                                                                        if ((myLevel.MiniLevel[i].Models[j].ModelID == 16) || (myLevel.MiniLevel[i].Models[j].ModelID == 17) || (myLevel.MiniLevel[i].Models[j].ModelID == 18))
                                                                        {
                                                                            DustExplode(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale);
                                                                            if (audio.SoundToggle == true)
                                                                            {
                                                                                audio.BlowUp.Play();
                                                                            }

                                                                            if (myLevel.MiniLevel[i].Models[j].ModelID == 16)
                                                                            {
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 17, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, Vector3.Zero, ref modelInstance);
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 17, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, Vector3.Zero, ref modelInstance);
                                                                                myLevel.MiniLevel[i].AddNew(content, shipData, 17, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, Vector3.Zero, ref modelInstance);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            Explode(myLevel.MiniLevel[i].Models[j].WeaponType,
                                                                         myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                         myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale,
                                                                         myLevel.MiniLevel[i].Models[j].DistortScale,
                                                                         myLevel.MiniLevel[i].Models[j].Weakness);
                                                                        }
                                                                        // Removal is picked up by the count checks: later
                                                                        // ships skip this slot, and k is stepped back.
                                                                        myLevel.MiniLevel[i].Models[j].Instance.RemoveAt(k);
                                                                    }


                                                                    // Player index 0 steps p1LeftRumble and p1RightRumble and rumbles
                                                                    // controller One. Index 1 steps p2LeftRumble and p2RightRumble and
                                                                    // rumbles controller Two. Both happen even when the
                                                                    // enemy survives the ram.
                                                                    if (l == 0)
                                                                    {
                                                                        p1LeftRumble++;
                                                                        p1RightRumble++;
                                                                        GamePad.SetVibration(PlayerIndex.One, 1.0f, 1.0f);
                                                                    }
                                                                    if (l == 1)
                                                                    {
                                                                        p2LeftRumble++;
                                                                        p2RightRumble++;
                                                                        GamePad.SetVibration(PlayerIndex.Two, 1.0f, 1.0f);
                                                                    }
                                                                }
                                                            }
                                                            else if ((myLevel.MiniLevel[i].Models[j].ModelID == 41) && (k < myLevel.MiniLevel[i].Models[j].Instance.Count))
                                                            {
                                                                // Model 41, when not overlapping the ship, detonates
                                                                // once any live ship comes within 500 units, immune
                                                                // or not.
                                                                if (Vector3.Distance(playerShip[l].Position, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position) < 500)
                                                                {
                                                                    // The same Explode arguments as any other kill:
                                                                    // WeaponType, position, Scale, DistortScale and
                                                                    // Weakness.
                                                                    Explode(myLevel.MiniLevel[i].Models[j].WeaponType,
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale,
                                                                    myLevel.MiniLevel[i].Models[j].DistortScale,
                                                                    myLevel.MiniLevel[i].Models[j].Weakness);

                                                                    // Fires 36 shots 10 degrees apart by roll, covering
                                                                    // a full circle. Each shot moves at the roll's Up
                                                                    // times 1500, so at v = 0 it moves along (0, 1500,
                                                                    // 0), and at v = 9 it is turned 90 degrees.
                                                                    for (int v = 0; v < 36; v++)
                                                                    {
                                                                        Matrix localTransform = Matrix.CreateFromYawPitchRoll(
                                                                            MathHelper.ToRadians(0), MathHelper.ToRadians(0), MathHelper.ToRadians(v * 10));
                                                                        // Index 33 is used directly, so projectiles needs at
                                                                        // least 34 groups.
                                                                        projectiles[33].AddProjectile(myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                            localTransform.Up * 1500f, Vector3.Zero, true, 0.5f, Vector3.Zero);
                                                                    }

                                                                    // The instance is removed without any score.
                                                                    myLevel.MiniLevel[i].Models[j].Instance.RemoveAt(k);
                                                                }

                                                            }
                                                            else if (myLevel.MiniLevel[i].Models[j].ModelID == 48)
                                                            {
                                                                // playerBounds2 has the same centre and radius as
                                                                // playerBounds.
                                                                BoundingSphere playerBounds2 =
                                                         new BoundingSphere(playerShip[l].Position,
                                                          playerShip[l].Model.Meshes[0].BoundingSphere.Radius * 0.1f);

                                                                // Model 48 ram: immune ships are excluded within the
                                                                // same test, and the exchange below matches the
                                                                // first ram branch.
                                                                if ((Target.Intersects(playerBounds2)) && (playerShip[l].Immune == false))
                                                                {
                                                                    float playerShield = playerShip[l].Shield;
                                                                    Shield(playerShip[l].Position, myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position, playerShip[l].Scale);
                                                                    playerShip[l].Shield -= myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP;
                                                                    // The enemy loses the ship's old shield, just as in
                                                                    // the first ram branch.
                                                                    myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP = myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP - playerShield;
                                                                    for (int v = 0; v < 20; v++)
                                                                    {
                                                                        particles.BitParticles.AddParticle(playerShip[l].Position, Vector3.Zero, 1f, 0);
                                                                    }
                                                                    if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.HP <= 0f)
                                                                    {
                                                                        // The ramming player gets the Score, and the death
                                                                        // always uses Explode.
                                                                        score[l] += myLevel.MiniLevel[i].Models[j].Score;

                                                                        Explode(myLevel.MiniLevel[i].Models[j].WeaponType,
                                                                     myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position,
                                                                     myLevel.MiniLevel[i].Models[j].Instance[k].iData.Scale,
                                                                     myLevel.MiniLevel[i].Models[j].DistortScale,
                                                                     myLevel.MiniLevel[i].Models[j].Weakness);

                                                                        myLevel.MiniLevel[i].Models[j].Instance.RemoveAt(k);
                                                                    }


                                                                    // The same controller rumble as in the first ram
                                                                    // branch. Only indexes 0 and 1 have rumble here.
                                                                    if (l == 0)
                                                                    {
                                                                        p1LeftRumble++;
                                                                        p1RightRumble++;
                                                                        GamePad.SetVibration(PlayerIndex.One, 1.0f, 1.0f);
                                                                    }
                                                                    if (l == 1)
                                                                    {
                                                                        p2LeftRumble++;
                                                                        p2RightRumble++;
                                                                        GamePad.SetVibration(PlayerIndex.Two, 1.0f, 1.0f);
                                                                    }
                                                                }
                                                            }

                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }

                                    // k is stepped back once the instance is gone, so the
                                    // instance that slid into slot k is still checked.
                                    if (myLevel.MiniLevel[i].Models[j].Instance.Count < instanceCount)
                                    {
                                        k--;
                                    }
                                }
                                else
                                {
                                    // Inactive instances are only removed once they fall below y =
                                    // -999; otherwise they stay in the list.
                                    if (myLevel.MiniLevel[i].Models[j].Instance[k].iData.Position.Y < -999)
                                    {
                                        myLevel.MiniLevel[i].Models[j].Instance.RemoveAt(k);
                                        // Stepping k back keeps the next instance, now in slot k,
                                        // from being skipped.
                                        k--;
                                    }
                                }

                            }
                        }
                    }





                }
            }
        }
    }


}
