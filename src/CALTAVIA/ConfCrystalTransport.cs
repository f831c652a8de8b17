namespace CALTAVIA
{
    /// <summary>
    /// Crystal transport limits fixed in the client.
    /// </summary>
    public static class ConfCrystalTransport
    {
        /// <summary>
        /// Raiders a carrier takes before it counts as fully robbed (the same 2 that
        /// CrystalTransportTool.DataCrystalTransportCarrierCanRob and CrystalTransportCarrierShow test).
        /// </summary>
        public const int CRYSTAL_TRANSPORT_ROB_MAX_COUNT = 2;
    }
}
