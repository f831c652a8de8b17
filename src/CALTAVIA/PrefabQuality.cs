namespace CALTAVIA
{
    /// <summary>
    /// Detail level of a prefab to load, in the order of DeviceQuality.
    /// </summary>
    public enum PrefabQuality
    {
        Low = 0,
        Medium = 1,
        High = 2,
    }
}
