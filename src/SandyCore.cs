/*
 * Holds process-wide game state as static fields: feature flags, version records, camera and scene
 * object references, socket managers and the UI root. Most values are assigned from outside; the
 * class itself only lazily resolves a few references and, through initAll, configures the
 * clear-color camera once. The instance property creates one shared object on first access, but
 * the public constructor also allows others.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SandyCore
{
    public static bool forcePC = false;
    public static bool inited = false;
    public static bool IsTest = false;
    public static bool isTest2 = false;
    public static bool isTest3 = false;
    public static bool testHotUpdate = false;
    public static bool noNeedUpdate = false;
    public static bool loadResoucesFromAB = false;
    public static VersionListVO httpVersion = new VersionListVO();
    public static VersionListVO clientVersion = new VersionListVO();
    public static VersionListVO packclientVersion = new VersionListVO();
    public static int renderLevel = 0;
    //战斗场景摄像机部件
    public static bool s_bFreshmanHelp = false;
    public static bool haveRoled = false;
    public static int disposeTime1 = 4;
    public static int disposeTime2 = 6;

    public static bool byteArrayBuf_flag = true;
    public static bool byteArrayData_flag = true;
    public static bool byteArrayData_flag2 = true;


    public static bool eventDispatcher_float = false;
    public static bool monoCache_flag = false;
    //lua与C#交互频繁的，怕引发bug1，先用标志的方式控制一下。
    public static bool luaState_flag = true;
    public static bool RequestMessageQueueBool = true;
    public static bool luastateBool = false;
    public static bool TaskState_flag = false;

    private static SandyCore _instance;
    //修改为public的了
    public SandyCore()
    {
    }
    public static SandyCore instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SandyCore();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Reads the flag from httpVersion on each access, so it follows later changes to that record.
    /// </summary>
    public static bool useNewLuaLoader
    {
        get
        {
            return httpVersion.new_lua_loader;
        }
    }

    //style
    public static UnityEngine.Camera uiCamera;

    //战斗场景
    public static UnityEngine.Camera battleMiddleCam;
    public static SandyCamera battleMiddleCam2;
    public static UnityEngine.Skybox battleSkyBox;
    /// <summary>
    /// Fetches the Skybox from battleMiddleCam on first use and caches it; battleMiddleCam must be
    /// set by then, and a missing Skybox leaves the cache null so the lookup repeats.
    /// </summary>
    public static UnityEngine.Skybox getBattleSkyBox()
    {
        if (battleSkyBox == null)
        {
            battleSkyBox = battleMiddleCam.GetComponent<UnityEngine.Skybox>();
        }
        return battleSkyBox;
    }
    public static UnityEngine.Animator battleMiddleCamAnim;
    public static UnityEngine.Transform battleCamAir;
    public static UnityEngine.Camera clearCam;
    public static UnityEngine.Camera trailCam;
    public static UnityEngine.GameObject trailObj;
    public static UnityEngine.Camera popSceneCam;
    public static UnityEngine.Camera renderCam1;
    public static UnityEngine.Camera renderCam2;
    public static UnityEngine.Camera renderCam3;


    public static UnityEngine.GameObject battleCamContainer;
    public static UnityEngine.Skybox skybox;
    public static UnityEngine.GameObject battleCamContainerBase;
    public static SandyGame game;
    public static UnityEngine.Light light;

    public static SandySocketManager mainSocketManager;
    public static SandySocketManager chatSocketManager;
    public SandyPopupwinManager popupwin;
    public SandyModelLocator modelLocator;

    public static GameObject soundObj;

    public static PatchesVO patches;

    public static SandyUIRoot uiRoot;

    public static UnityEngine.Animation popAnim;

    public static int _clearMemSpeed = 0;//加载时内存回收，每帧回收数量
    /// <summary>
    /// A positive _clearMemSpeed overrides; otherwise half the current FPS with integer division,
    /// e.g. 60 fps gives 30 and 45 fps gives 22.
    /// </summary>
    public static int clearMemSpeed
    {
        get
        {
            //测试设备上，帧率60以内，可以尝试处理的对象为30.把这个帧数当做数值*4
            if (_clearMemSpeed > 0)
            {
                return _clearMemSpeed;
            }
            else
            {
                return ProfilerPanel.getFps() / 2;
            }
        }
    }

    /// <summary>
    /// Adds every clip in popAnim to a under the same state name; popAnim must be assigned first.
    /// </summary>
    public static void copyPopAnim(UnityEngine.Animation a)
    {
        IEnumerator _iterator = popAnim.GetEnumerator();
        while(_iterator.MoveNext())
        {
            a.AddClip((_iterator.Current as AnimationState).clip, (_iterator.Current as AnimationState).name);
        }
    }

    public static UnityEngine.Transform delObjs;
    /// <summary>
    /// Caches the transform of the scene object named delObjs once it exists; until then each call
    /// searches again and returns null.
    /// </summary>
    public static UnityEngine.Transform getdelObjs()
    {
        if (delObjs == null && UnityEngine.GameObject.Find("delObjs") != null)
        {
            delObjs = UnityEngine.GameObject.Find("delObjs").transform;
        }
        return delObjs;
    }

    public static string timerNum1;
    public static string timerNum2;

    public static int reportId1 = 0;
    public static int reportId2 = 0;

    /// <summary>
    /// Runs once, since inited is checked and set first. It raises renderLevel to the high setting
    /// and configures the scene's GameClearColorCamera, which must exist or the lookup throws.
    /// </summary>
    public void initAll()
    {
        if (inited)
            return;
        renderLevel = SandyRoleEffectEnum.RenderLevel_H;
        inited = true;

        popupwin = SandyPopupwinManager.Instance();
        clearCam = UnityEngine.GameObject.Find("GameClearColorCamera").GetComponent<Camera>();
        // Clears only depth, with an orthographic view of size 1 and a near-to-far range of -10 to
        // 10 around the origin.
        clearCam.clearFlags = UnityEngine.CameraClearFlags.Depth;
        clearCam.orthographic = true;
        clearCam.orthographicSize = 1;
        clearCam.nearClipPlane = -10;
        clearCam.farClipPlane = 10;
        clearCam.cullingMask |= (1 << LayerEnum.swf);//包含flash渲染
        clearCam.useOcclusionCulling = false;
        // Depth -100 makes this camera render before cameras with higher depth.
        clearCam.depth = -100;

        clearCam.transform.position = new Vector3(0, 0, 0);
        clearCam.transform.eulerAngles = new Vector3(0, 0, 0);
        clearCam.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }
}
