using UnityEngine;

/// <summary>
/// The video view of GameVideoPlayer. backBg is the background shown behind the video; it is
/// hidden while the video object is active and shown again when it goes.
/// </summary>
public class SandyVideo : MonoBehaviour
{
    public GameObject backBg;

    void OnEnable()
    {
        if (backBg != null)
        {
            backBg.SetActive(false);
        }
    }

    void OnDisable()
    {
        if (backBg != null)
        {
            backBg.SetActive(true);
        }
    }
}
