using UnityEngine;

/// <summary>
/// The common settings that ship with the game: the Resources text "config/settings", one
/// name=value a line. secretKey is the password of the packaged lua.zip (setting luaZipPassword).
/// </summary>
public class SandyComm
{
    private static SandyComm sinstance;
    public string secretKey = string.Empty;

    public static SandyComm Instance()
    {
        if (sinstance == null)
        {
            sinstance = new SandyComm();
            TextAsset t = Resources.Load<TextAsset>("config/settings");
            if (t != null)
            {
                foreach (string line in t.text.Split('\n'))
                {
                    string l = line.Trim();
                    if (l.StartsWith("luaZipPassword="))
                    {
                        sinstance.secretKey = l.Substring("luaZipPassword=".Length);
                    }
                }
            }
        }
        return sinstance;
    }
}
