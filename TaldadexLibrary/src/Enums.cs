/*
 * Defines three enumerations for bone, light and projectile kinds; members without an explicit
 * value count up by one from the zero set on each first member.
 */
namespace TaldadexLibrary
{
    public enum BoneType
    {
        /// <summary>
        /// Default value of any unset BoneType.
        /// </summary>
        Null = 0,
        Gun,
        Coil,
        CoilSpray,
        Missile,
        Engine,
        Engine2,
        Collision,
        Jet,
        Test,
        BigEngine,
        BigEngine2,
        Engine3,
        Booster,
    }

    public enum LightType
    {
        Constant = 0,
        Disperse,
    }

    public enum ProjType
    {
        FBullet = 0,
        EBullet,
        Debris,
        Pickup,
    }
}
