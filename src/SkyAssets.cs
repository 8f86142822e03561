/*
 * Serialized sky material and two separate fog setting groups, each with flag, color, density,
 * start and end distance and mode.
 */
using UnityEngine;

/// <summary>
/// 一些关于天空的东西。
/// 包括场景水雾等。
/// </summary> 
public class SkyAssets : MonoBehaviour 
{
	public Material sky; 
	
	public bool  fog;
	public Color fogColor;
	public float fogDensity;
	public float fogEndDistance;
	public FogMode fogMode;
	public float fogStartDistance;
	
	
	public bool  fog2;
	public Color fogColor2;
	public float fogDensity2;
	public float fogEndDistance2;
	public FogMode fogMode2;
	public float fogStartDistance2;
}
