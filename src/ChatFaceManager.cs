using System.Collections.Generic;

/// <summary>
/// Chat faces are written "[n_m]": face m of group n. Lua tells which atlas holds each group
/// (setFace); the frames of a face are named "n_m" in that atlas.
/// </summary>
public class ChatFaceManager
{
    private static Dictionary<string, string> faces = new Dictionary<string, string>();
    //未设置组时使用的图集
    public static string defaultFaceAtlas = "atlas/chatface";

    /// <summary>
    /// Group k uses the atlas at path v, e.g. setFace("1", "atlas/face1").
    /// </summary>
    public static void setFace(string k, string v)
    {
        faces[k] = v;
    }

    /// <summary>
    /// Takes "[n_m]" or "n_m".
    /// </summary>
    public static ChatFaceData getFacePath(string value)
    {
        string sign = value.Trim();
        if (sign.StartsWith("["))
        {
            sign = sign.Substring(1);
        }
        if (sign.EndsWith("]"))
        {
            sign = sign.Substring(0, sign.Length - 1);
        }
        string group = sign;
        int index = sign.IndexOf('_');
        if (index != -1)
        {
            group = sign.Substring(0, index);
        }
        string path = defaultFaceAtlas;
        if (faces.ContainsKey(group))
        {
            path = faces[group];
        }
        string[] ps = path.Split('/');

        ChatFaceData d = new ChatFaceData();
        d.faceAtlasPath = path;
        d.faceAtlasName = ps[ps.Length - 1];
        d.faceName = sign;
        return d;
    }
}
