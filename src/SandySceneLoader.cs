/*
 * Loads the scene named by resData.url asynchronously inside a Task coroutine that skips pause. It
 * sends onProgressEvent while loading, then activates the scene and sends onCompleteEvent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SandySceneLoader : RalreLinComponent {
	private Task loadTask;
	public SandySceneLoader () {
	}
	public void load(ResTempData dat){
		resData = dat;
		loadTask = new Task(_loading(), true);
		loadTask.setSkipPause(true);
		RalreLinMonoBehaviour.trace (new object[]{"SandySceneLoader",dat.url});
	}
	private IEnumerator _loading(){
		AsyncOperation op = SceneManager.LoadSceneAsync(resData.url);
		op.allowSceneActivation = false;
		// While allowSceneActivation is false, Unity holds progress at 0.9, so the loop ends there
		// and 1 is reported before activation.
		while (op.progress < 0.9f)
		{
			//设置进度条百分比
			SetLoadingPercentage(op.progress);
			yield return new WaitForEndOfFrame();
		}
		//设置进度条百分比
		SetLoadingPercentage(1f);
		yield return new WaitForEndOfFrame();
		op.allowSceneActivation=true;
		// Completion is sent just after activation is allowed, and Unity activates the scene
		// later, so listeners may run before the new scene is active.
		dispatchComplete();
	}
	private void SetLoadingPercentage(float v){
		float per = v;
		string msg = ((int)(per*100)) + "%";
		SandyEvent evt = new SandyEvent(SandyEventEnum.onProgressEvent);
		// data is the fraction and data2 the whole percent, so 0.45 gives "45%".
		evt.data = per;
		evt.data2 = msg;
		dispatchEvent(evt);
	}

	private void dispatchComplete(){
		loadTask.Stop();
		loadTask = null;
		RalreLinMonoBehaviour.trace (new object[]{"SandySceneLoader end",resData.url});
		SandyEvent evt = new SandyEvent(SandyEventEnum.onCompleteEvent);
		evt.target = this;
		dispatchEvent(evt);
	}
}
