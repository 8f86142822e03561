/*
 * Moves target along the curve that TweenBezier2D builds from fromPos, ctrlPos and toPos, using x
 * and y only. pause and resume toggle the component's enabled flag.
 */
using UnityEngine;

public class SandyTweenBezier2D : SandyTweenBase {
	TweenBezier2D bezier2DTween ;
	public SandyTweenBezier2D( GameObject ob, float _duration ):base(ob, _duration){
	}
	private Vector3 _ctrlPos;
	public Vector3 ctrlPos{
		get{
			return _ctrlPos;
		}
		set{
			_ctrlPos = value;
		}
	}
	public override void play(){
		if(!enabled){
			return;
		}
		base.play();
		if(target == null){
			return;
		}
		// The component is looked up only while the field is null and then cached. This differs
		// from the other tween classes, which look it up on every play.
		if(bezier2DTween != null){
			delFinish(bezier2DTween);
		}
		if (bezier2DTween == null) {
			if (target.GetComponent<TweenBezier2D> () == null) {
				bezier2DTween = target.AddComponent<TweenBezier2D> ();
			} else {
				bezier2DTween = target.GetComponent<TweenBezier2D> ();
			}
		}
		resetTweenMethod(bezier2DTween);
		addTween (this);
		addFinish(bezier2DTween );
		bezier2DTween.enabled = true;
		bezier2DTween.delay = delay;
		bezier2DTween.fromPos = new Vector2 (fromPos.x, fromPos.y);
		bezier2DTween.ctrlPos = new Vector2 (ctrlPos.x, ctrlPos.y);
		bezier2DTween.toPos = new Vector2 (toPos.x, toPos.y);
		bezier2DTween.duration = duration;
		bezier2DTween.ResetToBeginning ();
		bezier2DTween.PlayForward ();
		// play also activates the target, and then applies unscaledTime to the tweener.
		target.gameObject.SetActive(true);
		if(bezier2DTween != null){
			bezier2DTween.ignoreTimeScale = unscaledTime;
		}
	}
	override public void stop(){
		base.stop ();
		if (bezier2DTween != null) {
			bezier2DTween.enabled = false;
		}
	}
	/// <summary>
	/// Pausing only disables the component. isRunningBool stays true.
	/// </summary>
	public override void pause(){
		if(bezier2DTween != null){
			bezier2DTween.enabled = false;
		}
	}
	public override void resume(){
		if(bezier2DTween != null){
			bezier2DTween.enabled = true;
		}
	}
}
