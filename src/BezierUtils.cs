using UnityEngine;

public class BezierUtils
{
    public BezierUtils()
    {

    }
     /// <summary>
    /// 计算三阶贝塞尔曲线路径点
    /// </summary>
    /// <param name="t">时间t</param>
    /// <param name="p0">起始点</param>
    /// <param name="p1">控制点1</param>
    /// <param name="p2">控制点2</param>
    /// <param name="p3">终点</param>
     static Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
        float u = 1 - t;                    // (1-t)
        float tt = t * t;                   // t^2
        float uu = u * u;                   // (1-t)^2
        float uuu = uu * u;                 // (1-t)^3
        float ttt = tt * t;                 // t^3

        Vector3 p = uuu * p0;               // (1-t)^3 * P0
        p += 3 * uu * t * p1;               // 3 * (1-t)^2 * t * P1
        p += 3 * u * tt * p2;               // 3 * (1-t) * t^2 * P2
        p += ttt * p3;                      // t^3 * P3

        return p;
    }
     /// <summary>
     /// 获取贝塞尔曲线路径点
     /// </summary>
     /// <param name="p0">起点</param>
     /// <param name="p1">控制点1</param>
     /// <param name="p2">控制点2</param>
     /// <param name="p3">终点</param>
     /// <param name="segmentNum">分段数</param>
    public static Vector3[] GetBeizerList(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, int segmentNum)
    {
        System.Collections.Generic.List<Vector3> path = new System.Collections.Generic.List<Vector3>();
        for (int i = 0; i <= segmentNum; ++i)
        {
            // segmentNum segments give segmentNum + 1 points including both ends; e.g. 4 gives t =
            // 0, 0.25, 0.5, 0.75, 1. A segmentNum of 0 divides 0 by 0 and gives a single NaN
            // point.
            float t = i / (float)segmentNum;
           Vector3 pixel = CalculateCubicBezierPoint(t, p0, p1, p2, p3);
            path.Add(pixel);
        }
        return path.ToArray();
    }
}
