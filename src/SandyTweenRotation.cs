using UnityEngine;

/// <summary>
/// Turns the target from the euler angles fromPos to toPos with an NGUI TweenRotation; each angle
/// is lerped on its own, so 0 to 359 turns almost a full circle.
/// </summary>
public class SandyTweenRotation : SandyTweenBase {
	TweenRotation rotTween ;
	public SandyTweenRotation( GameObject ob, float _duration ):base(ob, _duration){
	}

	protected override void onFinishHandle(){
		removeTween(this);
		delFinish(rotTween );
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
		if(rotTween != null){
			delFinish(rotTween);
		}
		if (target.GetComponent<TweenRotation> () == null) {
			rotTween = target.AddComponent<TweenRotation> ();
		} else {
			rotTween = target.GetComponent<TweenRotation> ();
		}
		resetTweenMethod(rotTween);
		addFinish(rotTween);
		rotTween.enabled = true;
		rotTween.quaternionLerp = false;
		rotTween.delay = delay;
		rotTween.from = fromPos;
		rotTween.to = toPos;
		rotTween.duration = duration;
		rotTween.ResetToBeginning ();
		rotTween.PlayForward ();
	}
	override public void stop(){
		base.stop ();
		if (rotTween != null) {
			rotTween.enabled = false;
		}
		delFinish (rotTween);
	}
	public override void pause(){
		if(rotTween != null){
			rotTween.enabled = false;
		}
	}
	public override void resume(){
		if(rotTween != null){
			rotTween.enabled = true;
		}
	}
}
