namespace CALTAVIA
{
    /// <summary>
    /// A faction member's hero trial assist state as the server sends it in
    /// GHeroTrialAssistInfo.assist_status. HeroTrialMan.AssistDataComparer sorts by the number, so
    /// the order below is the list order: available (0) first, then assisting, offline, and those
    /// who already agreed.
    /// </summary>
    public enum AssistStatus
    {
        IDLE = 0,
        ASSISTING,
        OFFLINE,
        AGREE_NO_RESPONSE,
    }
}
