namespace CALTAVIA
{
    /// <summary>
    /// Kind of condition a promotion task counts (PromotionTask.conditionType); the binary config
    /// carries it as its int value. No code names a member, so none is listed here.
    /// </summary>
    public enum PromotionTaskCondition
    {
    }
}
