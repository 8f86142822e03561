/// <summary>
/// The code's own cipher of its hidden texts is not here, and no decoder is written for it
/// (README, "Stand-ins inside src"): ByteDecrypt does not decode, it hands back the text it is given.
/// </summary>
public class SEncrypt
{
    public static string ByteDecrypt(string str)
    {
        return str;
    }
}
