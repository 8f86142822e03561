using UnityEngine;

/// <summary>
/// Camera shake. SandyCamera adds it switched off; shake() turns it on, moves the camera by a
/// random offset within strength around its position at the start, shrinking to nothing over time
/// seconds, then puts the camera back and turns itself off again.
/// </summary>
public class CameraShake : MonoBehaviour
{
    private float strength = 0f;
    private float time = 0f;
    private float passTime = 0f;
    private bool isShaking = false;
    private Vector3 originPos = Vector3.zero;

    public void shake(float f = 0.2f, float tim = 0.5f)
    {
        if (!isShaking)
        {
            originPos = transform.localPosition;
        }
        strength = f;
        time = tim;
        passTime = 0f;
        isShaking = true;
        enabled = true;
    }

    public bool isShake()
    {
        return isShaking;
    }

    void Update()
    {
        if (!isShaking)
        {
            enabled = false;
            return;
        }
        passTime += Time.deltaTime;
        if (passTime >= time)
        {
            stopShake();
            return;
        }
        float range = strength * (1f - passTime / time);
        transform.localPosition = originPos + new Vector3(Random.Range(-range, range), Random.Range(-range, range), Random.Range(-range, range));
    }

    public void stopShake()
    {
        if (isShaking)
        {
            transform.localPosition = originPos;
        }
        isShaking = false;
        enabled = false;
    }

    void OnDisable()
    {
        if (isShaking)
        {
            transform.localPosition = originPos;
            isShaking = false;
        }
    }
}
