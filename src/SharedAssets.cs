/*
 * Holds shared assets and looks up textures by path: parser builds, once, a map from "res/" plus
 * each img_paths entry to the texture at the same index, and getTexture returns null before that
 * or for unknown paths.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一些共用的东西如字体等
/// </summary>
public class SharedAssets : MonoBehaviour
{

	public string[] img_paths; 
	public Texture[] textures;
	public Shader[] shaders;
	public GameObject[] gos;
	public Material[] materials;
	
	/// <summary>
	/// A tie up information between "res/ui/loginui/bg.jpg" and "textures[i]" 
	/// </summary>
	Dictionary<string, Texture> texture_map;
	
	
	public void parser()
	{
		if(img_paths == null)
			return;
		if(texture_map != null)
			return;
		
		
		// 建立映射
		texture_map = new Dictionary<string, Texture>();
		for(int i=0,imax=img_paths.Length;i<imax;i++)
		{
			// textures must be at least as long as img_paths, and a repeated path makes
			// Dictionary.Add throw.
			texture_map.Add("res/" + img_paths[i], textures[i]);
		}
	}
	
	public Texture getTexture(string s)
	{
		if(texture_map == null)
			return null;
		if(texture_map.ContainsKey(s))
			return texture_map[s];
		return null;
	}
}
