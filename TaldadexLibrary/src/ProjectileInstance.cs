/*
 * Moves projectile instances each frame and, for some type codes, steers them toward a target.
 * Update branches on the type code it receives. Types 23 and 46 home in on the nearest active
 * instance in the model list once their lifespan falls below 7.5, and they store that target's
 * model and instance indexes in DestinationVector. Types 3, 7 and 19 chase one of two player
 * positions, and all other types fly straight. Every branch ends by counting down the lifespan
 * when it is used and then calling the base update, while WrapAngle keeps headings in degrees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using SkinnedModel;

namespace TaldadexLibrary
{
    public class ProjectileInstance : Instance
    {
        /// <summary>
        /// Creates a Projectile instance that has a defined destination vector
        /// </summary>
        /// <example>
        /// Only used for a targeted weapon such as Smart Missiles.
        /// The destination vector should be entered as the models' array index and the instances' index.
        /// </example>
        public ProjectileInstance(Vector3 pos, Vector3 vel, float scale, Vector3 rot, Vector3 rotVel, SkinningData skd, bool useslife, float lifetime, Vector3 destinationVector)
        {
            // Both constructors build the same state from their arguments, but this one does not
            // set Owner.
            this.iData.Position = pos;
            this.iData.Velocity = vel;
            this.iData.Scale = scale;
            this.iData.Rotation = rot;
            this.iData.RotationVelocity = rotVel;
            this.iData.UsesLifeSpan = useslife;
            this.iData.LifeSpan = lifetime;
            // A clip player is created from the skinning data and started on the clip stored under
            // "Take 001", so every skinning data passed in must hold a clip with that name.
            this.iData.ClipPlayer = new ClipPlayer(skd, 30f);
            AnimationClip clip = skd.AnimationClips["Take 001"];
            this.iData.ClipPlayer.Play(clip, 0, 1, true);
            // Passing (0, 0, -1) makes Update for types 23 and 46 pick the nearest target itself.
            // Any other value is read with X as the model index and Y as the instance index.
            this.iData.DestinationVector = destinationVector;
        }

        /// <summary>
        /// Creates a Projectile instance that has a defined destination vector and an owner.
        /// </summary>
        public ProjectileInstance(Vector3 pos, Vector3 vel, float scale, Vector3 rot, Vector3 rotVel, SkinningData skd, bool useslife, float lifetime, Vector3 destinationVector, int owner)
        {
            this.iData.Position = pos;
            this.iData.Velocity = vel;
            this.iData.Scale = scale;
            this.iData.Rotation = rot;
            this.iData.RotationVelocity = rotVel;
            this.iData.UsesLifeSpan = useslife;
            this.iData.LifeSpan = lifetime;
            this.iData.ClipPlayer = new ClipPlayer(skd, 30f);
            AnimationClip clip = skd.AnimationClips["Take 001"];
            this.iData.ClipPlayer.Play(clip, 0, 1, true);
            this.iData.DestinationVector = destinationVector;
            // This constructor differs from the other one only in that it also stores the owner.
            this.iData.Owner = owner;
        }

        public override void Update(GameTime gameTime, int type, Vector3 pos1, Vector3 pos2, List<Models> models, bool dead1, bool dead2, bool p1A, bool p2A)
        {
            // Types 3, 7 and 19 skip this block and take the player-chasing branch further down.
            if (type != 3 && type != 7 && type != 19)
            {
                if (type == 23 || type == 46)
                {
                    // Homing only runs once LifeSpan is below 7.5. Above that, the else branch
                    // further down flies the projectile straight.
                    if (this.iData.LifeSpan < 7.5f)
                    {
                        if (models == null)
                        {
                            // With no model list there is nothing to home on, so the lifespan is
                            // ended.
                            this.iData.LifeSpan = 0;
                        }
                        else
                        {
                            //Find an enemy ship.
                            if (this.iData.DestinationVector == new Vector3(0, 0, -1))
                            {
                                // distance stays 0 until the first active instance is seen, so 0
                                // marks that no candidate has been recorded yet.
                                float distance = 0;
                                float distance2 = 0;
                                int modelIndex = -1;
                                int instanceIndex = -1;
                                for (int i = 0; i < models.Count; i++)
                                {
                                    for (int j = 0; j < models[i].Instance.Count; j++)
                                    {
                                        if (models[i].Instance[j].iData.Active == true)
                                        {
                                            distance2 = Vector3.Distance(models[i].Instance[j].iData.Position, this.iData.Position);
                                            if (distance == 0)
                                            {
                                                distance = distance2;
                                                modelIndex = i;
                                                instanceIndex = j;
                                            }
                                            else
                                            {
                                                if (distance2 < distance)
                                                {
                                                    distance = distance2;
                                                    modelIndex = i;
                                                    instanceIndex = j;
                                                }
                                            }
                                        }
                                    }
                                }
                                // A positive distance means a candidate was found. If no active
                                // instance exists, the lifespan is ended instead.
                                if (distance > 0)
                                {
                                    // The indexes are stored as floats with Z set to 0, which
                                    // clears the (0, 0, -1) marker; they are cast back to int when
                                    // read. If X is later not below models.Count, the projectile
                                    // neither moves nor retargets in that update.
                                    this.iData.DestinationVector = new Vector3(modelIndex, instanceIndex, 0);
                                }
                                else
                                {
                                    this.iData.LifeSpan = 0;
                                }
                            }
                            else if (this.iData.DestinationVector.X < models.Count)
                            {
                                //Moves the homing missile towards its target.
                                if (this.iData.DestinationVector.Y < models[(int)this.iData.DestinationVector.X].Instance.Count && models[(int)this.iData.DestinationVector.X].Instance[(int)this.iData.DestinationVector.Y].iData.Active)
                                {
                                    // The offset to the target is taken in X and Y only, so Z
                                    // plays no part in steering.
                                    float turnToFaceX0 = models[(int)this.iData.DestinationVector.X].Instance[(int)this.iData.DestinationVector.Y].iData.Position.X - this.iData.Position.X;
                                    float turnToFaceY0 = models[(int)this.iData.DestinationVector.X].Instance[(int)this.iData.DestinationVector.Y].iData.Position.Y - this.iData.Position.Y;
                                    // Atan2 is called as (x, y), so the heading is measured in
                                    // degrees from the +Y axis toward +X. A target straight along
                                    // +X gives 90.
                                    float desiredHeading0 = (float)(Math.Atan2(turnToFaceX0, turnToFaceY0) * (180 / System.Math.PI));
                                    // The negated heading is compared with Rotation.Z, and the
                                    // result is wrapped so the turn goes the shorter way. For
                                    // example, a raw difference of 350 becomes -10.
                                    float angleDifference0 = WrapAngle(-desiredHeading0 - this.iData.Rotation.Z);
                                    // The turn is limited to 240 degrees per second of game time.
                                    // At 1/60 second per frame, that is at most 4 degrees per
                                    // update.
                                    angleDifference0 = MathHelper.Clamp(angleDifference0, -240 * (float)gameTime.ElapsedGameTime.TotalSeconds, 240 * (float)gameTime.ElapsedGameTime.TotalSeconds);
                                    this.iData.Rotation = new Vector3(this.iData.Rotation.X, this.iData.Rotation.Y, WrapAngle(this.iData.Rotation.Z + angleDifference0));
                                    // Speed is fixed at 2000 along the rotated Up vector, so the
                                    // heading alone sets the direction.
                                    this.iData.Velocity = this.iData.RotationMatrix.Up * 2000;
                                    this.iData.Position += this.iData.Velocity * (float)gameTime.ElapsedGameTime.TotalSeconds;
                                }
                                else
                                {
                                    // The stored indexes point past the end of the instance list,
                                    // or at an enemy that is no longer active, so a new nearest
                                    // target is chosen.
                                    float distance = 0;
                                    float distance2 = 0;
                                    int modelIndex = -1;
                                    int instanceIndex = -1;
                                    for (int i = 0; i < models.Count; i++)
                                    {
                                        for (int j = 0; j < models[i].Instance.Count; j++)
                                        {
                                            if (models[i].Instance[j].iData.Active == true)
                                            {
                                                distance2 = Vector3.Distance(models[i].Instance[j].iData.Position, this.iData.Position);
                                                if (distance == 0)
                                                {
                                                    distance = distance2;
                                                    modelIndex = i;
                                                    instanceIndex = j;
                                                }
                                                else
                                                {
                                                    if (distance2 < distance)
                                                    {
                                                        distance = distance2;
                                                        modelIndex = i;
                                                        instanceIndex = j;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The outcome matches the first search: new indexes on
                                    // success, or an ended lifespan when no active instance
                                    // remains.
                                    if (distance > 0)
                                    {
                                        this.iData.DestinationVector = new Vector3(modelIndex, instanceIndex, 0);
                                    }
                                    else
                                    {
                                        this.iData.LifeSpan = 0;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Before homing starts, position is scaled by frame time, but
                        // RotationVelocity is added whole on each update, so the spin rate depends
                        // on how often Update runs.
                        this.iData.Position += this.iData.Velocity * (float)gameTime.ElapsedGameTime.TotalSeconds;
                        this.iData.Rotation += this.iData.RotationVelocity;
                    }
                }
                else if (type == 50)
                {
                    this.iData.Position += this.iData.Velocity * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    // Type 50 sets Rotation directly to RotationVelocity instead of adding it, so
                    // that value acts as a fixed orientation.
                    this.iData.Rotation = this.iData.RotationVelocity;
                }
                else
                {
                    // All remaining types move in a straight line at their stored velocity.
                    this.iData.Position += this.iData.Velocity * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
            }
            else if (!dead1 || !dead2)
            {
                // moveTimer counts updates, and the body below runs once it passes 2, so steering
                // and movement happen on every third update.
                this.iData.moveTimer++;
                if (this.iData.moveTimer > 2)
                {
                    this.iData.moveTimer = 0;
                    float turnToFaceX = 0;
                    float turnToFaceY = 0;

                    ////Distances
                    float distance = Vector3.Distance(this.iData.Position, pos1);
                    float distance2 = Vector3.Distance(this.iData.Position, pos2);

                    /// Logic for tracking ship
                    if (!p2A)
                    {
                        // When p2A is false, only pos1 is chased. If dead1 is also set, the offset
                        // stays (0, 0), and Atan2 of (0, 0) gives a heading of 0.
                        if (!dead1)
                        {
                            turnToFaceX = pos1.X - this.iData.Position.X;
                            turnToFaceY = pos1.Y - this.iData.Position.Y;
                        }
                    }
                    else
                    {
                        // When p2A is true, a dead player is skipped. If both players are alive,
                        // the nearer one is chased, and a tie goes to pos2.
                        if (dead1)
                        {
                            turnToFaceX = pos2.X - this.iData.Position.X;
                            turnToFaceY = pos2.Y - this.iData.Position.Y;
                        }
                        else if (dead2)
                        {
                            turnToFaceX = pos1.X - this.iData.Position.X;
                            turnToFaceY = pos1.Y - this.iData.Position.Y;
                        }
                        else
                        {
                            if (distance < distance2)
                            {
                                turnToFaceX = pos1.X - this.iData.Position.X;
                                turnToFaceY = pos1.Y - this.iData.Position.Y;
                            }
                            else
                            {
                                turnToFaceX = pos2.X - this.iData.Position.X;
                                turnToFaceY = pos2.Y - this.iData.Position.Y;
                            }
                        }
                    }

                    //angle magic
                    float desiredHeading = (float)(Math.Atan2(turnToFaceX, turnToFaceY) * (180 / System.Math.PI));
                    // This uses the same wrapping as the homing branch, but the clamp of 2 degrees
                    // applies per steering step and is not scaled by time.
                    float angleDifference = WrapAngle(-desiredHeading - this.iData.Rotation.Z);
                    angleDifference = MathHelper.Clamp(angleDifference, -2, 2);
                    this.iData.Rotation = new Vector3(this.iData.Rotation.X, this.iData.Rotation.Y, WrapAngle(this.iData.Rotation.Z + angleDifference));

                    this.iData.Velocity = this.iData.RotationMatrix.Up * 2000;

                    // The factor 3 makes up for moving only on every third update. At 1/60 second
                    // per frame, each step covers 2000 × 1/60 × 3 = 100 units.
                    this.iData.Position += this.iData.Velocity * (float)gameTime.ElapsedGameTime.TotalSeconds * 3;
                }
            }
            else
            {
                // Make the missile go poof!
                this.iData.LifeSpan = 0;
            }
            if (this.iData.UsesLifeSpan)
            {
                // LifeSpan is reduced by frame time only when UsesLifeSpan is set. The branches
                // above that end a projectile set it to 0 directly instead.
                this.iData.LifeSpan -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
            // The base update runs last, after position, rotation and lifespan have been changed
            // for this frame.
            base.Update(gameTime);
        }

        /// <summary>
        /// Works in degrees and wraps the value into [-180, 180].
        /// For example 270 becomes -90.
        /// </summary>
        public static float WrapAngle(float degrees)
        {
            while (degrees < -180) degrees += 360;
            while (degrees > 180) degrees -= 360;
            // The loops handle any size. For example, 900 loses 360 twice to reach 180, which
            // stays because only values above 180 are reduced.
            return degrees;
        }
    }
}
