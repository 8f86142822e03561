/*
 * Finds the bg and video children on wake and hands the backdrop object to the SandyVideo
 * component.
 */
using UnityEngine;

public class GameVideoPlayer : SandyMonoBehaviour
{
	public SandyVideo player;
	public GameObject backBg;

	private void Awake(){
		backBg = transform.Find ("bg").gameObject;
		player = transform.Find ("video").GetComponent<SandyVideo>();
		player.backBg = backBg;
		
		trace ("GameVideoPlayer awake");
	}

}
