using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shaders by name, looked up once and kept. A missing shader is logged and null is given.
/// </summary>
public class ShaderManager
{
    private static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

    public static Shader Find(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        Shader s;
        if (shaders.TryGetValue(name, out s) && s != null)
        {
            return s;
        }
        s = Shader.Find(name);
        if (s == null)
        {
            SandyDebug.LogWarning("shader not find", name);
            return null;
        }
        shaders[name] = s;
        return s;
    }
}
