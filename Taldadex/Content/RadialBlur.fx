// Placeholder for the warp post-process (WarpPostProcessComponent.cs): built by the stand-in effect
// processor (stubs/EffectProcessor) into a blank effect.

float2 centerCoord;
float growth;
float mag;

technique PostProcess { pass P0 { } }
