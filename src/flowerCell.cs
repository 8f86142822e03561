/*
 * A pooled sprite used by flowersManager. Awake caches its RectTransform, Image and
 * TweenRectTransform and starts a flicker loop. isMove is cleared when the tween finishes, so the
 * cell can be reused.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class flowerCell : MonoBehaviour
{
	[HideInInspector]
	public TweenRectTransform tween;
	[HideInInspector]
	 public RectTransform pos;
	[HideInInspector]
	 public Image res;
	 [HideInInspector]
	 public bool isMove;
	 private Color lastColor;
	void Awake ()
	{
		 pos = transform.GetComponent<RectTransform>();
		res = transform.GetComponent<Image>();
		tween = transform.GetComponent<TweenRectTransform>();
		EventDelegate.Add(tween.onFinished, onFinishHandle);
		StartCoroutine(changeAph());
	}
	
	void Update ()
	{
	   
	}

	private IEnumerator changeAph(){
		while(true){
		// Every 0.2 s the alpha jumps to a random value between 0 and 1, with no end.
		float aph = Random.Range(0f,1f);
		res.color = new Color (res.color.r,res.color.g,res.color.b,aph);
		yield return new WaitForSeconds(0.2f);
			}
		}

	private void onFinishHandle(){
		isMove = false;
		}
}
