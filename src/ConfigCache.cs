/*
 * Keeps XML TextAssets keyed by string. parser copies the values into the xmlas array, and
 * getTextAsset searches that array by each asset's name, not by the dictionary key.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 静态配置文档管理类
/// </summary>
[SerializeField]	
public class ConfigCache : SandyXMLCache {
	
	public Dictionary<string, TextAsset> xmls = new Dictionary<string, TextAsset>();

	public int xmlTotal;
	public TextAsset []xmlas;

	/// <summary>
	/// Dictionary.Add throws if k is already present.
	/// </summary>
	public void setTextAsset(string k ,TextAsset v)
	{
		xmls.Add(k, v);
		xmlTotal = xmls.Count;
	}
	
	public void parser()
	{
		if(xmlTotal == 0)
		{
			return;
		}

		xmlas = new TextAsset[xmlTotal];
		int i = 0;
		Dictionary<string, TextAsset>.Enumerator etor = xmls.GetEnumerator();
		while(etor.MoveNext())
		{
			var t = etor.Current;
			xmlas[i] = t.Value;
			i++;
		}
	}
	
	/// <summary>
	/// This is a linear scan that returns the first match, or null. parser must already have filled
	/// xmlas.
	/// </summary>
	public TextAsset getTextAsset(string k)
	{
		for(int i=0;i<xmlas.Length; i++)
		{
			if(xmlas[i].name == k)
			{
				return xmlas[i];
			}
		}
		return null;
	}
}
