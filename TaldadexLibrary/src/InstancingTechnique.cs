namespace TaldaDexLibrary
{
    public enum InstancingTechnique
    {
        /// <summary>
        /// Zero is the only technique value, so it is also the default.
        /// </summary>
        VFetchInstancing = 0,//uses vertex texture fetch rather than vertex buffer for instance data
    }
}
