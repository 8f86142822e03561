namespace ElviLix
{
    /// <summary>
    /// CRC-32 (IEEE, reflected polynomial 0xEDB88320) fed block by block. Final gives the one text
    /// form that the packages, Patches.xml (Crc) and AppConfig (pkgCrc) carry: eight upper-case hex digits.
    /// </summary>
    public class CRC32
    {
        private static uint[] table;
        private uint crc = 0xFFFFFFFF;

        public CRC32()
        {
            if (table == null)
            {
                uint[] t = new uint[256];
                for (uint i = 0; i < 256; i++)
                {
                    uint c = i;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    }
                    t[i] = c;
                }
                table = t;
            }
        }

        public void Update(byte[] bytes, int count)
        {
            for (int i = 0; i < count; i++)
            {
                crc = table[(crc ^ bytes[i]) & 0xFF] ^ (crc >> 8);
            }
        }

        public string Final()
        {
            return (crc ^ 0xFFFFFFFF).ToString("X8");
        }
    }
}
