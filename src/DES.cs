/*
 * Transforms bytes by XOR with a repeating key. encrypt and decrypt run identical loops, so
 * decrypting an encrypted array restores the input.
 */
using System;

//异或加密、解密
public class DES
{
    private byte[] key_a;   //密钥

    public DES(byte[] bytea) //初始化密钥
    {
        // The caller's array is stored, not copied, so later changes to it change the key used by
        // both methods.
        this.key_a = bytea;
    }
    
    public byte[] encrypt(byte[] source) //加密函数
    {
        byte[] temp = new byte[source.Length];
        int sublen = (source.Length / key_a.Length) + ((source.Length % key_a.Length == 0) ? 0 : 1);
        for (int j = 0; j < sublen; j++)
        {
            // sublen is the byte count divided by the key length, rounded up. Later passes
            // overwrite earlier ones and always read from the input, not temp. For 5 bytes and a
            // 2-byte key, sublen is 3: bytes 0-2 use key[i%2] and bytes 3-4 use key[(i+1)%2]. An
            // empty key throws on the division.
            for(int i = (j * sublen); (i < ((j + 1) * sublen * key_a.Length) && i < source.Length); i++)
            {
                temp[i] = Convert.ToByte(source[i] ^ key_a[(i + j) % key_a.Length]);
            }
        }

        return temp;
    }

    public byte[] decrypt(byte[] encrypt) //解密函数
    {
        byte[] temp = new byte[encrypt.Length];

		int sublen = (encrypt.Length / key_a.Length) + ((encrypt.Length % key_a.Length == 0) ? 0 : 1);
        for (int j = 0; j < sublen; j++)
        {
            for (int i = (j * sublen); (i < ((j + 1) * sublen * key_a.Length) && i < encrypt.Length); i++)
            {
                temp[i] = Convert.ToByte(encrypt[i] ^ key_a[(i + j) % key_a.Length]);
            }
        }

        return temp;
    }
}
