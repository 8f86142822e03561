/*
 * Typewriter effect on a Text component. Setting text stores the full string and restarts an
 * interval timer that, every offsetTimer seconds, shows one more leading character, then wraps
 * back to an empty string after the whole text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 打字机效果组件SandyFadeoutText.cs，挂载在Text对象下即可实现打字机效果。
/// </summary>
public class SandyFadeoutText : SandyComponent 
{
	private int charIndex = 0;//当前打印到第几个字符
	private TimerData timer;
	private int intervalId;
	private float timer_f = 1f;

	private Text _textComp;
	
	protected override void myAwake ()
	{
		if (_myAwake == true)
			return;
		
		base.myAwake ();

		if(_textComp == null)
		{
			_textComp = this.gameObject.GetComponent<Text>();
		}
	}

	bool _isFadeout = true;
	public bool isFadeout
	{
		get{return _isFadeout;}
		set{_isFadeout = value;}
	}

	public float offsetTimer
	{
		get{return timer_f;}
		set{
			timer_f = value;
			// Values above 10 are still stored but only log a warning, and the timer is not
			// restarted with them.
			if(timer_f > 10)
			{
				SandyDebug.LogWarning("时间不的大于10秒");
				return;
			}
			readyDraw();
		}
	}

	public void clearAllInterval()
	{
		if(intervalId != 0)
		{
			clearInterval(intervalId);
		}
		charIndex = 0;
	}

	string textValue = "";
	string curValue = "";
	public string text
	{
		get{
			myAwake();
			return _textComp.text;
		}
		set{
			myAwake();
			_textComp.text = value;
			textValue = value;
			readyDraw();
		}
	}

	private void readyDraw()
	{
		clearIntervalFunc();
		intervalId = setInterval(draw,timer_f,"");
	}

	private void draw(object[] arge)
	{
		charIndex++;
		// For example, "abc" shows a, ab, abc, then an empty string again.
		if( charIndex >= textValue.Length + 1)
			charIndex = 0;

		curValue = textValue.Substring(0,charIndex);
		_textComp.text = curValue;
	}

	private  void clearIntervalFunc()
	{
		if(intervalId != 0)
		{
			clearInterval(intervalId);
		}
		intervalId = 0;
	}
}
