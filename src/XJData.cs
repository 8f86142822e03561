/*
 * Describes one time segment, half-open [start, end), and the list of curve entries that
 * CameraCurve loads while the time is inside it. The segment and curves are either set directly or
 * read from an XML element by ParseXml.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class XJData
{
    private int _curveType;
    private string _curveData;
    private int _originalId;
    private float _startTime;
    private float _endTime;
    public List<CurveDataStruct> _curveDataList = new List<CurveDataStruct>();

    public XJData(int curveType, int originalId)
    {
        _curveType = curveType;
        _originalId = originalId;
    }

    public void setSegmentTime(float startTime, float endTime)
    {
        _startTime = startTime;
        _endTime = endTime;
    }

    public void ParseXml(XmlNode xmlNode)
    {
        // Missing "start" or "end" attributes make the indexer return null and throw; values are
        // parsed with the invariant culture.
        _startTime = float.Parse(xmlNode.Attributes["start"].Value, System.Globalization.CultureInfo.InvariantCulture);
        _endTime = float.Parse(xmlNode.Attributes["end"].Value, System.Globalization.CultureInfo.InvariantCulture);
        XmlNodeList cNode = xmlNode.ChildNodes;
        // Each child becomes one curve entry: its integer "type" attribute is cast to CurveEnum,
        // and its "value" text is kept unparsed in the ';'-separated key format read by
        // ObjectCurve. Entries are appended to any already in the list.
        foreach (XmlNode node in cNode)
        {
            CurveDataStruct curveDataStructInstance;
            curveDataStructInstance = new CurveDataStruct();
            curveDataStructInstance.curveEnum = (CurveEnum)int.Parse(node.Attributes["type"].Value);
            curveDataStructInstance.curveData = node.Attributes["value"].Value;
            _curveDataList.Add(curveDataStructInstance);
        }
    }

    public int getCurveType()
    {
        return _curveType;
    }

    public string getCurveData()
    {
        return _curveData;
    }

    public bool checkInSegment(float curTime)
    {
        // For [2,5), 2 is inside and 5 is not.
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
