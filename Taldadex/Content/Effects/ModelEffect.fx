// Placeholder for the skinned model effect of ships, players, projectiles and tube backgrounds:
// it declares what the game sets (Models.cs, PlayerShip.cs, Projectiles.cs, Background.cs) and is
// built by the stand-in effect processor (stubs/EffectProcessor) into a blank effect.

texture Texture;
texture N_Texture;
texture S_Texture;
texture Env_Texture;

float Kd;
float Ks;
float Kr;

float3 lightDir1;
float3 lightDir2;
float3 lightDir3;
float l1Int;
float l2Int;
float l3Int;

// As many bones as the largest skeleton (Models/Ship.dae).
float4x4 Bones[10];
float4x4 View;
float4x4 Projection;

// TechniqueSettings.TechniqueName in Levels/*.xml
technique Skinned { pass P0 { } }
// Background.DrawTube
technique Shiny { pass P0 { } }
