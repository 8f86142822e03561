/*
 * Tweens target height with a reused or newly added TweenHeight. The ends come from fromPos.x and
 * toPos.x.
 */
using UnityEngine;

public class SandyTweenHeight : SandyTweenBase {
	TweenHeight posTween ;
	public SandyTweenHeight( GameObject ob, float _duration ):base(ob, _duration){
	}

	protected override void onFinishHandle(){
		removeTween(this);
		delFinish(posTween );
		base.onFinishHandle ();
	}

	public override void play(){
		if(!enabled){
			return;
		}
		base.play();
		addTween (this);
		if(posTween != null){
			delFinish(posTween);
		}
		if (target.GetComponent<TweenHeight> () == null) {
			posTween = target.AddComponent<TweenHeight> ();
		} else {
			posTween = target.GetComponent<TweenHeight> ();
		}
		resetTweenMethod(posTween);
		addFinish(posTween);
		posTween.delay = delay;
		// The ends are truncated to int, so 99.7 becomes 99.
		posTween.from = (int)fromPos.x;
		posTween.to = (int) toPos.x;
		posTween.duration = duration;
		posTween.ResetToBeginning ();
		posTween.PlayForward ();
	}
	/// <summary>
	/// Disables the tweener and detaches the finish handler, so a stopped tween sends no
	/// completion.
	/// </summary>
	override public void stop(){
		base.stop ();
		if (posTween != null) {
			posTween.enabled = false;
		}
		delFinish (posTween);
	}
}
