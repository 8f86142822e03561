/*
 * Sets up each scene camera from its inspector flags in Awake. It stores the camera in the
 * matching SandyCore slot, turns off every camera except the UI one, and records it in a shared
 * static list that logCache and checkCamEnabled scan. Static helpers switch the three render
 * cameras on and off together and letterbox cameras on a 4:3 screen. add_RadialBlur attaches a
 * radial blur that Update ramps up each frame until remove_RadialBlue turns it off. An optional
 * post-render hook, switched by enableSandyCameraClear, clears buffers after the UI camera draws,
 * using the static clear settings.
 */
using UnityEngine;
using System.Collections.Generic;

public class SandyCamera : SandyMonoBehaviour
{
    /// <summary>
    /// Counts Awake calls across all instances; nothing in this class lowers it, so indices keep
    /// rising after cameras are destroyed.
    /// </summary>
    public static int camTotal = 0;

    /// <summary>
    /// Holds every camera that ran Awake; entries are not removed here, and destroyed Unity objects
    /// compare equal to null, so both scans skip null entries.
    /// </summary>
    private static List<Camera> cams = new List<Camera>();

    /// <summary>
    /// Radial blur ramp goals: SampleDist grows to about 0.35 and SampleStrength to about 3 over
    /// roughly 1.8 seconds' worth of frames at SandyEngConfig.targetFrameRate.
    /// </summary>
    private static float radBlue_maxDist = 0.35f;
    private static float radBlue_strength = 3f;
    private static float radBlue_time = 1.8f;

    public bool ui;
    public bool battle;
    public bool trail;
    public bool popScene;
    public bool renderCam1;
    public bool renderCam2;
    public bool renderCam3;

    private Camera cam;
    /// <summary>
    /// One-based creation order: the first camera to run Awake gets 1, the next gets 2.
    /// </summary>
    public int camIndex;

    private ImageEffect_RadialBlur radBlue;

    /// <summary>
    /// Arguments for GL.Clear in OnUICameraPostRender: by default only depth is cleared, and black
    /// is used if color clearing is turned on.
    /// </summary>
    public static bool bClearDepth = true;
    public static bool bClearColor = false;
    public static Color clearColor = Color.black;


    protected static bool m_enableSandyCameraClear = false;

    public static bool enableSandyCameraClear
    {
        get
        {
            return m_enableSandyCameraClear;
        }
        set
        {
            m_enableSandyCameraClear = value;

            // Unsubscribing before any subscribe keeps at most one handler attached, so setting
            // true twice does not clear twice per render, and setting false leaves none.
            Camera.onPostRender -= OnUICameraPostRender;
            if (m_enableSandyCameraClear)
            {
                Camera.onPostRender += OnUICameraPostRender;
            }
        }
    }

    /// <summary>
    /// Unity calls this after each camera renders; only the camera stored in SandyCore.uiCamera
    /// triggers the clear, so the buffers are reset right after the UI pass.
    /// </summary>
    public static void OnUICameraPostRender(Camera cam)
    {
        if (cam == SandyCore.uiCamera)
        {
            GL.Clear(bClearDepth, bClearColor, clearColor);
        }
    }

    public void Awake()
    {
        camIndex = ++camTotal;
        cam = base.GetComponent<Camera>();
        // This is an exact float match: 768/1024 gives 0.75 and letterboxes, while 720/1280 does
        // not, so that rect stays full screen.
        if ((float)Screen.height / (float)Screen.width == 0.75f && cam != null)
        {
            setCameraAdjust(ref cam);
        }
        if (ui)
        {
            SandyCore.uiCamera = cam;
            // Clearing only depth lets the UI draw over whatever earlier cameras rendered.
            SandyCore.uiCamera.clearFlags = CameraClearFlags.Depth;
        }
        if (renderCam1)
        {
            SandyCore.renderCam1 = cam;
        }
        if (renderCam2)
        {
            SandyCore.renderCam2 = cam;
        }
        if (renderCam3)
        {
            SandyCore.renderCam3 = cam;
            cam.fieldOfView = 30;
        }
        if (battle)
        {
            SandyCore.battleMiddleCam = cam;
            SandyCore.battleMiddleCam.clearFlags = CameraClearFlags.Depth;
            SandyCore.battleMiddleCam2 = this;
            SandyCore.battleMiddleCamAnim = cam.GetComponent<Animator>();
            // The first battle camera fills these shared slots and later ones keep the earlier
            // values. The camera needs a parent and a grandparent, or these lines throw.
            if (SandyCore.battleCamContainer == null)
            {
                SandyCore.battleCamContainer = transform.parent.gameObject;
            }
            if (SandyCore.battleCamContainerBase == null)
            {
                SandyCore.battleCamContainerBase = transform.parent.parent.gameObject;
            }
            if (SandyCore.skybox == null)
            {
                SandyCore.skybox = cam.gameObject.GetComponent<Skybox>();
            }
            if (SandyCore.battleCamAir == null)
            {
                SandyCore.battleCamAir = cam.gameObject.transform.Find("air");
            }
            // Only the first child is destroyed; any further children stay.
            if (cam.transform.childCount > 0)
            {
                UnityEngine.Object.Destroy(cam.transform.GetChild(0).gameObject);
            }
            // CameraShake starts disabled, so shaking happens only when other code enables it.
            base.gameObject.AddComponent<CameraShake>().enabled = false;
        }
        if (trail)
        {
            SandyCore.trailCam = cam;
            SandyCore.trailObj = GameObject.Find("Trail");
            if (SandyCore.trailObj != null)
            {
                SandyCore.trailObj.SetActive(false);
            }
            // The trail camera and the scene's "Trail" object both start hidden; "Trail" is looked
            // up by name, and if it is missing that step is just skipped.
            base.gameObject.SetActive(false);
        }
        if (popScene)
        {
            SandyCore.popSceneCam = cam;
            SandyCore.popSceneCam.clearFlags = CameraClearFlags.Depth;
        }
        // After Awake only the UI camera renders; the others stay off until code such as
        // setAllRenderCam enables them.
        if (!ui)
        {
            cam.enabled = false;
        }

        cam.useOcclusionCulling = false;
        add(cam);

        // The Skybox is found on this object only, not on its children. It is removed unless the
        // battle branch stored it in SandyCore.skybox.
        Skybox componentInChildren = base.GetComponent<Skybox>();
        if (componentInChildren != null && componentInChildren != SandyCore.skybox)
        {
            UnityEngine.Object.Destroy(componentInChildren);
        }
    }

    /// <summary>
    /// Letterboxes a 4:3 screen into a 3:2 viewport. Example 1024x768: ratio 1.333 is below 1.5, so
    /// y = 1.333/1.5 ≈ 0.889 and the rect becomes (0, 0.056, 1, 0.889), a band centred vertically.
    /// A null camera or any other aspect leaves the rect unchanged.
    /// </summary>
    public static void setCameraAdjust(ref Camera cam)
    {
        if (cam == null)
        {
            return;
        }

        if ((float)Screen.height / (float)Screen.width == 0.75f)
        {
            float ratio = Screen.width * 1f / Screen.height;

            if (ratio > 1.5f)
            {
                float x = 1.5f / ratio;
                cam.rect = new Rect((1 - x) * 0.5f, 0f, x, 1f);
            }
            else if (ratio < 1.5f)
            {
                float y = ratio / 1.5f;
                cam.rect = new Rect(0f, (1f - y) * 0.5f, 1f, y);
            }
        }
    }

    private static void add(Camera c)
    {
        cams.Add(c);
    }

    /// <summary>
    /// Returns one header line per live registered camera, using its GameObject name; an empty list
    /// means none is left.
    /// </summary>
    public static List<string> logCache()
    {
        List<string> list = new List<string>();
        for (int i = 0; i < cams.Count; i++)
        {
            if (cams[i] != null)
            {
                list.Add("---- " + cams[i].name + "------");
            }
        }
        return list;
    }

    /// <summary>
    /// activeSelf checks only the camera's own object, so a camera under an inactive parent still
    /// counts; the UI camera never counts.
    /// </summary>
    public static bool checkCamEnabled() //摄像机应该始终有一个摄像机是工作的 后台运行除外
    {
        for (int i = 0; i < cams.Count; i++)
        {
            if (cams[i] != null && cams[i].enabled && cams[i] != SandyCore.uiCamera && cams[i].gameObject.activeSelf)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Reuses an existing ImageEffect_RadialBlur or adds one, then zeroes SampleDist and
    /// SampleStrength so each call restarts the ramp in Update from nothing; f becomes the Cutoff.
    /// </summary>
    public void add_RadialBlur(float f = 0.5f) //摄像机径向模糊
    {
        if (radBlue == null)
        {
            radBlue = base.GetComponent<ImageEffect_RadialBlur>();
            if (radBlue == null)
            {
                radBlue = base.gameObject.AddComponent<ImageEffect_RadialBlur>();
            }
            radBlue.enabled = false;
        }
        radBlue.Cutoff = f;
        radBlue.SampleDist = 0f;
        radBlue.SampleStrength = 0f;
        radBlue.enabled = true;
    }

    void Update()
    {
        update_RadialBlue();
    }

    /// <summary>
    /// Example at targetFrameRate 30: per frame SampleDist gains 0.35/54 ≈ 0.0065 and
    /// SampleStrength 3/54 ≈ 0.056, so both reach their caps after about 54 frames. The &lt;= test
    /// lets the last step go slightly past the cap, after which growth stops. Steps are per frame,
    /// so a slower real frame rate makes the ramp take longer.
    /// </summary>
    private void update_RadialBlue()//摄像机径向模糊
    {
        if (radBlue != null && radBlue.enabled)
        {
            if (radBlue.SampleDist <= radBlue_maxDist)
            {
                radBlue.SampleDist += radBlue_maxDist / ((float)SandyEngConfig.targetFrameRate * radBlue_time);
            }
            if (radBlue.SampleStrength <= radBlue_strength)
            {
                radBlue.SampleStrength += radBlue_strength / ((float)SandyEngConfig.targetFrameRate * radBlue_time);
            }
        }
    }

    /// <summary>
    /// true enables a render camera only if it has at least one child, so an empty render camera
    /// stays off; false disables each one. A camera is touched only when its enabled state would
    /// actually change.
    /// </summary>
    public static void setAllRenderCam(bool b)
    {
        if (SandyCore.renderCam1 != null)
        {
            if (b)
            {
                if (!SandyCore.renderCam1.enabled && SandyCore.renderCam1.transform.childCount > 0)
                {
                    SandyCore.renderCam1.enabled = true;
                }
            }
            else if (SandyCore.renderCam1.enabled)
            {
                SandyCore.renderCam1.enabled = false;
            }
        }

        if (SandyCore.renderCam2 != null)
        {
            if (b)
            {
                if (!SandyCore.renderCam2.enabled && SandyCore.renderCam2.transform.childCount > 0)
                {
                    SandyCore.renderCam2.enabled = true;
                }
            }
            else if (SandyCore.renderCam2.enabled)
            {

                SandyCore.renderCam2.enabled = false;
            }
        }

        if (SandyCore.renderCam3 != null)
        {
            if (b)
            {
                if (!SandyCore.renderCam3.enabled && SandyCore.renderCam3.transform.childCount > 0)
                {
                    SandyCore.renderCam3.enabled = true;
                }
            }
            else if (SandyCore.renderCam3.enabled)
            {
                SandyCore.renderCam3.enabled = false;
            }
        }
    }


    /// <summary>
    /// Turns the blur off but keeps its current values; a later add_RadialBlur resets them to zero.
    /// </summary>
    public void remove_RadialBlue()
    {
        if (radBlue != null)
        {
            radBlue.enabled = false;
        }
    }
}
