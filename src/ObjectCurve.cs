/*
 * A base MonoBehaviour that keeps seven AnimationCurves (local position x/y/z, Euler angles x/y/z
 * and field of view), fills them from text, and applies the position and rotation curves to its
 * transform. Subclasses load a segment's curves through SetData, set the segment window with
 * setSegmentTime, and call PlayProgress to evaluate them. clearData empties every curve before a
 * different segment is loaded. The fov curve is not applied here; it is only stored for subclasses
 * to read.
 */
using UnityEngine;

public class ObjectCurve : MonoBehaviour
{
    bool _bPlaying;
    bool _bHaveData;
    float _segStartTime;
    float _segEndTime;
    /// <summary>
    /// Last time applied by PlayProgress or set through SetPlayPos.
    /// </summary>
    public float _timeValue;
    /// <summary>
    /// Public curves are serialized by Unity and so also appear in the Inspector; each starts with
    /// no keys.
    /// </summary>
    public AnimationCurve _aniCurvePosX = new AnimationCurve();
    public AnimationCurve _aniCurvePosY = new AnimationCurve();
    public AnimationCurve _aniCurvePosZ = new AnimationCurve();
    public AnimationCurve _aniCurveEulerX = new AnimationCurve();
    public AnimationCurve _aniCurveEulerY = new AnimationCurve();
    public AnimationCurve _aniCurveEulerZ = new AnimationCurve();
    public AnimationCurve _aniCurveFov = new AnimationCurve();

    public ObjectCurve()
    {
    }

    // Use this for initialization
    void Start()
    {
        _timeValue = 0;
    }

    /// <summary>
    /// The float tangent mode is truncated to an int before it is set on the key.
    /// </summary>
    void AddKeyValue(ref AnimationCurve aniCurve, float time, float value, float inTangent, float outTangent, float tangentMode)
    {
        Keyframe keyFrame = new Keyframe(time, value, inTangent, outTangent);
        keyFrame.tangentMode = (int)tangentMode;
        aniCurve.AddKey(keyFrame);
    }

    float ParseFloat(string str)
    {
        // The token "i" stands for infinity, giving e.g. stepped tangents; any other token goes
        // through float.Parse, which uses the invariant culture and throws on bad text.
        if (str == "i")
        {
            return Mathf.Infinity;
        }
        
        return float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Each key has five comma-separated fields: time, value, in tangent, out tangent and tangent
    /// mode, e.g. "1.5,10,0,0,0". An entry with any other field count, such as the empty one after
    /// a trailing ';', is skipped silently.
    /// </summary>
    void AddKeyValue(ref AnimationCurve aniCurve, string curveData)
    {
        string[] keyValue = curveData.Split(',');
        if (keyValue.Length == 5)
        {
            AddKeyValue(ref aniCurve, ParseFloat(keyValue[0]), ParseFloat(keyValue[1]), ParseFloat(keyValue[2]), ParseFloat(keyValue[3]), ParseFloat(keyValue[4]));
        }

    }

    protected void setSegmentTime(float segStartTime, float segEndTime)
    {
        _segStartTime = segStartTime;
        _segEndTime = segEndTime;
    }
	
    /// <summary>
    /// Keys separated by ';' are appended to the curve chosen by curveEnum without clearing it, so
    /// callers clear first to replace a segment. Unknown enum values add nothing.
    /// </summary>
    protected void SetData(CurveEnum curveEnum, string curveData, float segStartTime, float segEndTime)
    {
        string[] curveDataArray = curveData.Split(';');
        if (curveDataArray.Length > 0)
        {
            _bHaveData = true;
        }

        switch (curveEnum)
        {
            case CurveEnum.localPosX: // x
                for (int i = 0; i < curveDataArray.Length; i++)
                {
                    AddKeyValue(ref _aniCurvePosX, curveDataArray[i]);
                }
                break;
            case CurveEnum.localPosY: // y
                for (int i = 0; i < curveDataArray.Length; i++)
                {
                    AddKeyValue(ref _aniCurvePosY, curveDataArray[i]);
                }
                break;
            case CurveEnum.localPosZ: // z
                for (int i = 0; i < curveDataArray.Length; i++)
                {
                    AddKeyValue(ref _aniCurvePosZ, curveDataArray[i]);
                }
                break;
            case CurveEnum.eulerX: // 水平轴
                for (int i = 0; i < curveDataArray.Length; i++)
                {
                    AddKeyValue(ref _aniCurveEulerX, curveDataArray[i]);
                }
                break;
            case CurveEnum.eulerY: // 垂直轴
                for (int i = 0; i < curveDataArray.Length; i++)
                {
                    AddKeyValue(ref _aniCurveEulerY, curveDataArray[i]);
                }
                break;
            case CurveEnum.eulerZ: // 欧拉角
                for (int i = 0; i < curveDataArray.Length; i++)
                {
                    AddKeyValue(ref _aniCurveEulerZ, curveDataArray[i]);
                }
                break;
            case CurveEnum.fov:
                for (int i = 0; i < curveDataArray.Length; i++)
                {
                    AddKeyValue(ref _aniCurveFov, curveDataArray[i]);
                }
                break;
            default:
                break;
        }
    }

    protected void Play()
    {
        _bPlaying = true;
    }

    protected void Pause()
    {
        _bPlaying = false;
    }

    protected void SetPlayPos(float playTime)
    {
        _timeValue = playTime;
    }

    /// <summary>
    /// Removes all keys from the six transform curves and the fov curve.
    /// </summary>
    protected void clearData()
    {
        _bHaveData = false;
        _bPlaying = false;

        clearData(ref _aniCurvePosX);
        clearData(ref _aniCurvePosY);
        clearData(ref _aniCurvePosZ);
        clearData(ref _aniCurveEulerX);
        clearData(ref _aniCurveEulerY);
        clearData(ref _aniCurveEulerZ);
        clearData(ref _aniCurveFov);
    }

    void clearData(ref AnimationCurve animationCurve)
    {
        if (animationCurve.length > 0)
        {
            // Keys are removed from the last index down, so a removal never shifts the indices
            // still to be visited.
            for (int i = animationCurve.length - 1; i >= 0; i--)
            {
                animationCurve.RemoveKey(i);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    protected void PlayProgress(float time)
    {
        // Any exception raised while evaluating or assigning is caught and discarded rather than
        // passed to the caller.
        try
        {
            // The window is closed at both ends, unlike the half-open segment checks, so the exact
            // end time still applies. Times outside it leave the transform as it was.
            if (time >= _segStartTime && time <= _segEndTime)
            {
                _timeValue = time;
                transform.localPosition = new Vector3(_aniCurvePosX.Evaluate(time), _aniCurvePosY.Evaluate(time), _aniCurvePosZ.Evaluate(time));
                transform.localEulerAngles = new Vector3(_aniCurveEulerX.Evaluate(time), _aniCurveEulerY.Evaluate(time), _aniCurveEulerZ.Evaluate(time));
            }
        }
        catch (System.Exception)
        {
        }
    }
}

public class EffectData
{
    public EffectData()
    {
    }
}
