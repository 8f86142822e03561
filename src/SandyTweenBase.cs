/*
 * Base for tweens on a target GameObject. It holds the from and to positions, which can be parsed
 * lazily from strings, plus duration, delay, an easing index, and the running and repeat flags.
 * play stops and then marks the tween running, and subclasses extend it to drive a UITweener or a
 * frame listener. onFinishHandle sends onCompleteEvent, then replays with the same ends or swaps
 * them according to the repeat flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class SandyTweenBase : RalreLinMonoBehaviour {
	protected SandyMonoBehaviour mono;
	protected SandyComponent comp;
	public GameObject target;
	private Vector3 _fromPos;
	private Vector3 _toPos;
	public string fromPoss;
	public string toPoss;
	private static List<SandyTweenBase> playingTweens = new List<SandyTweenBase>();
	private float _duration;
	private float _delay;
	protected int _methodType;
	protected bool isRunningBool;
	public bool repeatBool ;
	public bool repeatTeverseBool ;
	public int tweenIndex;
	public bool reverseBool;

	protected bool unscaledTime ;
	/// <summary>
	/// A null target leaves mono and comp null. Otherwise the tween registers with the target's
	/// SandyMonoBehaviour if it has one.
	/// </summary>
	public SandyTweenBase( GameObject ob, float _duration){
		this.target = ob;
		this.duration = _duration;
		if(target == null){
			return;
		}
		mono = target.GetComponent<SandyMonoBehaviour>();
		if(mono != null){
			mono.addTween(this);
		}
		comp = target.GetComponent<SandyComponent>();
	}
	public override void Dispose ()
	{
		base.Dispose ();
		stop ();
		target = null;
		comp = null;
		mono = null;
	}
	public Vector3 fromPos{
		get{
			// The string is parsed on first read and then cleared, so a non-empty fromPoss
			// replaces any value set directly since the last read.
			if(!string.IsNullOrEmpty(fromPoss)){
				_fromPos = SandyMathUtils.strtoVector3(fromPoss);
				fromPoss = string.Empty;
			}
			return _fromPos;
		}
		set{
			_fromPos = value;
		}
	}
	public Vector3 toPos{
		get{
			if(!string.IsNullOrEmpty(toPoss)){
				_toPos = SandyMathUtils.strtoVector3(toPoss);
				toPoss = string.Empty;
			}
			return _toPos;
		}
		set{
			_toPos = value;
		}
	}
	public float duration{
		get{
			return _duration;
		}
		set{
			_duration = value;
		}
	}
	public float delay{
		get{
			return _delay;
		}
		set{
			_delay = value;
		}
	}
	public int methodType{
		get{
			return _methodType;
		}
		set{
			_methodType = value;
		}
	}
	protected void resetTweenMethod(UITweener tween){
		// Indices 0 to 5 map straight onto UITweener.Method. Any other value gives Linear.
		if(_methodType >= 0 && _methodType <= 5){
			tween.method = (UITweener.Method)_methodType;
		}else{
			tween.method = UITweener.Method.Linear;
		}
	}
	/// <summary>
	/// Sets unscaledTime to false. addFinish copies it to the tweener's ignoreTimeScale.
	/// </summary>
	public virtual void setUnscaledTime(){
		unscaledTime = false;
	}
	protected void addFinish(UITweener tw){
		if(tw == null){
			return;
		}
		tw.ignoreTimeScale = unscaledTime;
		// Clearing onFinished drops every other handler on that tweener before this one is added.
		tw.onFinished.Clear ();
		EventDelegate.Add (tw.onFinished, new EventDelegate.Callback (onFinishHandle));
	}
	protected void delFinish(UITweener tw){
		if(tw == null){
			return;
		}
		tw.onFinished.Clear ();
		EventDelegate.Remove (tw.onFinished, onFinishHandle);
	}
	protected virtual void onFinishHandle(){
		isRunningBool = false;
		SandyEvent evt = new SandyEvent(SandyEventEnum.onCompleteEvent);
		evt.target = this;
		dispatchEvent(evt);
		// repeatBool wins when both repeat flags are set.
		if(repeatBool){
			repeatTween();
		}else if(repeatTeverseBool){
			reverse();
		}
	}
	protected virtual void repeatTween(){
		Vector3 f = SandyMathUtils.cloneVector3( fromPos);
		Vector3 t = SandyMathUtils.cloneVector3( toPos);
		fromPos = f;
		toPos = t;
		play();
	}
	public virtual void play(){
		stop ();
		isRunningBool = true;
		reverseBool = false;
	}
	public virtual bool isRunning(){
		return isRunningBool;
	}
	public virtual void stop(){
		isRunningBool = false;
		removeTween(this);
	}
	/// <summary>
	/// reverseBool is set after play, because play resets it to false.
	/// </summary>
	public virtual void reverse(){
		Vector3 f = SandyMathUtils.cloneVector3( toPos);
		Vector3 t = SandyMathUtils.cloneVector3( fromPos);
		fromPos = f;
		toPos = t;
		play();
		reverseBool = true;
	}
	public static void addTween(SandyTweenBase bs){
	}
	public static void removeTween(SandyTweenBase bs){
	}
	/// <summary>
	/// Loops over a copy, so stop calls cannot change the list being walked. The list is cleared at
	/// the end.
	/// </summary>
	public static void stopAllTweens(){
		SandyDebug.profileLog (new object[]{"tween current run",playingTweens.Count});
		List<SandyTweenBase> bs = new List<SandyTweenBase> ();
		for(int i=0;i<playingTweens.Count;i++){
			if(ToolUtils.isEditor()){
				SandyDebug.profileLog(new object[]{"tween ", playingTweens[i].mono});
			}
			bs.Add(playingTweens[i]);
		}
		for(int i=0;i<bs.Count;i++){
			bs[i].stop();
		}
		playingTweens.Clear ();
	}

	public virtual void pause(){
	}
	public virtual void resume(){
	}
}
