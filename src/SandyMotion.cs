/*
 * Shows one sprite after another on this object's Image. loadFromChat finds the atlas in
 * SandyThemeManager, or loads it and looks again when the loader completes. setAtlas then collects
 * the frames and shows the first one, but does not start playback. play and stop reset the frame
 * index, and Update advances it at fps while playing is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Frame animation on the Image of its object, from the sprites of one atlas: the frames of
/// animSign are the sprites animSign_0, animSign_1, ... (or the single sprite animSign). The atlas
/// is loaded first if SandyThemeManager does not hold it yet.
/// </summary>
public class SandyMotion : SandyComponent
{
    //动画标识, 帧名的前缀
    public string animSign = string.Empty;
    public int fps = 15;
    public bool loop = true;

    private Image mImage;
    private List<Sprite> frames = new List<Sprite>();
    private SandyLoader loader;
    private ResTempData motionData;
    private bool playing = false;
    private float mDelta = 0f;
    private int mIndex = 0;

    protected override void myAwake()
    {
        // loadFromChat and play both call this so mImage is set before they use it; the _myAwake
        // check makes those repeat calls return at once.
        if (_myAwake)
        {
            return;
        }
        base.myAwake();
        mImage = this.GetComponent<Image>();
    }

    /// <summary>
    /// Takes the frames from the atlas named by d (url and atlas), loading it if needed.
    /// </summary>
    public void loadFromChat(ResTempData d)
    {
        myAwake();
        motionData = d;
        frames.Clear();
        UIAtlas atlas = SandyThemeManager.getAtlas(d.atlas);
        if (atlas != null)
        {
            setAtlas(atlas);
            return;
        }
        // The caller's ResTempData is changed in place: type and userResourcesLoad are
        // overwritten, and an empty scene takes bindPop so the load is bound to this component's
        // popup.
        d.type = U3dObjectEnum.Gameobject_t;
        d.userResourcesLoad = true;
        if (string.IsNullOrEmpty(d.scene) && !string.IsNullOrEmpty(bindPop))
        {
            d.scene = bindPop;
        }
        // One loader is kept and reused, so the complete listener is added only once however often
        // loadFromChat runs.
        if (loader == null)
        {
            loader = new SandyLoader();
            loader.addEventListener(SandyEventEnum.onCompleteEvent, new SandyEvent.EventCallback(onLoaderComplete));
        }
        loader.load(d);
    }

    private void onLoaderComplete(SandyEvent e)
    {
        // The load can finish after Dispose has cleared motionData; the atlas is looked up by the
        // latest motionData, so the last loadFromChat wins.
        if (isDispose || destroyFromSys || motionData == null)
        {
            return;
        }
        UIAtlas atlas = SandyThemeManager.getAtlas(motionData.atlas);
        if (atlas != null)
        {
            setAtlas(atlas);
        }
    }

    private void setAtlas(UIAtlas atlas)
    {
        frames.Clear();
        // Counting stops at the first missing index: sprites _0, _1 and _3 give two frames.
        for (int i = 0; ; i++)
        {
            Sprite sp = atlas.getSprite(animSign + "_" + i);
            if (sp == null)
            {
                break;
            }
            frames.Add(sp);
        }
        if (frames.Count == 0)
        {
            Sprite one = atlas.getSprite(animSign);
            if (one != null)
            {
                frames.Add(one);
            }
        }
        // This rewinds to the first frame but keeps playing as it was.
        mIndex = 0;
        mDelta = 0f;
        showFrame();
    }

    public void setFps(int f)
    {
        fps = f;
    }

    public void play()
    {
        myAwake();
        playing = true;
        mIndex = 0;
        mDelta = 0f;
        showFrame();
    }

    public void stop()
    {
        playing = false;
        mIndex = 0;
        mDelta = 0f;
    }

    private void showFrame()
    {
        if (mImage != null && frames.Count > 0)
        {
            mImage.sprite = frames[mIndex];
        }
    }

    /// <summary>
    /// One frame every 1 / fps seconds; without loop the last frame stays.
    /// </summary>
    void Update()
    {
        // Fewer than two frames leave nothing to step through, and fps 0 would make the rate below
        // a division by zero.
        if (!playing || frames.Count < 2 || fps <= 0)
        {
            return;
        }
        mDelta += Time.deltaTime;
        float rate = 1f / fps;
        bool changed = false;
        // Long frames are caught up: at fps 15 the rate is about 0.067 s, so a deltaTime of 0.15 s
        // steps two frames and keeps about 0.017 s.
        while (mDelta >= rate)
        {
            mDelta -= rate;
            if (mIndex + 1 >= frames.Count)
            {
                // Without loop, playback stops on the last frame, which stays shown.
                if (!loop)
                {
                    playing = false;
                    break;
                }
                mIndex = 0;
            }
            else
            {
                mIndex++;
            }
            changed = true;
        }
        if (changed)
        {
            showFrame();
        }
    }

    private bool motion_dispose = false;
    public override void Dispose()
    {
        if (motion_dispose)
        {
            return;
        }
        motion_dispose = true;
        stop();
        frames.Clear();
        motionData = null;
        loader = null;
        base.Dispose();
    }
}
