/*
 * Plays keyed position and rotation curves on a GameObject's transform, segment by segment, like
 * the camera variant but without field of view. ModelData segments are built with setModelClipData
 * followed by setModelCurveData calls. play(time) reloads the base ObjectCurve curves only when
 * the time moves into another segment, and otherwise evaluates the ones already loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModelCurve : ObjectCurve
{
    private float timeValue;
    private bool bplay;
    private List<ModelData> _ModelDataList = new List<ModelData>();
    private float startTime;
    private float endTime;
    private bool bsetData;

    public ModelCurve()
    {
    }

    public void play(float time)
    {
        // startTime is the last searched time, so this skips the search while the time stays
        // between it and the current segment's end.
        if (time > startTime && time < endTime)
        {
            PlayProgress(time);
            return;
        }
        for (int i = 0; i < _ModelDataList.Count; i++)
        {
            ModelData curMd = _ModelDataList[i];
            if (curMd.checkInSegment(time))
            {
                // The loaded curves are kept when the previous searched time lay in this same
                // segment.
                if (!checkSameSegment(curMd, startTime, time) || !bsetData)
                {
                    clearData();
                    for (int j = 0; j < _ModelDataList[i]._curveDataList.Count; j++)
                    {
                        CurveDataStruct curveDataStruct = _ModelDataList[i]._curveDataList[j];
                        SetData(curveDataStruct.curveEnum, curveDataStruct.curveData, curMd.getStartTime(), curMd.getEndTime());
                    }
                    bsetData = true;
                }
                else
                {
                    timeValue = time - curMd.getStartTime();
                }
                startTime = time;
                endTime = curMd.getEndTime();
                setSegmentTime(curMd.getStartTime(), curMd.getEndTime());
                PlayProgress(time);
            }
        }
        bplay = true;
    }

    bool checkSameSegment(ModelData md, float segmentTime1, float segmentTime2)
    {
        // When segmentTime2 is already inside the segment, as play ensures, this is true only if
        // segmentTime1 lies inside too.
        if (md.checkInSegment(segmentTime1) == md.checkInSegment(segmentTime2) && segmentTime1 >= md.getStartTime() && segmentTime2 >= md.getStartTime())
        {
            return true;
        }
        return false;
    }

    public void pause()
    {
        bplay = false;
    }

    public void setModelClipData(float startTime, float endTime)
    {
        ModelData modelDataInstance = new ModelData();
        modelDataInstance.setSegmentTime(startTime, endTime);
        _ModelDataList.Add(modelDataInstance);
        setSegmentTime(startTime, endTime);
    }

    public void setModelCurveData(int curveType, string curveData)
    {
        CurveDataStruct curveDataStructInstance;
        curveDataStructInstance = new CurveDataStruct();
        curveDataStructInstance.curveEnum = (CurveEnum)curveType;
        curveDataStructInstance.curveData = curveData;
        // Requires a prior setModelClipData call, since it targets the last segment; with an empty
        // list this throws.
        _ModelDataList[_ModelDataList.Count - 1]._curveDataList.Add(curveDataStructInstance);
        SetData(curveDataStructInstance.curveEnum, curveDataStructInstance.curveData, _ModelDataList[_ModelDataList.Count - 1].getStartTime(), _ModelDataList[_ModelDataList.Count - 1].getEndTime());
    }
}
