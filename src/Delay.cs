/*
 * Hides its GameObject on Awake, then turns it back on through an Invoke scheduled delayTime
 * seconds later.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 延迟激活,
/// </summary>
public class Delay : MonoBehaviour
{
    public float delayTime = 1.0f;

    private void Awake()
    {
        this.gameObject.SetActive(false);
        Invoke("DelayFunc", delayTime);
    }

    private void DelayFunc()
    {
        this.gameObject.SetActive(true);
    }
}
