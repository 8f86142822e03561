/*
 * Unity component that, when it starts, asks SDKEventManager to close the splash.
 */
using UnityEngine;

public class CloseSplash : MonoBehaviour {
    private void Start() {
        SDKEventManager.CloseSplash();
    }
}
