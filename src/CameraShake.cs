using UnityEngine;

/// <summary>
/// Camera shake. SandyCamera adds it switched off; nothing in this code starts a shake (the calls
/// would come from Lua, through a binding class that is not here), so it holds no behaviour.
/// </summary>
public class CameraShake : MonoBehaviour
{
}
