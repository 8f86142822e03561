using System.IO;

namespace CRC
{
    /// <summary>
    /// CRC-32 of a whole file, in the text form of ElviLix.CRC32.
    /// </summary>
    public class Crc32
    {
        public string createCRC(string path)
        {
            ElviLix.CRC32 crc32 = new ElviLix.CRC32();
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byte[] bytes = new byte[64 * 1024];
                int n;
                while ((n = fs.Read(bytes, 0, bytes.Length)) > 0)
                {
                    crc32.Update(bytes, n);
                }
            }
            return crc32.Final();
        }
    }
}
