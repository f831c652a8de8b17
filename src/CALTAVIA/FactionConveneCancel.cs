namespace CALTAVIA
{
    /// <summary>
    /// Values of FactionRecruitPublish.what (招募对象); RECRUIT is the protocol's default 0, a plain
    /// recruit call.
    /// </summary>
    public static class FactionConveneCancel
    {
        public const int RECRUIT = 0;
    }
}
