/*
 * Runs an NGUI TweenScale on the target, using fromPos and toPos as scales. play reuses the
 * object's TweenScale or adds one, hooks the finish handler, and restarts it from the beginning.
 * pause and resume switch only the component's enabled flag. stop and onFinishHandle unhook the
 * handler.
 */
using UnityEngine;

/// <summary>
/// Scales the target from fromPos to toPos with an NGUI TweenScale.
/// </summary>
public class SandyTweenScale : SandyTweenBase {
	TweenScale scaleTween ;
	public SandyTweenScale( GameObject ob, float _duration ):base(ob, _duration){
	}

	protected override void onFinishHandle(){
		removeTween(this);
		delFinish(scaleTween );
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
		// addTween here is paired with removeTween in onFinishHandle. A target of null returns
		// before either is reached.
		addTween (this);
		if(scaleTween != null){
			delFinish(scaleTween);
		}
		if (target.GetComponent<TweenScale> () == null) {
			scaleTween = target.AddComponent<TweenScale> ();
		} else {
			scaleTween = target.GetComponent<TweenScale> ();
		}
		resetTweenMethod(scaleTween);
		addFinish(scaleTween);
		scaleTween.enabled = true;
		scaleTween.delay = delay;
		scaleTween.from = fromPos;
		scaleTween.to = toPos;
		scaleTween.duration = duration;
		scaleTween.ResetToBeginning ();
		scaleTween.PlayForward ();
	}
	override public void stop(){
		base.stop ();
		if (scaleTween != null) {
			scaleTween.enabled = false;
		}
		delFinish (scaleTween);
	}
	public override void pause(){
		if(scaleTween != null){
			scaleTween.enabled = false;
		}
	}
	public override void resume(){
		if(scaleTween != null){
			scaleTween.enabled = true;
		}
	}
}
