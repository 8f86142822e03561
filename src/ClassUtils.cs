/*
 * Reflection and serialization helpers: they serialize an object to XML text, read and write
 * public properties by name, copy a Lua table's entries into an object's public fields by field
 * name, and read static or fresh-instance property values as strings. The generic lookups search
 * the compile-time type T, not the object's runtime type, and return an empty string for a missing
 * property instead of throwing.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using System.Text;
using System.IO;
using LuaInterface;
using UnityEngine;


public class ClassUtils
{
	/// <summary>
    /// 实体转化Xml
    /// </summary>
    /// <param name="output">对象实体</param>
    /// <returns>XML字符串</returns>
    public static string ObjectToXml(object output)
    {
        string result;
        XmlSerializer serializer = new XmlSerializer(output.GetType());
        using (StringWriter writer = new StringWriter())
        {
            // Serialization failures are not thrown: the exception's text is returned in place of
            // the XML.
            try
            {
                serializer.Serialize(writer, output);
                result = writer.ToString();
            }
            catch (Exception e)
            {
                result = e.ToString();
            }
        }
        return result;
    }

    /// <summary>
    /// 获取一个T类容中的属性值(value) 通过属性名称propertyName
    /// </summary>
    /// <typeparam name="T">泛型</typeparam>
    /// <param name="obj">对象实体</param>
    /// <param name="propertyName">属性名</param>
    /// <returns>属性值</returns>
    public static object GetValue<T>(T obj, string propertyName)
    {
        // The property is looked up on typeof(T), so when T is a base type or object, properties
        // that exist only on the runtime type are not found and an empty string comes back.
        var IsProperty = typeof(T).GetProperty(propertyName, BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance);
        if (IsProperty == null) return string.Empty;
        return IsProperty.GetValue(obj, null);
    }

    /// <summary>
    /// 获取一个T被处理过的属性值(value) 通过属性名称propertyName
    /// </summary>
    /// <typeparam name="T">泛型</typeparam>
    /// <param name="obj">对象实体</param>
    /// <param name="propertyName">属性名</param>
    /// <param name="isEncrypt">是否加密读取(针对字符串)</param>
    /// <returns>属性值</returns>
    public static string GetValueReStr<T>(T obj, string propertyName, bool isEncrypt = false)
    {
        var IsProperty = typeof(T).GetProperty(propertyName, BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance);

        if (IsProperty == null) return string.Empty;

        var value = IsProperty.GetValue(obj, null);

        if (value != null)
        {
            // With isEncrypt the value is taken as a TextAsset: its bytes are decoded as UTF-8,
            // and that text goes to SEncrypt.ByteDecrypt, whose result is returned instead of
            // ToString.
            if (isEncrypt)
            {
                byte[] plaintext = (value as TextAsset).bytes;
                return SEncrypt.ByteDecrypt(Encoding.UTF8.GetString(plaintext));
            }

            return value.ToString();
        }
        return string.Empty;

    }

    /// <summary>
    /// 为类复制属性值
    /// </summary>
    /// <typeparam name="T">泛型</typeparam>
    /// <typeparam name="K">泛型</typeparam>
    /// <param name="obj">对象实体</param>
    /// <param name="propertyName">属性名</param>
    /// <param name="val">属性值</param>
    public static void SetValue<T, K>(T obj, string propertyName, K val)
    {
        var IsProperty = typeof(T).GetProperty(propertyName, BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance);
        if (IsProperty != null)
        {
            // For a Nullable property such as int?, the conversion targets the underlying int,
            // because Convert.ChangeType cannot convert to a Nullable type; e.g. val "5" on an
            // int? property stores 5.
            Type _type = Nullable.GetUnderlyingType(IsProperty.PropertyType) ?? IsProperty.PropertyType;
            // A null val skips conversion and stores null, and a value ChangeType cannot convert
            // makes it throw.
            IsProperty.SetValue(obj, val == null ? null : Convert.ChangeType(val, _type), null);
        }
    }

	/// <summary>
	/// 为Lua数据拷贝属性值
	/// </summary>
	/// <typeparam name="T">泛型</typeparam>
	/// <param name="obj1">Lua数据</param>
	/// <param name="obj2">对象实体</param>
	/// <returns>拷贝后的对象实体</returns>
	public static T PropertyCopyLuaUseData<T>(LuaTable obj1, T obj2)
	{
		Type t1 = obj1.GetType();
		Type t2 = obj2.GetType();
		// Only the public fields of obj2's runtime type are filled, each from the Lua table entry
		// whose key equals the field name.
		var fields = t2.GetFields();
		if (fields != null)
		{
			for (int i = 0; i < fields.Length; i++)
			{
				string name = fields[i].Name;
                fields[i].SetValue(obj2, obj1[name]);//如果value为UInt32型，lua是识别不了的，value转为double (double)value
			}
		}
		return obj2;
	}
	
	/// <summary>
    /// 获得中间层类对应的静态属性值 通过属性名称propertyName
    /// </summary>
    /// <param name="t">类型</param>
    /// <param name="name">属性名</param>
    /// <returns>返回对应的属性值</returns>
    public static string GetStaticVariableValue(System.Type t,string name)
    {
        var IsProperty = t.GetProperty(name, BindingFlags.Static | BindingFlags.Public);
        if (IsProperty == null) return string.Empty;
        // The static property is read without an instance, and its value is turned into text with
        // ToString.
        return IsProperty.GetValue(null, null).ToString();


    }

	/// <summary>
    /// 获得中间层类对应的属性值 通过属性名称propertyName
    /// </summary>
    /// <param name="t">类型</param>
    /// <param name="name">属性名</param>
    /// <returns>返回对应的属性值</returns>
    public static string GetVariableValue(System.Type t,string name)
    {
        var IsProperty = t.GetProperty(name, BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance);
        if (IsProperty == null) return string.Empty;
        // Activator.CreateInstance needs a public parameterless constructor, and the property is
        // read from that freshly built object, so the result is its initial value and not one from
        // any existing instance.
        return IsProperty.GetValue(Activator.CreateInstance(t), null).ToString();


    }

}
