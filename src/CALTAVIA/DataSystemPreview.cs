namespace CALTAVIA
{
    /// <summary>
    /// The town menu's coming-soon entry: shows the next module reward to unlock (ModuleUnlockRewardMan
    /// hands out one shared instance with its Data overwritten).
    /// </summary>
    public class DataSystemPreview
    {
        public static readonly DataSystemPreview Instance = new DataSystemPreview();

        public DataModuleUnlockReward Data { get; set; }

        public string Sprite
        {
            get { return Data == null ? string.Empty : Data.Icon; }
        }

        public string ConditionText
        {
            get { return Data == null ? string.Empty : Data.ConditionText; }
        }
    }

    /// <summary>
    /// The preview shown when nothing is left to unlock but rewards are still unclaimed: no module, blank icon and text.
    /// </summary>
    public class DataSystemPreviewEmpty : DataSystemPreview
    {
        public static new readonly DataSystemPreviewEmpty Instance = new DataSystemPreviewEmpty();
    }
}
