/*
 * Runs an NGUI TweenPosition on the target. play reuses the object's TweenPosition or adds one,
 * hooks this tween's finish handler to it, and restarts it from fromPos. pause and resume only
 * switch the component's enabled flag. stop and the finish both unhook the handler again.
 */
using UnityEngine;

/// <summary>
/// Moves the target from fromPos to toPos with an NGUI TweenPosition; local position unless
/// worldSpace is set.
/// </summary>
public class SandyTweenMove : SandyTweenBase {
	TweenPosition posTween ;
	public bool worldSpace = false;
	public SandyTweenMove( GameObject ob, float _duration ):base(ob, _duration){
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
		if(target == null){
			return;
		}
		addTween (this);
		// Unhooks the handler from the component kept by an earlier play before that field is
		// replaced.
		if(posTween != null){
			delFinish(posTween);
		}
		if (target.GetComponent<TweenPosition> () == null) {
			posTween = target.AddComponent<TweenPosition> ();
		} else {
			posTween = target.GetComponent<TweenPosition> ();
		}
		resetTweenMethod(posTween);
		addFinish(posTween);
		posTween.enabled = true;
		posTween.worldSpace = worldSpace;
		posTween.delay = delay;
		posTween.from = fromPos;
		posTween.to = toPos;
		posTween.duration = duration;
		// Resetting first means a replay during a running move starts again from fromPos instead
		// of carrying on.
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
	public override void pause(){
		if(posTween != null){
			posTween.enabled = false;
		}
	}
	public override void resume(){
		if(posTween != null){
			posTween.enabled = true;
		}
	}
}
