namespace Taldadex
{
    /// <summary>
    /// The seven pickup kinds. Their values are the indices of the pickup projectiles.
    /// </summary>
    public enum Types
    {
        Stone = 35,
        Metal,
        Wood,
        Glass,
        FlameHeal,
        Tree,
        Hatchling,
    }

    public enum Levels
    {
        One = 1,
        Two,
        Three,
        Four,
        Five,
        Six,
        Vortex,
    }

    /// <summary>
    /// The difficulties, as ScreenManager.Difficulty holds them.
    /// </summary>
    public enum LevelMode
    {
        Cadet = 1,
        Officer,
        Agent,
    }
}
