/*
 * Test that loads one encrypted image through ImageDESManager into a RawImage, logging Time.time
 * before and after the load.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestLoadImg : MonoBehaviour
{
	public RawImage img;
	void Start ()
	{
	
	}
	private void loadBackHandler(Texture2D texture){
	Debug.Log(Time.time);
	// texture is null when decryption fails.
	img.texture = texture;
		}
	public void loadStart(){
		string fileName = "file:///D:\\Work\\TALLELIX_CODE_Client\\truck\\project\\u3d\\Assets\\StreamingAssets\\Resources\\res\\img\\flowericon\\6001.im";
		Debug.Log(Time.time);
		ImageDESManager.Instance.loadImg(fileName,loadBackHandler);
		}
	
	void Update ()
	{
	
	}
}
