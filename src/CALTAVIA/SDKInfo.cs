namespace CALTAVIA
{
    /// <summary>
    /// The platform kit's account: SDKMan fills it from the kit, and the login sends it to the server.
    /// </summary>
    public class SDKInfo
    {
        public SDKType sdkType;
        public long appId;
        public int channel;
        public string uid;
        public string token;
        public string username;
        public string os;
        public string extra_0;
        public string extra_1;
        public string extra_2;
    }
}
