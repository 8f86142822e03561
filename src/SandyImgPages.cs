/*
 * Tracks a selected index into textures, moving it one step on right or left touch-move events
 * received after myAwake.
 */
using UnityEngine;

using UnityEngine.UI;

public class SandyImgPages : SandyComponent
{
	private bool isAsset = false;
	public Texture2D[] textures;

	Image assetImage = null;
	RawImage rawImage = null;

	int currSelIndex;

	public void addImage(string s)
	{
	}

	protected override void myAwake ()
	{
		base.myAwake ();
		
		assetImage = GetComponent<Image> ();
		if(assetImage != null)
		{
			assetImage.raycastTarget = true;
		}
		
		rawImage = GetComponent<RawImage> ();
		if(rawImage != null)
		{
			rawImage.raycastTarget = true;
		}
		
		listenerAppEvent(SandyEventEnum.touchMoveEvent,touchMoveHandle);
	}

	private void touchMoveHandle (SandyEvent evt)
	{
		// Compares by the enum value's name text.
		if(evt.data.ToString()==SandyInputManager.Dir.Right.ToString())
		{
			currSelIndex++;
			reflash();
		}
		else if(evt.data.ToString()==SandyInputManager.Dir.Left.ToString())
		{
			currSelIndex--;
			reflash();
		}

		
	}

	/// <summary>
	/// Past the last texture the index wraps to 0; below 0 it stays at 0.
	/// </summary>
	private void reflash()
	{
		if(currSelIndex>=textures.Length)
		{
			currSelIndex=0;
		}

		if(currSelIndex<0)
		{
			currSelIndex=0;
		}


	}






}
