using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TaldaDexLibrary
{
    /// <summary>
    /// This class tracks a single ModelMesh within an InstancedModel.
    /// </summary>
    class InstancedModelPart
    {
        /// <summary>
        /// Upper bound of instance transforms sent to the shader in one batch, matching the size of
        /// tempMatrices.
        /// </summary>
        const int MaxShaderMatrices = 60;
        const int SizeOfVector4 = 16;
        const int SizeOfMatrix = 64;

        /// <summary>
        /// Information read in from the x file.
        /// </summary>
        [ContentSerializer]
        private int indexCount;
        [ContentSerializer]
        private int vertexCount;
        [ContentSerializer]
        private int vertexStride;
        [ContentSerializer]
        private VertexDeclaration vertexDeclaration;
        [ContentSerializer]
        private VertexBuffer vertexBuffer;
        [ContentSerializer]
        private IndexBuffer indexBuffer;
        [ContentSerializer(SharedResource = true)]
        private Effect effect;

        private bool techniqueChanged;
        GraphicsDevice graphicsDevice;
        int maxInstances;
        /// <summary>
        /// Reused for every batch so no matrix array is allocated per draw.
        /// </summary>
        private Matrix[] tempMatrices = new Matrix[MaxShaderMatrices];

        /// <summary>
        /// Private constructor, so this class can only be created by deserialization.
        /// </summary>
        private InstancedModelPart() { }

        /// <summary>
        /// Initializes the bone part for rendering with the supplied graphics device.
        /// </summary>
        internal void Initialize(GraphicsDevice device)
        {
            // Must run before ReplicateIndexData, which builds the new index buffer on this
            // device.
            graphicsDevice = device;

            // Compute the number of instances we can draw at once.
            int indexableInstances = 65535 / vertexCount;

            // Indices are 16-bit, so every copied vertex index must stay within 65535. For
            // example, 1000 vertices give 65 copies, capped to 60. A vertexCount of zero would
            // divide by zero.
            maxInstances = Math.Min(indexableInstances, MaxShaderMatrices);

            ReplicateIndexData();
        }

        /// <summary>
        /// Selects between Shader Instancing and Hardware Instancing.
        /// </summary>
        internal void SetInstancingTechnique(InstancingTechnique instancingTechnique)
        {
            // Only marks the technique as dirty. The technique actually chosen is the one passed
            // to the next Draw.
            techniqueChanged = true;
        }

        /// <summary>
        /// Uses a single array of index data to construct a larger array that can draw several instances at once.
        /// </summary>
        private void ReplicateIndexData()
        {
            // Load the original array.
            ushort[] originalIndices = new ushort[indexCount];

            // Data must be read before Dispose, since the disposed buffer is replaced below.
            indexBuffer.GetData(originalIndices);
            indexBuffer.Dispose();

            // Allocate a bigger array.
            ushort[] instanceIndices = new ushort[indexCount * maxInstances];

            // Write multiple copies of the supplied indices array.
            int position = 0;

            for (int i = 0; i < maxInstances; i++)
            {
                // Each copy points at its own block of vertexCount vertices. For example, copy 2
                // of a 100-vertex mesh adds 200 to every index.
                int instanceOffset = i * vertexCount;

                for (int j = 0; j < indexCount; j++)
                {
                    instanceIndices[position] = (ushort)(originalIndices[j] + instanceOffset);

                    position++;
                }
            }

            // Recreate the index buffer.
            indexBuffer = new IndexBuffer(graphicsDevice, IndexElementSize.SixteenBits, instanceIndices.Length, BufferUsage.None);
            indexBuffer.SetData(instanceIndices);
        }

        /// <summary>
        /// The main method for drawing instanced geometry.
        /// </summary>
        public void Draw(InstancingTechnique instancingTechnique, Matrix[] instanceTransforms, Matrix view, Matrix projection)
        {
            // Sets the streams, the technique and the shared parameters before the effect begins.
            SetRenderStates(instancingTechnique, view, projection);

            // Every pass draws all batches, so a multi-pass technique repeats the whole instance
            // list once per pass.
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                DrawShaderInstancing(instanceTransforms, pass);
            }
        }

        /// <summary>
        /// Sets all the render states that are common to both Shader Instancing and Hardware Instancing.
        /// </summary>
        private void SetRenderStates(InstancingTechnique instancingTechnique, Matrix view, Matrix projection)
        {
            // Set the vertex stream; the buffer carries its own vertex declaration.
            graphicsDevice.SetVertexBuffer(vertexBuffer);
            graphicsDevice.Indices = indexBuffer;

            // If the instancing technique has changed, update the shader.
            if (techniqueChanged)
            {
                string techniqueName = instancingTechnique.ToString();

                // Looks the technique up by the enum's name, so the effect needs a technique named
                // exactly like each InstancingTechnique value.
                effect.CurrentTechnique = effect.Techniques[techniqueName];

                techniqueChanged = false;
            }

            // Set the matrices used in both techniques.
            effect.Parameters["View"].SetValue(view);
            effect.Parameters["Projection"].SetValue(projection);

            // Passed so the shader can tell which copy, and so which transform, a vertex belongs
            // to.
            effect.Parameters["VertexCount"].SetValue(vertexCount);
        }

        /// <summary>
        /// Draws multiple instances of some geometry using shader constants.
        /// </summary>
        private void DrawShaderInstancing(Matrix[] instanceTransforms, EffectPass pass)
        {
            // Draw as many copies as will fit inside one shader constant array.
            for (int i = 0; i < instanceTransforms.Length; i += maxInstances)
            {
                // Splits the list into batches of maxInstances. For example, 130 transforms with
                // 60 per batch draw 60, 60 and then 10.
                int countThisPass = instanceTransforms.Length - i;

                if (countThisPass > maxInstances)
                    countThisPass = maxInstances;

                // Copy the current batch of matrices into the shader constants.
                Array.Copy(instanceTransforms, i, tempMatrices, 0, countThisPass);

                // The whole array is uploaded each time. In a short last batch the slots past
                // countThisPass still hold older matrices, but no vertices use them.
                effect.Parameters["InstanceTransforms"].SetValue(tempMatrices);
                pass.Apply();

                // Draw the geometry.
                graphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, countThisPass * indexCount / 3);
            }
        }
    }
}
