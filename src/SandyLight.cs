/*
 * On Awake, stores this object's Light in SandyCore.light and switches it off.
 */
using UnityEngine;


public class SandyLight : SandyMonoBehaviour
{
	public SandyLight ()
	{
	}

	public void Awake ()
	{
		
		SandyCore.light = GetComponent<Light> ();
		SandyCore.light.enabled = false;
	}
}
