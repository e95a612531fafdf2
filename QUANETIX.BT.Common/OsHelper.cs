using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace QUANETIX.BT.Common
{
    public static class OsHelper
    {
        /// <summary>
        /// This machine's own IPv4 address on an interface that is up (no outside call);
        /// 127.0.0.1 when it has none.
        /// </summary>
        public static string GetInternetIp()
        {
            try
            {
                var address = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                if (address != null) return address.Address.ToString();
            }
            catch
            {
                // fall back to loopback
            }
            return "127.0.0.1";
        }
    }
}
