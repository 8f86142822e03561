/*
 * Follows a target from behind and above, using a Transform or an IMouseOrbit that reports
 * isValid. It also acts as the SandyEngConfig hook that moves, turns and zooms this camera with
 * DOTween. Each frame, Update advances its own stepped easing of distance and height. Unless
 * tweenPos is running, it then damps the camera height toward the target and places the camera
 * distance behind it. changeMode1 and changeMode2 load presets, and resetCam eases back to the
 * active one. immeUpdate and getNextPos give the same placement without damping.
 */
using DG.Tweening;
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    /// <summary>
    /// Mode 2 camera rotation in Euler angles, applied through setCamRot; its y also fixes the yaw
    /// that getNextPos uses in mode 2.
    /// </summary>
    public static Vector3 camRot;

    public IMouseOrbit target;
    private Transform targetTran;

    /// <summary>
    /// Added to the world x of every computed position, after the behind-the-target offset.
    /// </summary>
    public float offset;

    public int modeType;//0表示目前空闲状态 1主城状态

    private Vector3 wantedRotation; //无论在什么模式下都有旋转的缩放比例的模式被加入

    /// <summary>
    /// Handle from TimeManager.setTimeout, kept so a repeated tweenPos can cancel the pending
    /// re-enable.
    /// </summary>
    private int time_n;

    // The distance in the x-z plane to the target
    [SerializeField]
    private float _distance = 12.0f;

    // the height we want the camera to be above the target

    [SerializeField]
    private float _height = 8.0f;

    /// <summary>
    /// Multiplied by Time.deltaTime to form a Lerp factor, so 2 at 50 fps closes 4 percent of the
    /// height gap per frame.
    /// </summary>
    public float heightDamping = 2f;

    /// <summary>
    /// Used the same way for yaw and for the wantedRotation blend; the mode presets set it to 0,
    /// which freezes both.
    /// </summary>
    public float rotationDamping = 3f;

    /// <summary>
    /// Mode 2 preset values, static and zero until assigned; with distance 0 the camera would sit
    /// on the lifted target point.
    /// </summary>
    public static float distance2 = 0f;
    public static float height2 = 0f;
    public static float fov = 0f;

    /// <summary>
    /// A shared switch that makes immeUpdate do nothing in every instance.
    /// </summary>
    public static bool immeUpdate_enabled = true;

    /// <summary>
    /// Mode 1 preset: camera pitched 40 degrees, yaw -135, a 40 degree field of view, 20 units back
    /// and 15 up.
    /// </summary>
    private static Vector3 mainCity_rot = new Vector3(40, -135, 0);
    private static float mainCity_fov = 40;
    private static float mainCity_dis = 20.0f;
    private static float mainCity_height = 15.0f;

    /// <summary>
    /// Static, so one tweenPos in progress pauses Update placement and immeUpdate in every
    /// SmoothFollow until its timeout fires.
    /// </summary>
    public static bool tweenPos_ing = false;


    /// <summary>
    /// State for setTween_distance and setTween_height: for each value, a goal, a per-frame step, a
    /// real-time deadline and an on flag.
    /// </summary>
    private float _distance_tw;
    private float _distance_step = 0;
    private float _height_tw;
    private float _height_step = 0;
    private float _tw_time;
    private bool tween_enabled_distance = false;
    private bool tween_enabled_height = false;
    private float distance_tw_endTime;
    private float height_tw_endTime;


    /// <summary>
    /// Assigning through the property cancels a running distance tween; tween() writes _distance
    /// directly so its own steps do not cancel it.
    /// </summary>
    public float distance
    {
        get
        {
            return _distance;
        }
        set
        {
            _distance = value;
            tween_enabled_distance = false;
        }
    }

    /// <summary>
    /// Same rule as distance, applied to the height tween.
    /// </summary>
    public float height
    {
        get
        {
            return _height;
        }
        set
        {
            _height = value;
            tween_enabled_height = false;
        }
    }

    /// <summary>
    /// Running DOTween tweens, one per hook, so each new call can kill the previous one before
    /// starting another.
    /// </summary>
    private Tweener camPosTween;
    private Tweener camRotTween;
    private Tweener camFovTween;

    /// <summary>
    /// The SandyEngConfig camera hooks this class calls are set by nothing else in the client, so the
    /// follow camera joins them to itself: they move and turn this transform and set the field of
    /// view of its Camera, eased over time when tween is set (force is not used). There is no
    /// first-run state here, so getIsFirst is false.
    /// </summary>
    void Awake()
    {
        SandyEngConfig.setCamPos = this.setCamPos;
        SandyEngConfig.setCamRot = this.setCamRot;
        SandyEngConfig.setCamFov = this.setCamFov;
        SandyEngConfig.getIsFirst = this.getIsFirst;
    }

    void OnDestroy()
    {
        // Delegate.Target is the object whose method the hook calls, so an instance clears the
        // hooks only while they still point to it. A SmoothFollow that registered later keeps its
        // hooks.
        if (SandyEngConfig.getIsFirst != null && SandyEngConfig.getIsFirst.Target == (object)this)
        {
            SandyEngConfig.setCamPos = null;
            SandyEngConfig.setCamRot = null;
            SandyEngConfig.setCamFov = null;
            SandyEngConfig.getIsFirst = null;
        }
    }

    /// <summary>
    /// Killing first stops two moves from fighting; tween false or time 0 places the camera at
    /// once. Rotation and field of view below follow the same pattern.
    /// </summary>
    private void setCamPos(Vector3 v, bool tween = true, float time = 1, bool force = false)
    {
        this.camPosTween.Kill();
        if (tween && time > 0f)
        {
            this.camPosTween = this.transform.DOMove(v, time);
            return;
        }
        this.transform.position = v;
    }

    private void setCamRot(Vector3 v, bool tween = true, float time = 1, bool force = false)
    {
        this.camRotTween.Kill();
        if (tween && time > 0f)
        {
            this.camRotTween = this.transform.DORotate(v, time);
            return;
        }
        this.transform.eulerAngles = v;
    }

    private void setCamFov(float f, bool tween = true, float time = 1, bool force = false)
    {
        this.camFovTween.Kill();
        // Without a Camera on this object the field of view call does nothing further, after still
        // killing the old tween.
        Camera cam = this.GetComponent<Camera>();
        if (cam == null)
        {
            return;
        }
        if (tween && time > 0f)
        {
            this.camFovTween = cam.DOFieldOfView(f, time);
            return;
        }
        cam.fieldOfView = f;
    }

    private bool getIsFirst()
    {
        return false;
    }

    public void setModeType(int n)
    {
        this.modeType = n;
    }

    /// <summary>
    /// Returns early when already in mode 1 unless forced. Both branches load the same distance and
    /// height, which cancels any running easing of them. Only the default branch also eases field
    /// of view and rotation to the preset over 1 second through the hooks. rotationDamping 0 leaves
    /// the Lerps in Update at the current rotation, so the rotation set by the hook is kept.
    /// </summary>
    public void changeMode1(bool force = false, bool baseinfo = false)
    {
        if (force == false && this.modeType == 1)
        {
            return;
        }

        this.modeType = 1;
        if (baseinfo)
        {
            this.distance = SmoothFollow.mainCity_dis;
            this.height = SmoothFollow.mainCity_height;
            this.heightDamping = 2f;
            this.rotationDamping = 0f;
            this.offset = 0f;
            this.wantedRotation = Vector3.zero;
        }
        else // init
        {
            this.distance = SmoothFollow.mainCity_dis;
            this.height = SmoothFollow.mainCity_height;
            this.heightDamping = 2f;
            this.rotationDamping = 0f;
            this.offset = 0f;
            this.wantedRotation = Vector3.zero;
            if (SandyEngConfig.setCamFov != null)
            {                
                SandyEngConfig.setCamFov(SmoothFollow.mainCity_fov, true);
            }
            if (SandyEngConfig.setCamRot != null)
            {
                SandyEngConfig.setCamRot(SmoothFollow.mainCity_rot, true);
            }
        }
    }

    /// <summary>
    /// Loads the static mode 2 preset; with isTween false the field of view and rotation change at
    /// once.
    /// </summary>
    public void changeMode2(bool force = false, bool isTween = true)
    {
        if (force == false && this.modeType == 2)
        {
            return;
        }

        this.modeType = 2;
        this.distance = SmoothFollow.distance2;
        this.height = SmoothFollow.height2;
        this.heightDamping = 2f;
        this.rotationDamping = 0f;
        this.offset = 0f;

        SandyEngConfig.setCamFov(SmoothFollow.fov, isTween);

        this.wantedRotation = Vector3.zero;
        SandyEngConfig.setCamRot(SmoothFollow.camRot, isTween);
    }

    // 移动位置，调整视角。
    public void resetCam(float time = 1f)
    {
        // Modes other than 1 and 2 leave the camera as it is. getIsFirst from this class returns
        // false, so the field of view eases whenever this instance holds the hook.
        if (this.modeType == 1)
        {
            SandyEngConfig.setCamRot(SmoothFollow.mainCity_rot, true, time);
            SandyEngConfig.setCamFov(SmoothFollow.mainCity_fov, !SandyEngConfig.getIsFirst(), time);
            // The tweens start from the current distance and height; without a tween the values are
            // set at once.
            if (time > 0f)
            {
                this.setTween_distance(SmoothFollow.mainCity_dis, time);
                this.setTween_height(SmoothFollow.mainCity_height, time);
            }
            else
            {
                this.distance = SmoothFollow.mainCity_dis;
                this.height = SmoothFollow.mainCity_height;
            }
        }
        else if (this.modeType == 2)
        {
            SandyEngConfig.setCamRot(SmoothFollow.camRot, true, time);
            SandyEngConfig.setCamFov(SmoothFollow.fov, !SandyEngConfig.getIsFirst(), time);
            if (time > 0f)
            {
                this.setTween_distance(SmoothFollow.distance2, time);
                this.setTween_height(SmoothFollow.height2, time);
            }
            else
            {
                this.distance = SmoothFollow.distance2;
                this.height = SmoothFollow.height2;
            }
        }
    }

    /// <summary>
    /// Runs only while this component is disabled and a target exists. It moves the camera to the
    /// undamped position over 0.5 s, and a 0.5 s timeout then clears the pause flag and enables the
    /// component so Update resumes. A repeated call cancels the pending timeout and starts over.
    /// </summary>
    public void tweenPos()
    {
        if (enabled == true)
        {
            return;
        }
        if (this.getTarget() == null)
        {
            return;
        }
        tweenPos_ing = true;
        Vector3 nextPos = this.getNextPos();
        SandyEngConfig.setCamPos(nextPos, true, 0.5f);

        TimeManager.Instance().clearSetTimeout(time_n);
        time_n = TimeManager.Instance().setTimeout(later_tweenPos, 0.5f, SceneEnum.scene2);
    }

    void later_tweenPos(params object[] args)
    {
        tweenPos_ing = false;

        enabled = true;
    }

    /// <summary>
    /// Each overload clears the other kind of target so getTarget sees only one, then snaps the
    /// camera through immeUpdate.
    /// </summary>
    public void setTarget(IMouseOrbit t)
    {
        this.targetTran = null;
        this.target = t;
        this.immeUpdate();
    }

    public void setTarget(Transform t)
    {
        this.target = null;
        this.targetTran = t;
        this.immeUpdate();
    }

    public void clearTarget()
    {
        this.targetTran = null;
        this.target = null;
    }

    /// <summary>
    /// A Transform target wins; an IMouseOrbit counts only while isValid is true.
    /// </summary>
    public Transform getTarget()
    {
        if (this.targetTran != null)
        {
            return this.targetTran;
        }
        if (this.target == null)
        {
            return null;
        }
        if (this.target.isValid == false)
        {
            return null;
        }
        return this.target.getTransform();
    }

    /// <summary>
    /// Returns the aim point 4 units above the target: the orbit target position when a valid
    /// IMouseOrbit is set, otherwise the Transform position. Example: a target at (10, 0, 5) gives
    /// (10, 4, 5). With no target it returns the zero vector.
    /// </summary>
    private Vector3 getTargetY()
    {
        Vector3 v3 = Vector3.zero;
        if (this.getTarget() != null)
        {
            v3 = this.getTarget().position;
            if (this.target != null && this.target.isValid == true)
            {
                v3 = this.target.getMouseOrbitTargetPos();
            }
            v3.y += 4f;
        }
        return v3;
    }

    void Update()
    {
        // tween() runs before every early return, so distance and height easing continues even
        // while placement is paused.
        this.tween();
        if (SandyEngConfig.getIsFirst())
        {
            return;
        }

        if (SmoothFollow.tweenPos_ing == true)
        {
            return;
        }

        if (this.modeType == 3)
        {
            //每帧更新相机的位置和旋转
            this.immeUpdate();
            return;
        }
        if (this.getTarget() == null)
        {
            return;
        }
        if (SandyMathUtils.EqualsVector3(this.getTargetY()) == true)
        {
            return;
        }

        // Calculate the current rotation angles
        float wantedRotationAngle = this.getTarget().eulerAngles.y;
        float wantedHeight = this.getTargetY().y + this.height;

        // The yaw starts from the camera's own rotation and is eased toward the target's yaw; with
        // rotationDamping 0 it stays fixed and the camera keeps its heading while following.
        float currentRotationAngle = this.transform.eulerAngles.y;
        float currentHeight = this.transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);

        // Convert the angle into a rotation

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        Vector3 nextPosition = this.getTargetY();
        // Example: yaw 0 with distance 12 places the camera at the aim point minus (0, 0, 12). x
        // and z are taken directly from the target each frame, so only height and yaw lag.
        nextPosition -= (currentRotation * Vector3.forward * distance);
        // Example: heightDamping 2 with deltaTime 0.02 gives a factor of 0.04, so a camera at y 10
        // aiming for 19 moves to 10.36 this frame.
        nextPosition.y = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
        nextPosition.x += this.offset;



        transform.position = nextPosition;

        // Blends toward wantedRotation with the same rotationDamping factor, so the mode presets,
        // which set it to 0, leave the rotation untouched.
        if (!SandyMathUtils.EqualsVector3(this.wantedRotation))
        {
            base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.Euler(this.wantedRotation), Time.deltaTime * this.rotationDamping);
        }
    }



    /// <summary>
    /// Snaps to getNextPos without damping. It does nothing when switched off globally, when this
    /// component is disabled, while tweenPos runs, or with no target. A set wantedRotation is
    /// applied directly, and every successful call writes a debug log.
    /// </summary>
    public void immeUpdate()
    {
        if (SmoothFollow.immeUpdate_enabled == false)
        {
            return;
        }
        if (this.enabled == false)
        {
            return;
        }
        if (SmoothFollow.tweenPos_ing == true)
        {
            return;
        }
        if (this.getTarget() == null)
        {
            return;
        }
        if (SandyMathUtils.EqualsVector3(this.getTargetY()) == true)
        {
            return;
        }

        Vector3 nextPos = this.getNextPos();
        this.transform.position = nextPos;

        if (!SandyMathUtils.EqualsVector3(this.wantedRotation))
        {
            this.transform.rotation = Quaternion.Euler(this.wantedRotation);
        }
        SandyDebug.Log("follow immeUpdateeeeeeeeeeee", this.transform.position, this.transform.rotation);
    }

    private Vector3 getNextPos()
    {
        // Calculate the current rotation angles
        float wantedRotationAngle = this.getTarget().eulerAngles.y;
        float wantedHeight = this.getTargetY().y + this.height;

        float currentRotationAngle = this.transform.eulerAngles.y;
        // The yaw is fixed by mode: the preset -135 in mode 1, camRot.y in mode 2, otherwise the
        // camera's current yaw. LerpAngle with factor 0 below returns it unchanged, so the
        // target's own yaw has no effect.
        if (this.modeType == 1)
        {
            currentRotationAngle = SmoothFollow.mainCity_rot.y;
        }
        else if (this.modeType == 2)
        {
            currentRotationAngle = SmoothFollow.camRot.y;
        }

        float currentHeight = this.transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, 0f);
        currentHeight = wantedHeight;

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        Vector3 nextPosition = this.getTargetY();
        // Example in mode 1 with distance 20 and height 15: forward at yaw -135 is (-0.707, 0,
        // -0.707), so the camera lands at the aim point plus (14.14, 0, 14.14), with y equal to
        // the aim y plus 15.
        nextPosition -= (currentRotation * Vector3.forward * distance);
        nextPosition.y = currentHeight;
        nextPosition.x += this.offset;

        return nextPosition;
    }


    /// <summary>
    /// Precomputes a fixed per-frame step that assumes SandyEngConfig.targetFrameRate frames per
    /// second. Example: distance 12 to 20 over 1 s at 30 fps gives a step of 8/30 ≈ 0.27. A goal
    /// equal to the current value returns at once.
    /// </summary>
    public void setTween_distance(float f, float time)
    {
        if (this.distance == f)
        {
            return;
        }
        if (time == 0)
        {
            this.distance = f;
            return;
        }

        _tw_time = time;
        _distance_tw = f;
        _distance_step = (f - this.distance) / ((time * SandyEngConfig.targetFrameRate));
        tween_enabled_distance = true;
        distance_tw_endTime = SandyTimeUtils.getRealTime() + time;
    }

    public void setTween_height(float f, float time)
    {
        if (this.height == f)
        {
            return;
        }
        if (time == 0)
        {
            this.height = f;
            return;
        }

        _tw_time = time;
        _height_tw = f;
        _height_step = (f - this.height) / ((time * SandyEngConfig.targetFrameRate));
        tween_enabled_height = true;
        height_tw_endTime = SandyTimeUtils.getRealTime() + time;
    }

    /// <summary>
    /// Ending assigns through the property, which snaps to the exact goal and clears the flag. If
    /// frames run slower than targetFrameRate, the deadline arrives first and the value jumps the
    /// rest of the way.
    /// </summary>
    private void tween()
    {
        if(tween_enabled_distance)
        {
            _distance += _distance_step;

            // Ends on reaching the target in the direction of the step, or when its end time passes.
            if(SandyTimeUtils.getRealTime() >= distance_tw_endTime || (_distance - _distance_tw) * _distance_step >= 0)
            {
                this.distance = _distance_tw;
                tween_enabled_distance = false;
            }
        }

        if(tween_enabled_height)
        {
            _height += _height_step;

            if(SandyTimeUtils.getRealTime() >= height_tw_endTime || (_height - _height_tw) * _height_step >= 0)
            {
                this.height = _height_tw;
                tween_enabled_height = false;
            }
        }
    }
}
