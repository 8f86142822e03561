/*
 * A MonoBehaviour with no fields or behavior beyond an empty constructor.
 */
using UnityEngine;



public class IosInteractive : MonoBehaviour
{

    public IosInteractive()
    {
    }

}
