// Stand-in of Unity's SystemInfo (+ DeviceType): plain values of this machine.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }

    public sealed class SystemInfo
    {
        public const string unsupportedIdentifier = "n/a";

        static string ReadFirst(string path)
        {
            try { return File.Exists(path) ? File.ReadAllText(path).Trim() : null; } catch (Exception) { return null; }
        }

        public static string deviceModel => ReadFirst("/sys/devices/virtual/dmi/id/product_name") ?? "PC";
        public static string deviceName => Environment.MachineName;
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string deviceUniqueIdentifier
        {
            get
            {
                string id = ReadFirst("/etc/machine-id") ?? Environment.MachineName;
                using (var sha = SHA1.Create())
                {
                    var h = sha.ComputeHash(Encoding.UTF8.GetBytes(id));
                    var sb = new StringBuilder();
                    foreach (var b in h) sb.Append(b.ToString("x2"));
                    return sb.ToString();
                }
            }
        }
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static int processorCount => Environment.ProcessorCount;
        public static string processorType
        {
            get
            {
                try
                {
                    foreach (var line in File.ReadAllLines("/proc/cpuinfo"))
                        if (line.StartsWith("model name")) return line.Substring(line.IndexOf(':') + 1).Trim();
                }
                catch (Exception) { }
                return RuntimeInformation.ProcessArchitecture.ToString();
            }
        }
        /// <summary>
        /// The value comes from the GC's available-memory figure, in MB, which can be lower than
        /// the installed memory Unity reports, for example under a container memory limit.
        /// </summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        public static int graphicsMemorySize => 0;
        public static string graphicsDeviceName => "Null Device";
        public static string graphicsDeviceVendor => "None";
        public static int graphicsDeviceID => 0;
        public static string graphicsDeviceVersion => "NULL 1.0 [1.0]";
        public static int graphicsShaderLevel => 0;
        public static NPOTSupport npotSupport => NPOTSupport.Full;
    }

    public enum NPOTSupport { None = 0, Restricted = 1, Full = 2 }
}
