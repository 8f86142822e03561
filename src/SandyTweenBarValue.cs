/*
 * Animates a SandyProgressBar with a TimeManager frame listener. Each frame adds a fixed step and
 * sends onProgressEvent with the new value. After duration × targetFrameRate frames it sets the
 * bar to toPos.x and finishes.
 */
using UnityEngine;
using System;
public class SandyTweenBarValue : SandyTweenBase {
	private SandyProgressBar spr;
	private int frame_n ;
	private int total_frame;
	
	public SandyTweenBarValue( GameObject ob, float _duration ):base(ob, _duration){
		
	}
	public override void play(){
		if(!enabled){
			return;
		}
		base.play();
		spr = target.GetComponent<SandyProgressBar>();
		addTween(this);
		target.SetActive(true);
		total_frame = 0;
		// Drops any earlier listener first so repeated play calls do not stack frame callbacks.
		TimeManager.Instance().removeFrameListener(frame_n);
		frame_n = TimeManager.Instance().addFrameListener(_play3dModelframe,"SandyTweenBarValue");
	}
	private void _play3dModelframe (params System.Object[] objs) {
		total_frame++;
		if(total_frame >= this.duration* SandyEngConfig.targetFrameRate){
			onFinishHandle();
			return;
		}
		// The step is added to the bar's current value. play does not set the bar to fromPos.x, so
		// it starts from wherever it is. Going from 0 to 1 over 1 s at 30 fps adds 1/30 each
		// frame.
		float oriY = spr.value;
		float difDis = toPos.x - fromPos.x;
		float disY = difDis / (this.duration*SandyEngConfig.targetFrameRate);
		spr.setValue(oriY + disY);
		SandyEvent eve = new SandyEvent(SandyEventEnum.onProgressEvent);
		eve.data = spr.value;
		dispatchEvent(eve);
	}
	protected override void onFinishHandle(){
		spr.setValue(toPos.x);
		removeTween(this);
		TimeManager.Instance().removeFrameListener(frame_n);
		base.onFinishHandle ();
	}
	public override void stop(){
		base.stop ();
		TimeManager.Instance ().removeFrameListener (frame_n);
	}
}
