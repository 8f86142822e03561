/*
 * Tweens an image fill amount with a reused or newly added TweenImageFillAmount. The float ends
 * come from fromPos.x and toPos.x, and finish handling goes through the base helpers.
 */
using UnityEngine;
public class SandyTweenImageFillAmount : SandyTweenBase {
	TweenImageFillAmount posTween ;
	public SandyTweenImageFillAmount( GameObject ob, float _duration ):base(ob, _duration){

	}
	
	protected override void onFinishHandle(){
		removeTween(this);
		delFinish(posTween );
		base.onFinishHandle ();
	}
	/// <summary>
	/// Does not set posTween.enabled itself. It relies on ResetToBeginning and PlayForward to run
	/// the tweener.
	/// </summary>
	public override void play(){
		if(!enabled){
			return;
		}
		base.play();
		if(posTween != null){
			delFinish(posTween);
		}
		if (target.GetComponent<TweenImageFillAmount> () == null) {
			posTween = target.AddComponent<TweenImageFillAmount> ();
		} else {
			posTween = target.GetComponent<TweenImageFillAmount> ();
		}
		resetTweenMethod(posTween);
		addTween (this);
		addFinish(posTween);
		posTween.from = fromPos.x;
		posTween.to = toPos.x;
		posTween.duration = duration;
		posTween.delay = delay;
		posTween.ResetToBeginning ();
		posTween.PlayForward ();
	}
	override public void stop(){
		base.stop ();
		if (posTween != null) {
			posTween.enabled = false;
		}
		delFinish (posTween);
	}
}
