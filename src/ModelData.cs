/*
 * Holds one time segment, treated as half-open [start, end), together with the curve entries that
 * apply within it.
 */
using System.Collections.Generic;

public class ModelData
{
    private int _originalId;
    private float _startTime;
    private float _endTime;
    public List<CurveDataStruct> _curveDataList = new List<CurveDataStruct>();

    public ModelData()
    {
    }

    public void setSegmentTime(float startTime, float endTime)
    {
        _startTime = startTime;
        _endTime = endTime;
    }

    public bool checkInSegment(float curTime)
    {
        // The end is excluded: for [2,5), 5 is outside, and a segment with equal start and end
        // contains no time.
        if (curTime >= _startTime && curTime < _endTime)
        {
            return true;
        }
        return false;
    }

    public float getStartTime()
    {
        return _startTime;
    }

    public float getEndTime()
    {
        return _endTime;
    }
}
