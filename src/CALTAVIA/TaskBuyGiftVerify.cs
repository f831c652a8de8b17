using LANRAREL.Realm;


namespace CALTAVIA
{
    /// <summary>
    /// Asks the server whether the gift bag may be bought (BillingGiftVerify); the result carries
    /// the server's error code, 0 when the purchase may go on.
    /// </summary>
    public class TaskBuyGiftVerify : NetworkCommitTask
    {
        public class Result
        {
            public int giftId;
            public int errorCode;
        }

        public readonly int giftId;

        public TaskBuyGiftVerify(int giftId)
        {
            this.giftId = giftId;
        }

        protected override void RemoteTaskBegin()
        {
            BillingGiftVerify verify = new BillingGiftVerify() { giftId = giftId };
            Send(verify, true, false);
        }

        private void OnBillingGiftVerify_Re(BillingGiftVerify_Re re)
        {
            SetFinishAccept(new Result() { giftId = giftId, errorCode = re.errorCode });
        }
    }
}
