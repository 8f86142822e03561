/*
 * At Start, gives the renderer its own material instance and writes FunctionID to _FunctionID. For
 * each non-zero scroll vector, it replaces x and y of _Scroll_XY or _Scroll_XY_2, keeping z and w
 * from the shared material. OnDestroy destroys the instance.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class HEffectUVAnimWithShader : MonoBehaviour
{
	public int FunctionID;
	public Vector2 mainTexScroll = Vector2.zero;
	public Vector2 mainTex2Scroll = Vector2.zero;

	private Material _material;

	void Start () 
	{
		Renderer renderer = this.GetComponent<Renderer>();

		Material originMaterial = renderer.sharedMaterial;
		
		this._material = renderer.material;
		this._material.SetFloat("_FunctionID",this.FunctionID);
		
		if(mainTexScroll.x != 0 || mainTexScroll.y != 0) 
		{
			this._material = renderer.material;
			Vector4 temp = originMaterial.GetVector("_Scroll_XY");
			temp.x = mainTexScroll.x;
			temp.y = mainTexScroll.y;
			this._material.SetVector("_Scroll_XY",temp);
		}	
		
		if(mainTex2Scroll.x != 0 || mainTex2Scroll.y != 0) 
		{
			this._material = renderer.material;
			Vector4 temp = originMaterial.GetVector("_Scroll_XY_2");
			temp.x = mainTex2Scroll.x;
			temp.y = mainTex2Scroll.y;
			this._material.SetVector("_Scroll_XY_2",temp);
		}
	}

	void OnDestroy()
	{
		if(this._material != null)
		{
			Object.Destroy(this._material);
		}
	}

}
