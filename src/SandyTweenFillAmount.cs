/*
 * Animates SandyImage.fillAmount from fromPos.x to toPos.x with a TimeManager frame listener. Each
 * frame adds a fixed step, and after duration × targetFrameRate frames the fill is set to toPos.x
 * and the tween finishes. setPassTime moves the frame count forward in whole seconds.
 */
using UnityEngine;
using System;

public class SandyTweenFillAmount : SandyTweenBase {

	private SandyImage text;
	private int frame_n ;
	private int total_frame;
	public SandyTweenFillAmount( GameObject ob, float _duration ):base(ob, _duration){
		
	}
	public override void play(){
		if(!enabled){
			return;
		}
		base.play();
		if(target == null){
			return;
		}
		text = target.GetComponent<SandyImage>();
		if(text == null){
			SandyDebug.LogWarning(new object[]{"SandyTweenFillAmount not find uisprite"});
			return;
		}
		addTween(this);
		target.SetActive(true);
		total_frame = 0;
		// Unlike SandyTweenBarValue, the fill is first set to the start value.
		text.fillAmount = fromPos.x;
		TimeManager.Instance().removeFrameListener(frame_n);
		frame_n = TimeManager.Instance().addFrameListener(_play3dModelframe,"SandyTweenFillAmount");
		TimerData dat = TimeManager.Instance().getTimerData(frame_n);
		// Copies unscaledTime to the timer only when a listener id and its data both exist.
		if(frame_n > 0 && dat != null){
			dat.unscaledTime = unscaledTime;
		}
	}
	/// <summary>
	/// Clears the flag both on this tween and on its running timer.
	/// </summary>
	public override void setUnscaledTime(){
		base.setUnscaledTime ();
		TimerData dat = TimeManager.Instance().getTimerData(frame_n);
		if(frame_n > 0 && dat != null){
			dat.unscaledTime = false;
		}
	}
	private float get_duration(){
		return duration ;
	}
	private void _play3dModelframe (params System.Object[] objs) {
		total_frame++;
		if(total_frame >= this.get_duration()* SandyEngConfig.targetFrameRate){
			onFinishHandle();
			return;
		}
		if(text != null){
			// Step is the range over the frames of duration: range 1 over 2 s at 30 fps adds 1/60.
			text.fillAmount = text.fillAmount + (toPos.x - fromPos.x)/(this.get_duration()*SandyEngConfig.targetFrameRate);
		}
	}
	/// <summary>
	/// Converts seconds to frames, so 2 s at 30 fps sets total_frame to 60. Only the finish point
	/// moves and the fill is not advanced. Zero or negative values are ignored.
	/// </summary>
	public void setPassTime(int f){
		if(f > 0){
			total_frame = f*SandyEngConfig.targetFrameRate;
		}
	}
	protected override void onFinishHandle(){
		text.fillAmount = toPos.x;
		removeTween(this);
		TimeManager.Instance().removeFrameListener(frame_n);
		base.onFinishHandle ();
	}
	public override void stop(){
		base.stop ();
		TimeManager.Instance ().removeFrameListener (frame_n);
	}
}
