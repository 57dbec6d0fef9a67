using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldaDexLibrary
{
    /// <summary>
    /// A model drawn many times at once: one InstancedModelPart per mesh part, read from content.
    /// </summary>
    public class InstancedModel
    {
        [ContentSerializer]
        private List<InstancedModelPart> modelParts = null;

        InstancingTechnique instancingTechnique = InstancingTechnique.VFetchInstancing;

        /// <summary>
        /// Only the content reader makes these.
        /// </summary>
        private InstancedModel() { }

        public void Initialize(GraphicsDevice device)
        {
            foreach (InstancedModelPart modelPart in modelParts)
            {
                modelPart.Initialize(device);
                modelPart.SetInstancingTechnique(instancingTechnique);
            }
        }

        /// <summary>
        /// Draws one copy of the model for each transform.
        /// </summary>
        public void DrawInstances(Matrix[] instanceTransforms, Matrix view, Matrix projection)
        {
            foreach (InstancedModelPart modelPart in modelParts)
            {
                modelPart.Draw(instancingTechnique, instanceTransforms, view, projection);
            }
        }
    }
}
