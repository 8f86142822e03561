/*
 * Loads an encrypted image file through WWW, DES-decrypts it with a fixed key and IV, and hands
 * the resulting Texture2D to a callback. The decrypted data starts with a width and a height,
 * stored as two 32-bit integers, followed by the encoded image bytes.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
/// <summary>
/// 加载的时候，解密一下。
/// </summary>

public class ImageDESManager : Singleton <ImageDESManager>{
private  const int INT_SIZE = 4;
    public const string DES_KEY = "DES_KEYS";
    public const string DES_IV = "DESIVKEY";
	/// <summary>
	/// Runs as a coroutine on this MonoBehaviour, so the component must be active in the scene.
	/// </summary>
	public void loadImg(string fileName,System.Action<Texture2D> backHandler){
		StartCoroutine(waiteHandler(fileName,backHandler));
		}

	private IEnumerator waiteHandler(string path,System.Action<Texture2D> backHandler){
		yield return new WaitForEndOfFrame();
		WWW www = new WWW(path);
		yield return www;
		if(www.isDone){
			// When the request reports an error, backHandler is not invoked.
			if (string.IsNullOrEmpty(www.error)) {  
				ImageDESManager.Instance.DecryptStringFromBytes(www.bytes,backHandler);
				}
			}
		}
		//解密字符串
		public void DecryptStringFromBytes(byte[] allbytes,System.Action<Texture2D> backHandler){
		 byte[] bytes;
        try
        {
            DESCryptoServiceProvider descsp = new DESCryptoServiceProvider();
    
            // 创建MemoryStream用于存储解密结果
            MemoryStream ms = new MemoryStream();
             // DES算法的初始化（Key和IV）
            byte[] DESKeys = System.Text.UTF8Encoding.UTF8.GetBytes(DES_KEY);
            byte[] DESIVs = System.Text.UTF8Encoding.UTF8.GetBytes(DES_IV);
    
            // 创建DES解密器
            CryptoStream cStream = new CryptoStream(ms,
                descsp.CreateDecryptor(DESKeys, DESIVs),
                CryptoStreamMode.Write);
    
            // 将字节数组中的加密数据写入CryptoStream以解密
            cStream.Write(allbytes, 0, allbytes.Length);
            // FlushFinalBlock decrypts the last block and removes the padding. A wrong key or bad
            // padding throws here, and the catch turns that into a null callback.
            cStream.FlushFinalBlock();
    
            // 获取解密结果
            bytes = ms.ToArray();
         }catch
         {
		        if(backHandler != null){
		        backHandler(null);
				}
		  return;
        }
        
        // 如果字节数组中的数据长度小于8个字节，可以认为解密失败，返回null
        int lessLength = bytes.Length - 2 * INT_SIZE;
        // Example: 108 decrypted bytes give lessLength 100. Eight bytes or fewer leave no image
        // data, so the callback gets null.
        if ( lessLength<= 0)
		{
		        if(backHandler != null){
		        backHandler(null);
				}
		  return;
		}
        // 提取宽信息和高信息
		byte[] newbyteArrayData = new byte[lessLength];
		BinaryReader  readstream = new BinaryReader(new MemoryStream(bytes));  
        // BinaryReader reads little-endian, so the header integers must be stored in that order.
        int width = readstream.ReadInt32();
        int height = readstream.ReadInt32();
        newbyteArrayData = readstream.ReadBytes(lessLength);
         StartCoroutine(FormatTexture2D(newbyteArrayData,width,height,backHandler));
		}
				private  IEnumerator FormatTexture2D(byte[] bytes, int w, int h,System.Action<Texture2D> backHandler)
        {
            Texture2D tex = new Texture2D(w, h);
            // LoadImage resizes the texture to the decoded image, so w and h only set its size
            // beforehand.
            tex.LoadImage(bytes);
            //等待渲染线程结束
            yield return new WaitForEndOfFrame();
            if(backHandler != null){
		        backHandler(tex);
				}
        }

		/// <summary>
		/// On Android this returns persistentDataPath/res. Other platforms insert a "res" folder,
		/// giving persistentDataPath/res/res.
		/// </summary>
		public static string getLocalResPath(string res=""){
            string path = string.Empty;
            if (Application.platform == RuntimePlatform.Android)
            {
                return Application.persistentDataPath+"/"+res;
            }
            else
            {
                path = Application.persistentDataPath + "/res/"+res;
            }
            return path;
	}
	}
