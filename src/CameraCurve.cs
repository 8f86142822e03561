/*
 * Moves a camera and sets its field of view from segments of keyed curves. Segments come either as
 * a whole list through setXjData or one at a time from setXJClipData followed by setXJCurveData
 * calls. play(time) finds the segment holding the time, reloads the base ObjectCurve curves only
 * when that segment changes, and evaluates them. The cached startTime and endTime let later calls
 * skip the search.
 */
using UnityEngine;
using System.Collections.Generic;


public class CameraCurve : ObjectCurve
{
    private float timeValue;
    private bool bplay;
    private List<XJData> _xjDataList = new List<XJData>();
    private float startTime;
    private float endTime;
    private bool bsetData;
    private Camera cam;
    private float fov;


    public CameraCurve()
    {
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Copies the element references, so later changes to the caller's list do not affect this one,
    /// though the XJData objects themselves are shared.
    /// </summary>
    public void setXjData(List<XJData> xjDataList)
    {
        _xjDataList.Clear();
        for (int i = 0; i < xjDataList.Count; i++)
        {
            _xjDataList.Add(xjDataList[i]);
        }

    }

    public void play(float time)
    {
        // startTime holds the last searched time, not the segment start, and both fields start at
        // zero, so the first call always searches. With segment [2,5) searched at 3, play(4) takes
        // this path and play(2.5) searches again.
        if (time > startTime && time < endTime)
        {
            PlayProgress(time);
            if (cam == null)
            {
                cam = this.GetComponent<Camera>();
            }
            if (cam != null)
            {
                fov = _aniCurveFov.Evaluate(time);
                if (fov > 0)
                {
                    cam.fieldOfView = fov;
                }
            }
            return;
        }
        for (int i = 0; i < _xjDataList.Count; i++)
        {
            XJData curXjData = _xjDataList[i];
            if (curXjData.checkInSegment(time))
            {
                // Reloads only when the segment changes or before anything is loaded. In that
                // example play(2.5) keeps the loaded curves, since 3 was in the same segment.
                if (!checkSameSegment(curXjData, startTime, time) || !bsetData)
                {
                    clearData();
                    for (int j = 0; j < _xjDataList[i]._curveDataList.Count; j++)
                    {
                        CurveDataStruct curveDataStruct = _xjDataList[i]._curveDataList[j];
                        SetData(curveDataStruct.curveEnum, curveDataStruct.curveData, curXjData.getStartTime(), curXjData.getEndTime());
                    }
                    bsetData = true;
                }
                else
                {
                    timeValue = time - curXjData.getStartTime();
                }
                startTime = time;
                endTime = curXjData.getEndTime();
                setSegmentTime(curXjData.getStartTime(), curXjData.getEndTime());
                PlayProgress(time);
                if (cam == null)
                {
                    cam = transform.GetComponent<Camera>();
                }
                if (cam != null)
                {
                    fov = _aniCurveFov.Evaluate(time);
                    if (fov > 0)
                    {
                        cam.fieldOfView = fov;
                    }
                }
            }
        }
        bplay = true;
    }

    bool checkSameSegment(XJData xjd, float segmentTime1, float segmentTime2)
    {
        if (xjd.checkInSegment(segmentTime1) == xjd.checkInSegment(segmentTime2) && segmentTime1 >= xjd.getStartTime() && segmentTime2 >= xjd.getStartTime())
        {
            return true;
        }
        return false;
    }

    public void pause()
    {
        bplay = false;
    }

    public void setXJClipData(float startTime, float endTime)
    {
        XJData xjDataInstance = new XJData(0, 0);
        xjDataInstance.setSegmentTime(startTime, endTime);
        _xjDataList.Add(xjDataInstance);
        setSegmentTime(startTime, endTime);
    }

    public void setXJCurveData(int curveType, string curveData)
    {
        CurveDataStruct curveDataStructInstance;
        curveDataStructInstance = new CurveDataStruct();
        curveDataStructInstance.curveEnum = (CurveEnum)curveType;
        curveDataStructInstance.curveData = curveData;
        // Targets the last segment, so setXJClipData must come first; with an empty list the index
        // is -1 and this throws. Keys are added to the base curves without clearing them.
        _xjDataList[_xjDataList.Count - 1]._curveDataList.Add(curveDataStructInstance);
        SetData(curveDataStructInstance.curveEnum, curveDataStructInstance.curveData, _xjDataList[_xjDataList.Count - 1].getStartTime(), _xjDataList[_xjDataList.Count - 1].getEndTime());
    }
}
