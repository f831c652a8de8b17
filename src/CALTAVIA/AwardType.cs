namespace CALTAVIA
{
    /// <summary>
    /// VIP gift types as the server keys the claim records (GUIVIPMain.VIPAwardType): 0 privilege,
    /// 1 daily, 2 weekly, 3 the level gift that is claimed once.
    /// </summary>
    public enum AwardType
    {
        Privilege = 0,
        Daily = 1,
        Weekly = 2,
        Once = 3,
    }
}
