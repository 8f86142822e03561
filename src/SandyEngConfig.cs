/*
 * Holds engine-wide settings, the current scene name and delegate slots for camera control and for
 * fetching the game, UI root and sockets.
 */
using UnityEngine;

public class SandyEngConfig
{
    /// <summary>
    /// GC.startCheck scales its cleanup intervals by this value.
    /// </summary>
    public static int targetFrameRate = 30;//目标帧率

    public delegate void CAM_setCamPos(Vector3 v, bool tween = true, float time = 1, bool force = false);
    /// <summary>
    /// Each delegate slot is null until assigned, and invoking an unassigned one throws
    /// NullReferenceException.
    /// </summary>
    public static CAM_setCamPos setCamPos = null;
    public delegate void CAM_setCamRot(Vector3 v, bool tween = true, float time = 1, bool force = false);
    public static CAM_setCamRot setCamRot = null;
    public delegate void CAM_setCamFov(float f, bool tween = true, float time = 1, bool force = false);
    public static CAM_setCamFov setCamFov = null;
    public delegate bool CAM_getIsFirst();
    public static CAM_getIsFirst getIsFirst = null;
    public delegate SandyGame GET_game();
    public static GET_game getGame = null;
    public delegate ISandyUIRoot GET_uiroot();
    public static GET_uiroot getUIRoot = null;
    public delegate SandySocketManager GET_gameSocket();
    public static GET_gameSocket getGameSocket = null;
    public delegate SandySocketManager GET_chatSocket();
    public static GET_chatSocket getChatSocket = null;

    public static bool luaInit = false;

    public static string currentScene;
    /// <summary>
    /// Both checks compare currentScene with a SceneEnum entry, so they follow whatever scene name
    /// was last stored.
    /// </summary>
    public static bool isInMainCity()
    {
        return currentScene == SceneEnum.scene2;
    }
    public static bool isInBattleCity()
    {
        return currentScene == SceneEnum.scene3;
    }

    private static bool initConfiged = false;
    /// <summary>
    /// Only records that it ran; repeat calls return immediately.
    /// </summary>
    public static void initConfig()
    {
        if (initConfiged)
            return;
        initConfiged = true;
    }
}
