namespace CALTAVIA
{
    /// <summary>
    /// Kind of an optional resource package, by the type name the package table gives
    /// (MiscPatchVersionTable.ParseType); None for any other name.
    /// </summary>
    public enum PackageType
    {
        None,
        BGM,
        Voice,
        Painting,
        Video,
        Animation,
    }
}
