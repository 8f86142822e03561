/*
 * Runs Gradient.ModifyMesh on a hand-built VertexHelper and reads the vertex colours back, so no
 * canvas rendering is involved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Engine
{
    // Gradient: vertex colours from bottomColor at the lowest vertex to topColor at the highest.
    public class UIGradientTests
    {
        [Fact]
        public void ColoursTheMeshByHeight()
        {
            Host.Reset();
            GameObject go = new GameObject("label", typeof(RectTransform));
            go.AddComponent<Image>();
            Gradient g = go.AddComponent<Gradient>();
            g.topColor = new Color32(255, 0, 0, 255);
            g.bottomColor = new Color32(0, 0, 255, 255);
            VertexHelper vh = new VertexHelper();
            vh.AddVert(new Vector3(0, 0), Color.white, Vector2.zero);
            vh.AddVert(new Vector3(0, 50), Color.white, Vector2.zero);
            // The vertices stand at heights 0, 50 and 100: the lowest, the middle and the highest.
            vh.AddVert(new Vector3(0, 100), Color.white, Vector2.zero);

            g.ModifyMesh(vh);

            UIVertex v = new UIVertex();
            vh.PopulateUIVertex(ref v, 0);
            Assert.Equal(new Color32(0, 0, 255, 255), v.color);
            vh.PopulateUIVertex(ref v, 2);
            Assert.Equal(new Color32(255, 0, 0, 255), v.color);
            vh.PopulateUIVertex(ref v, 1);
            // The middle vertex is halfway up, so red is about 255 × 0.5 = 127.5; the range allows
            // either rounding.
            Assert.InRange(v.color.r, 126, 129);
        }
    }
}
