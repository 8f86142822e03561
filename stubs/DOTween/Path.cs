// Stand-in of DOTween's Path (DG.Tweening.Plugins.Core.PathCore): the waypoints of a DOPath tween, with
// the target's start position in front, as straight lines (Linear) or a Catmull-Rom curve, measured so
// that a point at a share of the path is that share of its length.
using System;
using System.Collections.Generic;
using DG.Tweening.Plugins.Core;
using UnityEngine;

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
        public PathType type;
        public int subdivisionsXSegment;
        public bool isClosed;
        public Vector3[] wps;
        public float length;

        internal Vector3 startPoint;
        internal Vector3[] points;
        float[] sampleLengths;
        int[] sampleSegments;
        float[] sampleTs;

        public Path(PathType type, Vector3[] waypoints, int subdivisionsXSegment)
        {
            this.type = type;
            wps = waypoints == null ? new Vector3[0] : (Vector3[])waypoints.Clone();
            this.subdivisionsXSegment = Math.Max(1, subdivisionsXSegment);
        }

        /// <summary>Puts the start in front of the waypoints (relative paths: waypoints are offsets from it).</summary>
        internal void Build(Vector3 start, bool relative)
        {
            startPoint = start;
            var list = new List<Vector3>();
            list.Add(start);
            foreach (Vector3 w in wps) list.Add(relative ? PluginMath.Add(start, w) : w);
            if (isClosed) list.Add(start);
            points = list.ToArray();
            Measure();
        }

        int SegmentCount { get { return Math.Max(0, points.Length - 1); } }

        void Measure()
        {
            int segs = SegmentCount;
            int sub = type == PathType.Linear ? 1 : subdivisionsXSegment;
            int n = segs * sub + 1;
            sampleLengths = new float[n];
            sampleSegments = new int[n];
            sampleTs = new float[n];
            float total = 0;
            Vector3 prev = points.Length > 0 ? points[0] : new Vector3(0, 0, 0);
            int k = 0;
            sampleLengths[0] = 0;
            sampleSegments[0] = 0;
            sampleTs[0] = 0;
            for (int s = 0; s < segs; s++)
            {
                for (int i = 1; i <= sub; i++)
                {
                    float t = (float)i / sub;
                    Vector3 p = SegmentPoint(s, t);
                    Vector3 d = PluginMath.Sub(p, prev);
                    total += (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
                    prev = p;
                    k++;
                    sampleLengths[k] = total;
                    sampleSegments[k] = s;
                    sampleTs[k] = t;
                }
            }
            length = total;
        }

        Vector3 P(int i)
        {
            if (isClosed)
            {
                // The last point repeats the first: wrap over the distinct ones.
                int m = points.Length - 1;
                if (m <= 0) return points[0];
                i %= m;
                if (i < 0) i += m;
                return points[i];
            }
            if (i < 0) i = 0;
            if (i > points.Length - 1) i = points.Length - 1;
            return points[i];
        }

        Vector3 SegmentPoint(int s, float t)
        {
            if (type == PathType.Linear) return PluginMath.Lerp(points[s], points[s + 1], t);
            Vector3 p0 = P(s - 1), p1 = P(s), p2 = P(s + 1), p3 = P(s + 2);
            float t2 = t * t, t3 = t2 * t;
            return new Vector3(
                CatmullRom(p0.x, p1.x, p2.x, p3.x, t, t2, t3),
                CatmullRom(p0.y, p1.y, p2.y, p3.y, t, t2, t3),
                CatmullRom(p0.z, p1.z, p2.z, p3.z, t, t2, t3));
        }

        static float CatmullRom(float a, float b, float c, float d, float t, float t2, float t3)
        {
            return 0.5f * (2 * b + (c - a) * t + (2 * a - 5 * b + 4 * c - d) * t2 + (3 * b - a - 3 * c + d) * t3);
        }

        int SampleAt(float perc, out float k)
        {
            float target = perc * length;
            int lo = 0, hi = sampleLengths.Length - 1;
            while (lo < hi - 1)
            {
                int mid = (lo + hi) / 2;
                if (sampleLengths[mid] < target) lo = mid;
                else hi = mid;
            }
            float span = sampleLengths[hi] - sampleLengths[lo];
            k = span > 0 ? (target - sampleLengths[lo]) / span : 0;
            return hi;
        }

        /// <summary>The point at a share (0 to 1) of the path's length.</summary>
        public Vector3 GetPoint(float perc)
        {
            if (points == null || points.Length == 0) return new Vector3(0, 0, 0);
            if (points.Length == 1 || length <= 0) return points[0];
            if (perc <= 0) return points[0];
            if (perc >= 1) return points[points.Length - 1];
            float k;
            int hi = SampleAt(perc, out k);
            int seg = sampleSegments[hi];
            float t0 = sampleSegments[hi - 1] == seg ? sampleTs[hi - 1] : 0;
            float t = t0 + (sampleTs[hi] - t0) * k;
            return SegmentPoint(seg, t);
        }

        /// <summary>The index of the waypoint last passed at a share of the path (0 = the start).</summary>
        internal int WaypointAt(float perc)
        {
            if (points == null || points.Length < 2 || length <= 0) return 0;
            if (perc >= 1) return SegmentCount;
            if (perc <= 0) return 0;
            int hi = SampleAt(perc, out _);
            return sampleSegments[hi];
        }
    }
}
