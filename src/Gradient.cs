/*
 * Recolours a UI graphic's mesh as a vertical gradient. Each vertex gets a colour lerped from
 * bottomColor to topColor by how high it sits between the lowest and highest vertex. As a mesh
 * effect, it applies whenever the graphic rebuilds its mesh.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    public Color32 topColor = Color.white;
    public Color32 bottomColor = Color.black;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        int count = vh.currentVertCount;
        if (count == 0)
            return;

        List<UIVertex> vertexList = new List<UIVertex>();

        // Every vertex is copied out first, because the vertical bounds must be known before any
        // colour can be set.
        for (int i = 0; i < count; i++)
        {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, i);
            vertexList.Add(vertex);

        }

        // calculate the high and low position
        float top = vertexList[0].position.y;
        float bottom = vertexList[0].position.y;

        for (int i = 1; i < count; i++)
        {
            float y = vertexList[i].position.y;
            if (y > top)
            {
                top = y;
            }
            else if (y < bottom)
            {
                bottom = y;
            }
        }


        float uiHeight = top - bottom;

        for (int i = 0; i < count; i++)
        {
            UIVertex vertex = vertexList[i];
            // The fraction is 0 at the lowest vertex and 1 at the highest; with bottom -50 and top
            // 50, a vertex at y 0 gets the halfway colour.
            Color32 color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottom) / uiHeight);
            vertex.color = color;
            vh.SetUIVertex(vertex, i);
        }
    }
}
