/*
 * Holds an orthographic camera for the scene. The constructor builds a fixed projection sized from
 * the graphics device's viewport and an initial view from the position toward the target. Update
 * rebuilds only the view matrix from whatever position and target are set at that moment, so the
 * projection never changes after construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Taldadex
{
    class Camera
    {
        Vector3 cameraPosition = new Vector3(0.0f, 1750f, 5000.0f);
        Vector3 cameraTarget = new Vector3(0.0f, 1750f, 0.0f);
        public Vector3 CameraPosition
        {
            get { return cameraPosition; }
            set { cameraPosition = value; }
        }
        public Vector3 CameraTarget
        {
            get { return cameraTarget; }
            set { cameraTarget = value; }
        }
        public Vector3 cameraUp = Vector3.Up;
        public Vector3 cameraRotation = Vector3.Zero;

        public Matrix viewMatrix = new Matrix();
        public Matrix projectionMatrix = new Matrix();
        public Camera(GraphicsDevice device)
        {
            float aspectRatio;
            float orthoWidthFrustum = 4096;
            float orthoHeightFrustum = 3072;
            
            Viewport viewport = device.Viewport;

            aspectRatio = (float)viewport.Width / device.Viewport.Height;
            // Scales the base 4096 by 3072 extent by the viewport's size relative to 1280 by 960,
            // so a 1280x960 viewport keeps exactly 4096 by 3072.
            orthoWidthFrustum = orthoWidthFrustum * (device.Viewport.Width / 1280f);
            orthoHeightFrustum = orthoHeightFrustum * (device.Viewport.Height / 960f);

            // Both extents are then multiplied by the aspect ratio. For 1280x960 that is 1.333,
            // giving a view volume about 5461 wide and 4096 high, clipped between depths 4000 and
            // 100000.
            projectionMatrix = Matrix.CreateOrthographic(aspectRatio * orthoWidthFrustum, aspectRatio * orthoHeightFrustum, 4000, 100000);

            viewMatrix = Matrix.CreateLookAt(cameraPosition, cameraTarget,
                             Vector3.Up);
        }

        /// <summary>
        /// New CameraPosition or CameraTarget values reach rendering only once this runs; the up
        /// vector is fixed to Vector3.Up.
        /// </summary>
        public void Update(Vector3 Position)
        {
            viewMatrix = Matrix.CreateLookAt(cameraPosition, cameraTarget, Vector3.Up);
        }
    }
}
