/*
 * Places copies of a template image on a w × h grid laid over a 640 × 1120 area, and saves or
 * loads the grid as text. mapCheck holds 1 for each occupied cell. setFlower and LoadFlower set
 * cells and call buildFlower, and the button on each spawned copy clears its own cell and destroys
 * the copy.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class check : MonoBehaviour,IPointerDownHandler
{
    private RawImage checkImage;

    private int[,] mapCheck;

    private float w;
    private float h;
    private float checkWidth;
    private float checkHeight;

    public Image modelRes;
    public GameObject objUi;
    private List<GameObject> objList = new List<GameObject>();

	// Use this for initialization
	void Start () {
        checkImage = this.GetComponent<RawImage>();
        w = checkImage.uvRect.width;
        h = checkImage.uvRect.height;
        // The uvRect width and height serve as the column and row counts. For example, 10 × 20
        // gives cells of 64 × 56 and a 10 × 20 map.
        checkWidth = 640 / w;
        checkHeight = 1120 / h;
        mapCheck = new int[(int)w, (int)h];
        modelRes.rectTransform.sizeDelta = new Vector2(checkWidth, checkHeight);
        Debug.Log("二维数组的宽：" + w + " 值" + checkWidth + "   高：" + h + " 值" + checkHeight);
    }
	
	// Update is called once per frame
	void Update () {
        // Releasing the middle button activates objUi. OnPointerDown ignores middle presses, so
        // they place nothing.
        if (Input.GetMouseButtonUp(2))
        {
            if (!objUi.activeSelf)
            {
                objUi.SetActive(true);
            }
            
        }
	}
    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Middle)
            return;
        Vector2 vect = eventData.pressPosition;
        setFlower(vect);
    }
    void setFlower(Vector2 pos)
    {
        // The cell is chosen by dividing the press position by the cell size and truncating. With
        // 64 × 56 cells, (130, 60) maps to (2, 1). An occupied cell is left unchanged.
        int sizeX = (int)(pos.x / checkWidth);
        int sizeY = (int)(pos.y / checkHeight);
        if (mapCheck[sizeX,sizeY] == 1)
        {
            return;
        }
        mapCheck[sizeX, sizeY] = 1;
        buildFlower(sizeX, sizeY);
    }
    
    public void WriteFlowerTxt(string name)
    {
        string content = string.Empty;
        // The map is written row by row, with values separated by commas and each row except the
        // last ending in ";\r\n". A 2 × 2 map becomes "0,1;\r\n1,0".
        for (int i = 0; i < h; i++)
        {
            for (int s = 0; s < w; s++)
            {
                if (s < w - 1)
                {
                    content += mapCheck[s, i] + ",";
                }
                else if (i < h - 1)
                {
                    content += mapCheck[s, i] + ";\r\n";
                }
                else
                    content += mapCheck[s, i];
            }
        }

        // In the editor Application.dataPath is the Assets folder, so the file lands in
        // Resources/checkGroupConfig, where LoadFlower reads it.
        string path = Application.dataPath + "/Resources/checkGroupConfig/" + name + ".txt";
        System.IO.File.WriteAllText(path, content);
    }
    public void LoadFlower(string name)
    {
        removeList();
        Array.Clear(mapCheck, 0, mapCheck.Length);
        name = name.Replace(".txt", string.Empty);
        string nname = "checkGroupConfig/" + name;
        TextAsset textAsset = Resources.Load(nname) as TextAsset;//加载文本，参数是相对于Resources的路径
        string s = textAsset.text;//读取文本文件
        string[] fileList = s.Split(';');//分割文件每行
        // The column count comes from the first row. Each later row still starts with the "\r\n"
        // left by Split(';'), which int.Parse accepts as leading white space.
        int fileXcount = fileList[0].Split(',').Length;
        int[,] intList = new int[fileXcount, fileList.Length];
        for (int i = 0; i < fileList.Length; ++i)//使用行数
        {
            string[] ff = fileList[i].Split(',');//分割每行的，
            for (int cnt = 0; cnt < fileXcount; ++cnt)  //遍历每一个子内容
            {
                intList[cnt, i] = int.Parse(ff[cnt]);
                if (intList[cnt, i] == 1)
                {
                    mapCheck[cnt, i] = 1;
                    buildFlower(cnt, i);
                }
            }
        }
    }

    void buildFlower(int x,int y)
    {
        Image tempRes;
        tempRes = Instantiate<Image>(modelRes,new Vector3(2,0f,0f),Quaternion.identity);
        tempRes.transform.SetParent(this.gameObject.transform);
        // A copy is placed at x × cell width and y × cell height, the reverse of how setFlower
        // divides a press position.
        tempRes.rectTransform.anchoredPosition = new Vector2(x * checkWidth, y * checkHeight);
        tempRes.transform.localScale = new Vector3(1, 1, 1);
        tempRes.name = x + "_" + y;
        objList.Add(tempRes.gameObject);

        Button tempButton = tempRes.gameObject.GetComponent<Button>();
        // The lambda captures x and y, so clicking a copy clears exactly its own cell before
        // destroying that copy.
        tempButton.onClick.AddListener(() =>
         {
             mapCheck[x, y] = 0;
             Destroy(tempRes.gameObject);
         });
    }
    void removeList()
    {
        for (int i = 0; i < objList.Count; i++)
        {
            GameObject.Destroy(objList[i]);
        }
    }
}
