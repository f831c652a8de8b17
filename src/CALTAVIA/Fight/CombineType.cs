namespace CALTAVIA.Fight
{
    /// <summary>
    /// How a character's separate models are merged into one: not at all, or a player's clothing,
    /// head and hair into one skinned mesh.
    /// </summary>
    public enum CombineType
    {
        C_None,
        C_Player_Clothing_Head_Hair,
    }
}
