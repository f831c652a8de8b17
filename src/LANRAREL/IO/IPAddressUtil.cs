/*
 * Passes the server address through unchanged and always reports it as IPv4 (InterNetwork).
 */
using System.Net.Sockets;
using CALTAVIA;

namespace LANRAREL.IO
{
    public static class IPAddressUtil
    {
        public static string GetServerIP(string serverIp, out AddressFamily mIPType)
        {
            mIPType = AddressFamily.InterNetwork;
            return serverIp;
        }
    }
}
