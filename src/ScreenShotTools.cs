using UnityEngine;

/// <summary>
/// Screen captures for the image components (SandyImage shows the special screen texture).
/// </summary>
public class ScreenShotTools
{
    private static ScreenShotTools _instance;

    private Texture2D specialTex;

    public static ScreenShotTools Instance()
    {
        if (_instance == null)
        {
            _instance = new ScreenShotTools();
        }
        return _instance;
    }

    /// <summary>
    /// The captured screen: taken on first need and kept until the next capture replaces it.
    /// </summary>
    public Texture2D getSpecialScreenTex()
    {
        if (specialTex == null)
        {
            specialTex = SandyUITools.captureScreen();
        }
        return specialTex;
    }
}
