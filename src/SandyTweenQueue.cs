using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays child tweens one after another: each child starts when the one before it dispatches
/// onCompleteEvent, and the queue dispatches its own onCompleteEvent after the last one.
/// </summary>
public class SandyTweenQueue : SandyTweenBase {
	private List<SandyTweenBase> childTweens = new List<SandyTweenBase>();
	private int playIndex = -1;
	public SandyTweenQueue( GameObject ob, float _duration ):base(ob, _duration){
	}

	public override void play(){
		if(!enabled){
			return;
		}
		base.play();
		addTween (this);
		playIndex = -1;
		playNext();
	}

	private void playNext(){
		if(playIndex >= 0 && playIndex < childTweens.Count){
			childTweens[playIndex].removeEventListener(SandyEventEnum.onCompleteEvent, onChildComplete);
		}
		playIndex++;
		if(playIndex >= childTweens.Count){
			playIndex = -1;
			removeTween(this);
			onFinishHandle();
			return;
		}
		SandyTweenBase child = childTweens[playIndex];
		child.addEventListener(SandyEventEnum.onCompleteEvent, onChildComplete);
		child.play();
	}

	private void onChildComplete(SandyEvent evt){
		if(!isRunningBool){
			return;
		}
		playNext();
	}

	override public void stop(){
		base.stop ();
		if(playIndex >= 0 && playIndex < childTweens.Count){
			childTweens[playIndex].removeEventListener(SandyEventEnum.onCompleteEvent, onChildComplete);
			childTweens[playIndex].stop();
		}
		playIndex = -1;
	}

	public override void pause(){
		if(playIndex >= 0 && playIndex < childTweens.Count){
			childTweens[playIndex].pause();
		}
	}

	public override void resume(){
		if(playIndex >= 0 && playIndex < childTweens.Count){
			childTweens[playIndex].resume();
		}
	}

	public override void Dispose ()
	{
		base.Dispose ();
		childTweens.Clear();
	}
}
