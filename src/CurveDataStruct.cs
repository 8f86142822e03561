/// <summary>
/// One curve of a segment: what it drives and its keys as "t,v,in,out,mode;...".
/// </summary>
public struct CurveDataStruct
{
    public CurveEnum curveEnum;
    public string curveData;
}
