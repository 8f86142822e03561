/*
 * Destroys its own GameObject time seconds after Start, using a coroutine; with time of 0 or less,
 * it never does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

/// <summary>
/// 资源不用的时候没有提前移除，会出现错误，
///需要延时到已经被移除后再移除
/// </summary>
public  class LaterDisposeComp : UnityEngine.MonoBehaviour
{
    public float time;

    void Start()
    {
        if (time > 0)
        {
            StartCoroutine(laterDispose());
        }
    }

    IEnumerator laterDispose()
    {
        yield return new UnityEngine.WaitForSeconds(time);
        // Any exception thrown by Destroy is swallowed.
        try
        {
            Object.Destroy(gameObject);
        }
        catch (Exception)
        {

        }
    }
}
