using System;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace QUANETIX.BT.Common
{
    /// <summary>
    /// Hardware identifiers read through WMI; each is empty where WMI has no answer (as under Mono).
    /// </summary>
    public static class WMIEx
    {
        public static string CPUID() => Query("Win32_Processor", "ProcessorId");

        public static string BoardID() => Query("Win32_BaseBoard", "SerialNumber");

        public static string DiskID() => Query("Win32_PhysicalMedia", "SerialNumber");

        /// <summary>MD5 (hex) of the operating system's serial number and install date.</summary>
        public static string ThisOSMD5()
        {
            var os = Query("Win32_OperatingSystem", "SerialNumber") + Query("Win32_OperatingSystem", "InstallDate");
            if (os.Length == 0) return string.Empty;
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(os)).Select(b => b.ToString("X2")));
            }
        }

        private static string Query(string wmiClass, string property)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + wmiClass))
                {
                    foreach (ManagementObject item in searcher.Get())
                    {
                        var value = item[property]?.ToString()?.Trim();
                        if (!string.IsNullOrEmpty(value)) return value;
                    }
                }
            }
            catch (Exception)
            {
                // no WMI here
            }
            return string.Empty;
        }
    }
}
