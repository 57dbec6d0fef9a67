using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;

namespace TaldadexLibrary
{
    /// <summary>
    /// A ship with a looping skinned animation whose position and spawn time come from content.
    /// </summary>
    public class ShipInstance : Instance
    {
        private bool active = false;

        /// <summary>
        /// Loads the content for an Instance. Sets initial level values for the instance.
        /// </summary>
        /// <param name="scale">The scale that XNA uses to scale the model when drawn.</param>
        /// <param name="rot">A Vector3 holding the rotation for x, y, and z that is used by XNA to rotate the model when drawn.</param>
        /// <param name="skd">The content loaded from the .fbx file.</param>
        /// <param name="hp">The initial health that all instances start out on. Not used for this application.</param>
        /// <param name="weaponCD">The cool down time that weapons have to wait between shots. Not used for this application.</param>
        public override void LoadContent(float scale, Vector3 rot, SkinningData skd, float hp, float weaponCD)
        {
            iData.Scale = scale;
            iData.Rotation = rot;
            iData.HP = hp;
            iData.WeaponCD = weaponCD;
            iData.WCD = 0;

            //set the intial clip and properties, also needs an animation processor
            iData.ClipPlayer = new ClipPlayer(skd, 30f);
            // The clip is looked up by the name "Take 001"; a model whose skinning data has no
            // clip of that name throws here when the dictionary lookup fails.
            AnimationClip clip = skd.AnimationClips["Take 001"];
            // Starts the clip at time zero at normal speed and loops it so the ship keeps
            // animating.
            iData.ClipPlayer.Play(clip, 0f, 1f, true);

            //Sets up the destination pointer that points to where in
            //the destination array (in the scene) the next destination
            //value is
            iData.Active = false;
            // Destination is an index into the scene's destination array and starts at zero so the
            // ship heads for the first entry.
            iData.Destination = 0;
        }
    }
}
