namespace CALTAVIA
{
    /// <summary>
    /// Bits of VIPMan.GetVipGiftState: bit 0 a claimable daily (level) gift, bit 1 a weekly one.
    /// </summary>
    public enum VipGiftState
    {
        NO = 0,
        LevelGift = 1 << 0,
        WeeklyGift = 1 << 1,
    }
}
