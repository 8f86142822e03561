/*
 * Static string helpers for concatenation, splitting, extracting a name or extension from a URL,
 * normalising slashes in URLs and file paths, and percent-encoding. getTypeByURL and isAssetBundle
 * share a list of known extensions that is filled on first use. remove2Line calls removeNewline
 * before it normalises slashes. Platform checks come from ToolUtils.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
public class StringUtils
{
	/// <summary>
	/// Empty until getTypes fills it on its first call.
	/// </summary>
	static ArrayList types = new ArrayList ();
	
	public StringUtils ()
	{
	}
	
	public static string appendString (params string[] args)
	{
		StringBuilder s = new StringBuilder (128);
		for (int i=0; i < args.Length; i++) {
			s.Append (args [i]);	
		}
		return s.ToString ();
	}
	
	public static string[] toStringArray (ArrayList a)
	{
		return (string[])a.ToArray (typeof(string));
	}

    /// <summary>  
    /// 检查字符串是否含有中文  
    /// </summary>  
    public static bool isChinaChar(string s)
    {
        // Matches one or more characters in the range U+4E00 to U+9FA5 of CJK ideographs; one
        // match anywhere in s is enough.
        Regex r = new Regex("[\u4e00-\u9fa5]+");
        Match m = r.Match(s);
        if (m.Length != 0)
        {
            return true;
        }
        return false;
    }	
	public static string[] splitStr (string s)
	{
		// Produces one single-character string per UTF-16 code unit, so "abc" gives {"a","b","c"}.
		string[] a = new string[s.Length];
		for (int i=0; i < s.Length; i++) {
			a [i] = s.Substring (i, 1);
		}
		return a;
	}
	
	public static string[] splitNewline (string s)
	{
		// Only the "\r\n" pair separates pieces; a lone "\n" stays inside a piece.
		return s.Split (new string[] { "\r\n" }, System.StringSplitOptions.None);
	}
	
	public static string[] split (string s, char ch)
	{
		return s.Split (new char[] { ch });
	}
	
	public static string getNameByURL (string url)
	{
		string[] a = null;
		if (url.IndexOf ("?") != -1) {
			a = split (url, '?');
			url = a [0];			
		}
		
		if (url.IndexOf ("/") != -1) {
			a = split (url, '/');
			string q = a [a.Length - 1];
			
			if (q.IndexOf (".") != -1) {
				a = split (q, '.');
				
			} else {
				return q;
				
			}
			
			q = a [0];
			return q;
			
		} else {
			return url;
		}
	}

	public static string getTypeByURL(string u)
	{
		
		string url = u;
		
		string[] a = null;
		if (url.IndexOf("?") != -1)
		{
			a = split(url, '?');
			url = a[0];
		}

		if (url.IndexOf("/") != -1)
		{
			a = split(url, '/');
			string q = a[a.Length - 1];

			if (q.IndexOf(".") != -1)
			{
				a = split(q, '.');
			}
			else
			{
				return string.Empty;
			}
			
			q = a[a.Length - 1];
			
			if (getTypes().IndexOf(q) != -1)
			{
				return q;
			}
		}
		return string.Empty;
	}

	static ArrayList getTypes()
	{
		// Filled only on the first call; later calls return the same list.
		if (types.Count == 0)
		{
			types.Add("jpg");
			types.Add("png");
			types.Add("swf");
			types.Add("assetbundle");
			types.Add("unity3d");
			types.Add("mp3");
			types.Add("mp4");
			types.Add("ogg");
			types.Add("txt");
			types.Add("xml");
			types.Add("json");
			types.Add("zip");
			types.Add("lua");
			types.Add("pkg");
			types.Add("amr");

		}
		return types;

	}

	public static bool isHTTP(string s)
	{
		if (s.IndexOf("http://") != -1) 
		{
			return true;
		} 
		else if (s.IndexOf("https://") != -1) 
		{
			return true;
		} 
		else if (s.IndexOf("www.") != -1) 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}
	
	public static bool isAssetBundle(string s)
	{
		string type = StringUtils.getTypeByURL(s);
		if(type == "unity3d" || type == "assetbundle")
		{
			return true;
		}
		return false;
	}
	

	
	public static string remove (string s, int a, int b)
	{
		return s.Remove (a, b);
	}
	
	public static string GetFirstUpperStr (string s)
	{
		// Upper-cases only the first character; null or empty input is returned unchanged.
		if (!string.IsNullOrEmpty (s)) {
			if (s.Length > 1) {
				return Char.ToUpper (s [0]) + s.Substring (1);
			} else {
				return Char.ToUpper (s [0]).ToString ();
			}
		} else {
			return s;
		}
	}
	
	/// <summary>
	/// 替换//为/
	/// </summary>
	public static string remove2Line (string s)
	{
		if (string.IsNullOrEmpty (s)) {
			return s;
		}
		s = removeNewline (s);
		if (s.IndexOf ("http://https://") != -1) {
			s = s.Replace ("http://https://", "https://");
		}
		
		if (s.IndexOf ("http://") != -1) {
			
			string a = s.Substring (0, 7);			
			s = s.Substring (7);
			// Replace works left to right and does not rescan its output, so "a///b" becomes
			// "a//b", not "a/b".
			s = s.Replace ("//", "/");			
			s = a + s;
			return s;
		} else if (s.IndexOf ("https://") != -1) {
			
			string a = s.Substring (0, 7);			
			s = s.Substring (7);
			s = s.Replace ("//", "/");			
			s = a + s;
			return s;
			
		} else if (s.IndexOf ("jar:file:///") != -1) {
			
			string a = s.Substring (0, 12);			
			s = s.Substring (12);
			s = s.Replace ("//", "/");			
			s = a + s;
			return s;
		} else if (s.IndexOf ("file:////") != -1) {
			
			s = s.Replace ("file:////", "file:///");
		}
        if (ToolUtils.isMacEditor() || ToolUtils.isIphone())
        {
            if (s.IndexOf("file:///") == -1 && s.IndexOf("file://") != -1)
            {
                s = s.Replace("file://", "file:///");
            }
        }
		if (s.IndexOf ("file:///") != -1) {
			
			string a = s.Substring (0, 8);			
			s = s.Substring (8);
			s = s.Replace ("//", "/");			
			s = a + s;
			return s;
		} else {
			// With no recognised scheme, every "//" is collapsed, so "a//b" becomes "a/b".
			s = s.Replace ("//", "/");
			
			return s;
		}
		
	}
	
	/// <summary>
	/// 去除回车
	/// </summary>
	public static string removeNewline (string s)
	{
        // Removes tabs as well as line breaks.
        return s.Replace("\n", string.Empty).Replace("\t", string.Empty).Replace("\r", string.Empty);
	}
	
	public static string getSysSep ()
	{
        // Returns "/" on the macOS editor and iPhone, and a backslash on every other platform.
        if (ToolUtils.isMacEditor() || ToolUtils.isIphone())
        {
            return "/";
        }
        else
        {
            return "\\";
        }
	}
	
	public static string UrlEncode(string str) 
	{
		// Encodes with UTF-8, so 'é' becomes the two groups "%c3%a9".
		return UrlEncode(str,"UTF-8");
	}
	
    /// <summary>
    /// Every byte is escaped, letters included. Hex is lowercase and two digits, so 'A' (0x41) gives
    /// "%41" and byte 0x0A gives "%0a".
    /// </summary>
    public static string UrlEncode(string str, string encode)
	{
	    StringBuilder sb = new StringBuilder();
	    byte[] byStr = System.Text.Encoding.GetEncoding(encode).GetBytes(str); 
	    for (int i = 0; i < byStr.Length; i++)
	    {
	        sb.Append(@"%" + byStr[i].ToString("x2"));
	    }
	    return sb.ToString();
	}
	
	public static string replaceStr(string str, string oldStr, string newStr)
	{
		return str.Replace(oldStr,newStr);
	}


	public static bool containsEmoji (string source)
	{
		return UGUITools.containsEmoji (source);

	}
}
