/*
 * Turns an imported scene into instancing data: the stock ModelProcessor builds the meshes first,
 * the effect is built once and shared, and then each mesh part becomes an
 * InstancedModelPartContent with its own index list and a vertex buffer that repeats the part's
 * vertices once per instance slot. The parts keep the order of the meshes and of their parts, and
 * the whole result is written out for the runtime types named in the serializer attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;

namespace TaldadexContentPipelineExtension
{
    /// <summary>
    /// Builds an InstancedModel: one InstancedModelPart per mesh part, with the instanced effect.
    /// </summary>
    [ContentProcessor(DisplayName = "Instanced Model - Taldadex")]
    public class InstancedModelProcessor : ContentProcessor<NodeContent, InstancedModelContent>
    {
        /// <summary>
        /// Upper bound of instances drawn in one batch, as in InstancedModelPart.
        /// </summary>
        const int MaxShaderMatrices = 60;

        /// <summary>
        /// The instanced effect, relative to the content project.
        /// </summary>
        [DefaultValue("Effects/InstancedModel.fx")]
        public string Effect { get; set; } = "Effects/InstancedModel.fx";

        /// <summary>
        /// The processor that builds the effect.
        /// </summary>
        [DefaultValue("EffectProcessor")]
        public string EffectProcessor { get; set; } = "EffectProcessor";

        public override InstancedModelContent Process(NodeContent input, ContentProcessorContext context)
        {
            // Converting through ModelProcessor first gives every part ready vertex and index
            // buffers, which the loop below reads instead of the raw geometry.
            ModelContent model = context.Convert<NodeContent, ModelContent>(input, new ModelProcessor());
            // Path.Combine makes Effect relative to the content project; this one compiled effect
            // is handed to every part.
            CompiledEffectContent effect = context.BuildAndLoadAsset<EffectContent, CompiledEffectContent>(
                new ExternalReference<EffectContent>(Path.Combine(context.ProjectDirectory, Effect)), EffectProcessor);

            InstancedModelContent instancedModel = new InstancedModelContent();
            foreach (ModelMeshContent mesh in model.Meshes)
            {
                foreach (ModelMeshPartContent part in mesh.MeshParts)
                {
                    InstancedModelPartContent instancedPart = new InstancedModelPartContent();
                    // Three indices per primitive, as for triangle lists: a part of 12 triangles
                    // gives 36 indices.
                    instancedPart.indexCount = part.PrimitiveCount * 3;
                    instancedPart.vertexCount = part.NumVertices;
                    instancedPart.vertexStride = part.VertexBuffer.VertexDeclaration.VertexStride.Value;
                    instancedPart.vertexDeclaration = part.VertexBuffer.VertexDeclaration;
                    // The indices are copied unchanged from StartIndex on, and the vertices below
                    // start at VertexOffset, so index 0 of the part names its first copied vertex.
                    instancedPart.indexBuffer = new IndexCollection();
                    for (int i = 0; i < instancedPart.indexCount; i++)
                        instancedPart.indexBuffer.Add(part.IndexBuffer[part.StartIndex + i]);

                    // InstancedModelPart.Initialize copies the indices once per instance, each
                    // copy offset by vertexCount, so the vertices are written once per instance.
                    int maxInstances = Math.Min(65535 / part.NumVertices, MaxShaderMatrices);
                    // One instance's vertices as raw bytes: 200 vertices with a 32-byte stride
                    // take 6400 bytes.
                    byte[] vertices = new byte[part.NumVertices * instancedPart.vertexStride];
                    Array.Copy(part.VertexBuffer.VertexData, part.VertexOffset * instancedPart.vertexStride, vertices, 0, vertices.Length);
                    // Room for maxInstances copies: 200 vertices give min(65535 / 200, 60) =
                    // min(327, 60) = 60 copies, 384000 bytes; 2000 vertices give 32, so 32 × 2000
                    // = 64000 vertices stay within 65535.
                    instancedPart.vertexBuffer = new VertexBufferContent(vertices.Length * maxInstances);
                    instancedPart.vertexBuffer.VertexDeclaration = part.VertexBuffer.VertexDeclaration;
                    // Copy i starts at byte i × vertices.Length; the element stride of 1 fits a
                    // byte array.
                    for (int i = 0; i < maxInstances; i++)
                        instancedPart.vertexBuffer.Write(i * vertices.Length, 1, vertices);

                    instancedPart.effect = effect;
                    instancedModel.modelParts.Add(instancedPart);
                }
            }
            return instancedModel;
        }
    }

    /// <summary>
    /// Written as TaldaDexLibrary.InstancedModel.
    /// </summary>
    [ContentSerializerRuntimeType("TaldaDexLibrary.InstancedModel, TaldadexLibrary")]
    public class InstancedModelContent
    {
        [ContentSerializer]
        internal List<InstancedModelPartContent> modelParts = new List<InstancedModelPartContent>();
    }

    /// <summary>
    /// Written as TaldaDexLibrary.InstancedModelPart, its fields in the same order.
    /// </summary>
    [ContentSerializerRuntimeType("TaldaDexLibrary.InstancedModelPart, TaldadexLibrary")]
    public class InstancedModelPartContent
    {
        [ContentSerializer]
        internal int indexCount;
        [ContentSerializer]
        internal int vertexCount;
        [ContentSerializer]
        internal int vertexStride;
        [ContentSerializer]
        internal VertexDeclarationContent vertexDeclaration;
        [ContentSerializer]
        internal VertexBufferContent vertexBuffer;
        [ContentSerializer]
        internal IndexCollection indexBuffer;
        /// <summary>
        /// SharedResource writes the effect once and lets each part refer to it, since every part
        /// holds the same object.
        /// </summary>
        [ContentSerializer(SharedResource = true)]
        internal CompiledEffectContent effect;
    }
}
