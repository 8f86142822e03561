/*
 * Stateless static helpers that convert between bytes, strings, numeric types and XML text.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;


/// <summary>
/// 转化相关的函数 如 byte int 等
/// </summary>
public class ConvertUtils {
	/// <summary>
    /// byte转化为int类型
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    public static int byteToInt(byte a){
        int aa = a;
        // Reinterprets the byte as signed: 200 becomes 256 - 200 = 56 and then -56, the same as a
        // cast to sbyte, while 0 to 127 pass through unchanged.
        if(aa > 127)
        {
            aa = 256 - aa;
            aa = -aa;
        }
        
        return aa;
    }


    /// <summary>
    /// byte数组转化为String
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    public static string byteArrayToString(byte[] a){
        return Encoding.UTF8.GetString(a);
    }

    /// <summary>
    /// string换换为byte数组
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static byte[] stringToByteArray(string s){
        // Null and empty input both give an empty byte array.
        if(string.IsNullOrEmpty(s))
            return Encoding.UTF8.GetBytes(string.Empty);
        return Encoding.UTF8.GetBytes(s);
    }


    public static int Ceiling(float f)
    {
        // Rounds toward positive infinity: 2.1 gives 3 and -2.5 gives -2.
        return (int)Math.Ceiling(Convert.ToDouble(f));
    }

    public static string arrayToString(ArrayList a,string sign){
        string[] str= new string[a.Count];
        // CopyTo into a string array needs every element to be a string; e.g. ["a","b"] with sign
        // "," gives "a,b".
        a.CopyTo(str);
        return String.Join(sign, str);
    }
		

	public static float intTofloat(int n){
		return float.Parse(n.ToString());
	}
	
	public static int floatToint(float n){
		// Rounds up, so 1.2 becomes 2 rather than 1.
		return UnityEngine.Mathf.CeilToInt(n);
	}

    public static long intToLong(int n)
    {
        return long.Parse(n.ToString());
    }

    public static int longToInt(long n)
    {
        // The value passes through text, so a long outside the int range makes int.Parse throw
        // OverflowException instead of wrapping.
        return int.Parse(n.ToString());
    }
    #region 转换方法
    public static string ConvertXmlToString(XmlDocument xmlDoc)
    {
        MemoryStream stream = new MemoryStream();
        // A null encoding makes the writer emit UTF-8, which matches the UTF-8 reader below.
        XmlTextWriter writer = new XmlTextWriter(stream, null);
        writer.Formatting = System.Xml.Formatting.Indented;
        xmlDoc.Save(writer);
        StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
        // The stream must be rewound after saving, or ReadToEnd starts at the end and returns an
        // empty string.
        stream.Position = 0;
        string xmlString = sr.ReadToEnd();
        sr.Close();
        stream.Close();
        return xmlString;
    }
    #endregion 转换方法
}
