/*
 * When time is above zero, waits that many seconds, then replays the animator from normalized time
 * 0 and switches on effectObj. Either object may be left unset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class testPlay : MonoBehaviour
{
	public float time;
	public Animator animator;
	public GameObject effectObj;
	
	// Use this for initialization
	void Start ()
	{
		if (time>0) {
			StartCoroutine(WaitAndPrint(time));
		}
	}
	
	IEnumerator WaitAndPrint(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		if (animator!=null) {
			animator.Play (0, 0, 0f);
		}
		if (effectObj!=null) {
			effectObj.SetActive(true);
		}
		
	}
}
