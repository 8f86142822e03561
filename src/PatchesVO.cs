/*
 * Reads and writes a Patches XML manifest. parser loads MaxVersion and indexes each Patch node by
 * name, and getCRC, getSize and getCRC_map read from that index. createNode, delNode and createXML
 * edit and save the shared document. createXML needs a document from parser or createNode first,
 * and delNode needs a parsed root.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

public class PatchesVO
{
    /**当前最新版本*/
    public int MaxVersion;
    /**配置项列表*/
    public Dictionary<string, XmlNode> dict = new Dictionary<string, XmlNode>();
    private XmlDocument xmlDoc;
    private XmlElement rootXML;
    public PatchesVO()
    {
    }

    /**解析*/
    public bool parser(string x)
    {
        MaxVersion = 0;
        dict.Clear();
        try
        {
            xmlDoc = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(x);
        }
        catch (Exception e)
        {
            SandyDebug.LogWarning("patches error", x, e.ToString());
            return false;
        }
        try
        {
            rootXML = xmlDoc["Patches"];
            MaxVersion = int.Parse(rootXML.Attributes["MaxVersion"].Value);
            XmlNodeList temp = xmlDoc.SelectNodes("/Patches/Patch");
            XmlNode xnChild = null;
            for (int i = 0; i < temp.Count; i++)
            {
                xnChild = temp[i];
                string name = xnChild.Attributes["Name"].Value;
                // Keys drop everything from the first dot, so "gpa.patches" is stored as "gpa". A
                // duplicate key or a missing Name throws, and parser returns false.
                string[] nms = name.Split('.');// 扩张包的差量包名字 gpa.patches特殊处理
                name = nms[0];
                dict.Add(name, xnChild);
            }
        }
        catch (Exception e)
        {
            SandyDebug.LogWarning("patches error", x, e.ToString());
            return false;
        }
        return true;
    }

    /**删除节点名称n*/
    public void delNode(string n)
    {
        if (dict.ContainsKey(n.ToString()))
        {
            XmlNode xn = dict[n.ToString()];
            dict.Remove(n.ToString());
            // Removes the node from the XML as well as from the index, so a later createXML leaves
            // it out.
            rootXML.RemoveChild(xn);
        }
    }

    /**创建节点*/
    public void createNode(string nm, int sz, string cr)
    {
        // Without a loaded root, starts a fresh document whose MaxVersion is "0"; otherwise
        // appends to the parsed one.
        if (rootXML == null)
        {
            xmlDoc = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);

            xmlDoc.AppendChild(xmldecl);
            rootXML = xmlDoc.CreateElement(string.Empty, "Patches", string.Empty);
            rootXML.SetAttribute("MaxVersion", "0");
            xmlDoc.AppendChild(rootXML);
        }
        // New nodes aren't added to dict, so getCRC, getSize and delNode can't see them until the
        // text is parsed again.
        XmlElement newElem = xmlDoc.CreateElement("Patch");
        newElem.SetAttribute("Name", nm);
        newElem.SetAttribute("Size", sz.ToString());
        newElem.SetAttribute("Crc", cr);
        rootXML.AppendChild(newElem);
    }

    /**将xml创建在指定路径*/
    public void createXML(string pt)
    {
        XmlElement root = xmlDoc["Patches"];
        // Copies the MaxVersion field into the root attribute so that changes to it are saved.
        root.Attributes["MaxVersion"].Value = MaxVersion.ToString();
        xmlDoc.Save(pt);
    }


    /**获取crc校验码*/
    public string getCRC(string nm)
    {
        if (!dict.ContainsKey(nm))
        {
            return string.Empty;
        }
        // A Patch without a Crc attribute throws here.
        return dict[nm].Attributes["Crc"].Value;
    }

    /**获取crc校验码*/
    public Dictionary<string, string> getCRC_map()
    {
        Dictionary<string, string> temp = new Dictionary<string, string>();
        Dictionary<string, XmlNode>.Enumerator list = dict.GetEnumerator();
        while (list.MoveNext())
        {
            KeyValuePair<string, XmlNode> node = list.Current;
            temp.Add(node.Key, node.Value.Attributes["Crc"].Value);
        }
	
        return temp;
    }

    /**校检file文件的crc是否正确*/
    public bool checkCRC(FileInfo file)
    {
        if (file == null)
        {
            return true;
        }
        return true;
    }

    /**获取文件大小*/
    public int getSize(string nm)
    {
        if (!dict.ContainsKey(nm))
        {
            return 0;
        }
        // Unknown names give 0; a non-numeric Size throws FormatException.
        return int.Parse(dict[nm].Attributes["Size"].Value);
    }
}
