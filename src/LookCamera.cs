/*
 * Turns this object each frame to face the way the battle camera faces, turning about the vertical
 * axis only.
 */
using UnityEngine;

public class LookCamera : SandyMonoBehaviour
{

    void Update()
    {
        Vector3 forward = SandyCore.battleMiddleCam.transform.forward;
        // Zeroing y keeps the object upright, so the camera's tilt has no effect.
        forward.y = 0;
        transform.rotation = Quaternion.LookRotation(forward);
    }
}
