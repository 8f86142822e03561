/*
 * Demo behaviour that drives the Sandy tween wrappers on scene objects. Start builds each wrapper
 * with a target and a duration and presets its values. Each public method reapplies its settings
 * and then calls play, stop, pause or resume on one wrapper. Lerp-based and DOTween-based versions
 * of move, scale and rotation all run on the same image.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class TestDOTween : MonoBehaviour
{
	public Image img;
	public Image img2;
	public Text text;
	public GameObject go;
	public Camera _camera;
    private SandyDOTweenMove dotweenMove;
    private SandyDOTweenMove dotweenMove2;
    private SandyTweenMove tweenMove;
	private SandyTweenScale tweenScale;
	private SandyDOTweenScale doTweenScale;
	private SandyTweenRotation tweenRotation;
	private SandyDOTweenRotation doTweenRotation;
	private SandyDOTweenQueue doTweenQueue;
	private SandyTweenQueue sandyTweenQueue;
	private SandyDOTweenShake shake;
	private SandyDOTweenText sandyDOTweenText;
	private SandyDOTweenPath sandyDOTweenPath;
	private Sequence sq;
	private string val = "测试打字文字效果,123456,123456<color=#ff0000>1234</color>";
	void Start ()
	{
        // go gets a 0.5 s move. img gets a 2.5 s DOTween move plus 0.5 s lerp move, scale,
        // rotation and queue wrappers.
        dotweenMove = new SandyDOTweenMove(go, 0.5f);
		dotweenMove2 = new SandyDOTweenMove(img.gameObject, 2.5f);
        tweenMove = new SandyTweenMove(img.gameObject, 0.5f);
		tweenScale = new SandyTweenScale(img.gameObject, 0.5f);
		doTweenScale = new SandyDOTweenScale(img.gameObject, 0.5f);
		 doTweenRotation= new SandyDOTweenRotation(img.gameObject, 0.5f);
		 tweenRotation = new SandyTweenRotation(img.gameObject, 0.5f);
		 sandyTweenQueue = new SandyTweenQueue(img.gameObject, 0.5f);
        tweenMove.fromPos =  tweenMove.target.transform.localPosition;
        tweenMove.toPos = new Vector3(tweenMove.target.transform.localPosition.x+100, tweenMove.target.transform.localPosition.y,
             tweenMove.target.transform.localPosition.z);
        tweenMove.worldSpace = false;
		
		tweenScale.fromPos = Vector3.one;
		tweenScale.toPos = Vector3.one * 2;
		
		
		dotweenMove.fromPos = new Vector3(0, 0, 0);
        dotweenMove.toPos = new Vector3(dotweenMove2.target.transform.position.x - 1, dotweenMove2.target.transform.position.y + 1,
            dotweenMove.target.transform.position.z);
		dotweenMove.worldSpace = true;
		dotweenMove2.toPos = new Vector3(dotweenMove.target.transform.localPosition.x -100 , dotweenMove2.target.transform.localPosition.y,
            dotweenMove.target.transform.position.z);
		dotweenMove2.worldSpace = false;
		dotweenMove2.easeType = Ease.InOutQuad;
		
		doTweenScale.fromPos = Vector3.one;
		doTweenScale.toPos = Vector3.one * 2;
		doTweenScale.easeType = Ease.InOutQuad;
		Vector3 end = new Vector3(0,0,359);
		doTweenRotation.fromPos = doTweenRotation.target.transform.eulerAngles;
		doTweenRotation.toPos = doTweenRotation.target.transform.eulerAngles + end;
		doTweenRotation.doTween.optionalRotationMode = RotateMode.FastBeyond360;
		doTweenRotation.easeType =Ease.InOutQuad;
		sq = DOTween.Sequence();

		// img2 shakes over 2 s, the text types out over 5 s, and the camera follows a path over 10
		// s.
		shake = new SandyDOTweenShake(img2.gameObject, 2.0f);
		sandyDOTweenText = new SandyDOTweenText(text.gameObject, 5f);
		sandyDOTweenPath = new SandyDOTweenPath(_camera.gameObject, 10.0f);
	
	}
	
	void Update ()
	{
	
	}

    //移动lerp view
	public void startTweenMove()
	{
		 // The target is recomputed from the current local position, so each press moves the image
		 // 100 units further right, for example x 0, then 100, then 200.
		 tweenMove.fromPos =  tweenMove.target.transform.localPosition;
        tweenMove.toPos = new Vector3(tweenMove.target.transform.localPosition.x+100, tweenMove.target.transform.localPosition.y,
             tweenMove.target.transform.localPosition.z);
        tweenMove.worldSpace = false;
        tweenMove.play();
	}
	//移动dotween
	public void startNewTweenMove()
	{
		dotweenMove.fromPos = new Vector3(0, 0, 0);
        // Ends one unit left of and one unit above img's world position, keeping go's own world z.
        dotweenMove.toPos = new Vector3(dotweenMove2.target.transform.position.x - 1, dotweenMove2.target.transform.position.y + 1,
            dotweenMove.target.transform.position.z);
		dotweenMove.worldSpace = true;
		dotweenMove.play();
		}
		//临右边移动dotween，会失败
		public void MoveLocalTween()
		{
		// Mixes reference frames: x is go's local x minus 100, y is img's local y, and z is go's
		// world z.
		dotweenMove2.toPos = new Vector3(dotweenMove.target.transform.localPosition.x -100 , dotweenMove2.target.transform.localPosition.y,
            dotweenMove.target.transform.position.z);
		dotweenMove2.worldSpace = false;
		dotweenMove2.repeatTeverseBool = true;
		dotweenMove2.easeType = Ease.InOutQuad;
		dotweenMove2.play();
		}
		//放大缩小lerp
		public void StartTweenScale()
		{
		tweenScale.fromPos = Vector3.one;
		tweenScale.toPos = Vector3.one * 2;
		tweenScale.play();
		}
		//放大缩小dotween
		public void startNewTweenScale()
		{
		doTweenScale.fromPos = Vector3.one;
		doTweenScale.toPos = Vector3.one * 2;
		doTweenScale.easeType = Ease.InOutQuad;
		doTweenScale.repeatTeverseBool =true;
		doTweenScale.play();
		}
		//旋转dotween
		public void startNewRotationTween()
		{
		Vector3 end = new Vector3(0,0,359);
		doTweenRotation.fromPos = doTweenRotation.target.transform.eulerAngles;
		doTweenRotation.toPos = doTweenRotation.target.transform.eulerAngles + end;
		// Adds 359 degrees on z. FastBeyond360 lets DOTween turn the full amount instead of taking
		// the shortest way.
		doTweenRotation.doTween.optionalRotationMode = RotateMode.FastBeyond360;
		doTweenRotation.easeType =Ease.InOutQuad;
		doTweenRotation.loopNum = 2;
		doTweenRotation.repeatTeverseBool = true;
		doTweenRotation.play();
		}
		//旋转lerptween
		public void startRotationTween()
		{
			Vector3 end = new Vector3(0,0,359);
			// Reads the angles from doTweenRotation.target, which is img, the same object as
			// tweenRotation's own target.
			tweenRotation.fromPos = doTweenRotation.target.transform.eulerAngles;
			tweenRotation.toPos = doTweenRotation.target.transform.eulerAngles + end;
			tweenRotation.play();
		}
		public void startQueueTween()
		{
		}
		public void startNewQueueTween()
		{
			//移动 
			dotweenMove2.toPos = new Vector3(dotweenMove.target.transform.localPosition.x +300 , dotweenMove2.target.transform.localPosition.y,
            dotweenMove.target.transform.position.z);
		dotweenMove2.worldSpace = false;
			//缩放
			doTweenScale.fromPos = Vector3.one;
			doTweenScale.toPos = Vector3.one * 2;
			//创建管理类
		doTweenQueue = new SandyDOTweenQueue(null, 1.0f);
		doTweenQueue.autoKill = false;
		// The sequence runs scale, a 1 s gap, rotation, another 1 s gap, and then a move to 300
		// units right of go's local x.
		doTweenQueue.Append(doTweenScale);
		doTweenQueue.AppendInterval(1);
		doTweenQueue.Append(doTweenRotation);
		doTweenQueue.AppendInterval(1);
		doTweenQueue.Append(dotweenMove2);
		}
		public void QueueResume()
		{
		// Throws NullReferenceException if startNewQueueTween has not run, because doTweenQueue is
		// only assigned there.
		doTweenQueue.resume();
		}
		public void QueueplayForward()
		{
		doTweenQueue.playForward();
		}
		public void Queuepause()
		{
		doTweenQueue.pause();
		}
		public void startShake()
		{
		
		shake.vibrato = 10;
		// Strength is 40 on each axis, with 10 vibrations, no randomness and fadeOut set to true.
		shake.toPos = Vector3.one * 40;
		shake.randomness = 0;
		shake.fadeOut = true;
		shake.shakeType = SandyDOTweenShake.ShakeType.Position;
		shake.play();
		}
		public void startText()
		{
		// The string contains a color tag, so richText is turned on.
		sandyDOTweenText.textStr = val;
		sandyDOTweenText.richText = true;
		sandyDOTweenText.play();
		}
		public void startPath()
		{
		// The camera path has six points starting at (1,1,11) and is followed over 10 s with
		// InOutCubic easing.
		var waypoints = new Vector3[]
		{ 
			new Vector3(1,1,11),
			new Vector3(-7.442579F,9.052078F,0f),
			new Vector3(0.3282638F,15.7042F,0f),
			new Vector3(-12.06977F,6.169811F,0f),
			new Vector3(-12.06979F,-0.2641964F,0f),
			new Vector3(-6.368099F,-4.187376F,0f)
		};
		sandyDOTweenPath.waypoints = waypoints;
		sandyDOTweenPath.easeType = Ease.InOutCubic;
		sandyDOTweenPath.play();
		}
		public void stopPath()
		{
		// stopPath, resume and playForward all act on the path tween that startPath starts.
		sandyDOTweenPath.stop();
		}
		public void resume()
		{
		sandyDOTweenPath.resume();
		}
		public void playForward()
		{
		sandyDOTweenPath.playForward();
		}
}
