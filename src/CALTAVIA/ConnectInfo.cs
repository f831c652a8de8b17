namespace CALTAVIA
{
    /// <summary>
    /// What a login needs: the server chosen (its addresses), the client's identity and the
    /// account the SDK signed in.
    /// </summary>
    public class ConnectInfo
    {
        public ConfServerMultipleLanguage server;
        public string clientId;
        public SDKInfo sdk;

        public ConnectInfo(ConfServerMultipleLanguage server, string clientId, SDKInfo sdk)
        {
            this.server = server;
            this.clientId = clientId;
            this.sdk = sdk;
        }
    }
}
