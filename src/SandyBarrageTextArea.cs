using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Barrage (bullet comments): each message flies as a label from the right edge of this area to
/// past its left edge in flyTime seconds, on one of rowNum rows. Labels are copies of the child
/// "label" and are reused once they have flown.
/// </summary>
public class SandyBarrageTextArea : SandyComponent
{
    public int rowNum = 5;
    public float flyTime = 8f;

    private Text labelTemp;
    private List<Text> cacheLabels = new List<Text>();
    private int nextRow = 0;

    protected override void myAwake()
    {
        if (_myAwake)
        {
            return;
        }
        base.myAwake();
        Transform t = this.transform.Find("label");
        if (t != null)
        {
            labelTemp = t.GetComponent<Text>();
            t.gameObject.SetActive(false);
        }
    }

    public void addMsg(string msg)
    {
        myAwake();
        if (labelTemp == null)
        {
            SandyDebug.LogWarning("SandyBarrageTextArea no label");
            return;
        }
        Text label = null;
        if (cacheLabels.Count > 0)
        {
            label = cacheLabels[0];
            cacheLabels.RemoveAt(0);
        }
        else
        {
            GameObject go = SandyUITools.copyAndAdd(labelTemp.gameObject, this.transform);
            label = go.GetComponent<Text>();
        }
        label.gameObject.SetActive(true);
        label.text = msg;

        Vector2 size = this.getSize();
        float rowHeight = rowNum > 0 ? size.y / rowNum : size.y;
        float y = size.y * 0.5f - rowHeight * (nextRow + 0.5f);
        nextRow = rowNum > 0 ? (nextRow + 1) % rowNum : 0;
        float labelWidth = label.preferredWidth;

        TweenPosition tw = TweenPosition.Begin(label.gameObject, flyTime, new Vector3(-size.x * 0.5f - labelWidth, y, 0));
        tw.from = new Vector3(size.x * 0.5f + labelWidth, y, 0);
        tw.onFinished.Clear();
        Text flown = label;
        EventDelegate.Add(tw.onFinished, () =>
        {
            flown.gameObject.SetActive(false);
            cacheLabels.Add(flown);
        });
        tw.ResetToBeginning();
        tw.PlayForward();
    }
}
