// Placeholder for the instanced model effect (InstancedModelPart.cs): built by the stand-in effect
// processor (stubs/EffectProcessor) into a blank effect.

float4x4 View;
float4x4 Projection;
float VertexCount;
float4x4 InstanceTransforms[60];

technique VFetchInstancing { pass P0 { } }
