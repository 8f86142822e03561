/*
 * Holds a target string plus a camera position and rotation vector.
 */
using UnityEngine;

public class CityTrans : MonoBehaviour
{
    public string target;

    public Vector3 camPos;

    public Vector3 camRot;
}
