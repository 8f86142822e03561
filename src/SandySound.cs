using UnityEngine;

/// <summary>
/// A sound node made by SandyLuaIO.addAudioSource under the shared sound object; Lua plays
/// through its AudioSource.
/// </summary>
public class SandySound : MonoBehaviour
{
    public AudioSource audioSc;
}
