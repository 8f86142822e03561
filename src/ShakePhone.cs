using UnityEngine;

/// <summary>
/// Watches the accelerometer while the component is enabled: a jolt larger than threshold (in g,
/// from one frame to the next) sends the app event shakePhoneEvent, at most once per interval
/// seconds. enabledShake is the server switch (func_open 81 turns it off).
/// </summary>
public class ShakePhone : MonoBehaviour
{
    public static bool enabledShake = true;

    public float threshold = 1.5f;
    public float interval = 1f;

    private Vector3 last;
    private bool haveLast = false;
    private float lastShake = -100f;

    void OnEnable()
    {
        haveLast = false;
    }

    void Update()
    {
        if (!enabledShake)
        {
            return;
        }
        Vector3 a = Input.acceleration;
        if (!haveLast)
        {
            last = a;
            haveLast = true;
            return;
        }
        float jolt = (a - last).magnitude;
        last = a;
        if (jolt < threshold || Time.realtimeSinceStartup - lastShake < interval)
        {
            return;
        }
        lastShake = Time.realtimeSinceStartup;
        if (SandyCore.game != null)
        {
            SandyCore.game.sendAppEvent(SandyEventEnum.shakePhoneEvent);
        }
    }
}
