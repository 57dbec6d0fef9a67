/*
 * Holds a light's position, intensity, remaining time and light type. Update counts the time down
 * each frame. For a Disperse light it recomputes intensity from the constructor's base value, so
 * it fades with the remaining time. A Constant light keeps its intensity.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
    /// <summary>
    /// A small class to hold all the variables for an effect.
    /// </summary>
    public class Lights
    {
        Vector3 position;
        float intensity;
        /// <summary>
        /// Set only by the constructor. The Intensity setter leaves it alone, so a Disperse light's
        /// next Update overwrites any value set through Intensity.
        /// </summary>
        float intensitybase;
        float time;
        LightType lightType;

        public Vector3 Position
        {
            set { position = value; }
            get { return position; }
        }
        public float Intensity
        {
            get { return intensity; }
            set { intensity = value; }
        }
        public float Time
        {
            set { time = value; }
            get { return time; }
        }
        public LightType LightType
        {
            set { lightType = value; }
            get { return lightType; }
        }



        public Lights(Vector3 pos, float inten, float t, LightType type)
        {
            position = pos;
            intensitybase = inten;
            intensity = inten;
            time = t;
            LightType = type;
        }
        #region update
        /// <summary>
        /// update the light effect.  time always counts down
        /// all effect calculations are calculated appropriately.
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            // Nothing clamps time at zero. Once it passes zero, a Disperse light's intensity turns
            // negative.
            time -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            switch (lightType)
            {
                case LightType.Constant:
                    break;
                case LightType.Disperse:
                    // Linear fade. With base 10 and time 1, an Update of 0.25 s leaves time at
                    // 0.75 and intensity at 7.5. Any other LightType leaves intensity unchanged.
                    intensity = intensitybase * time;
                    break;
            }
        }
        #endregion
    }
}
