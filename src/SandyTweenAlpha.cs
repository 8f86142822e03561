/*
 * Fades target by reusing or adding a TweenAlpha, with alpha running from fromPos.x to toPos.x.
 * Finish handling comes from the base addFinish and delFinish helpers.
 */
using UnityEngine;

public class SandyTweenAlpha : SandyTweenBase {
	TweenAlpha posTween ;
	public SandyTweenAlpha( GameObject ob, float _duration ):base(ob, _duration){

	}
	public override void play(){
		if(!enabled){
			return;
		}
		base.play();
		addTween(this);
		_playUI ();
	}
	/// <summary>
	/// Writes the current alpha directly. A value of exactly 1 also disables the tween so it stops
	/// updating.
	/// </summary>
	public void setAlphaValue(float f){
		if(posTween != null){
			posTween._value = f;
			if(f == 1f){
				posTween.enabled = false;
			}
		}
	}
	protected override void onFinishHandle(){
		removeTween(this);
		delFinish(posTween );
		base.onFinishHandle ();
	}
	private void _playUI ()
	{
		// Detaches the finish handler from the previous tweener before a component is picked and
		// hooked again.
		if (posTween != null) {
			delFinish(posTween);
		}
		if (target.GetComponent<TweenAlpha> () == null) {
			posTween = target.AddComponent<TweenAlpha> ();
		} else {
			posTween = target.GetComponent<TweenAlpha> ();
		}
		resetTweenMethod(posTween);
		addFinish(posTween);
		posTween.enabled = true;
		posTween.delay = delay;
		posTween.from =  fromPos.x;
		posTween.to =  toPos.x;
		posTween.duration = duration;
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
