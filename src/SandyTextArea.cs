/*
 * Reveals markup text on a UI Text inside a scroll view a step at a time. play or playDirect
 * parses labelField through StepTextRoot into a step tree, keeps the fully revealed result in
 * m_text and registers _playframe with TimeManager. Each frame counts toward the next step and
 * writes the partly revealed text. stop, also reached when the tree runs out, removes the listener
 * and shows m_text in full, while appendText and clear change the text directly without the tree.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 示例:
/// SandyTextArea.cs
/// 支持的标记:
///	[b]...[/b]
///	[i]...[/i]
///	[sub]...[/sub]
///	[sup]...[/sup]
///	[u]...[/u]
///	[s]...[/s]
///	[c]...[/c]
///	[cccccc]color[-]颜色显示
///	[url=]url[/url]
/// </summary>
public class SandyTextArea : SandyScrollView {
	/// <summary>
	/// Seconds per reveal step; a larger value reveals more slowly.
	/// </summary>
	public	float			m_speed = 0.8f;
	public	string			labelField;

	private	UnityEngine.UI.Text	_textComp;
	protected	float			m_passTime;
	protected	string			m_text = string.Empty;
	/// <summary>
	/// Step bucket that last triggered goStep; -1 here together with m_indexFrame at -1 is the
	/// stopped state that checkStop reports.
	/// </summary>
	protected	int				m_lastGoStepN = -1;
	protected	bool			m_pause = false;
	/// <summary>
	/// Handle returned by TimeManager.addFrameListener, or -1 when no listener is registered.
	/// </summary>
	protected	int				m_indexFrame = -1;
	private	StepTextRoot	m_stepTextRoot = null;
	
	private bool				child_dispose = false;
	
	protected override void myAwake()
	{
		if(_myAwake)
			return;
		
		base.myAwake ();

		// get reference
		if(_textComp == null)
			_textComp = getGridContent().GetComponent<UnityEngine.UI.Text>();
	}
	
	// Use this for initialization
	public virtual void Start () {
		if(_textComp == null)
			_textComp = getGridContent().GetComponent<UnityEngine.UI.Text>();
	}
	
	public void appendText(string s)
	{
		s = UGUITools.replaceIllegalText(s);
		
		myAwake ();
		
		_textComp.text += s;
		
		m_text += s;
	}
	
	public string getText()
	{
		return m_text;
	}
	
	public void clear()
	{
		myAwake ();
		
		_textComp.text = string.Empty;
		
		m_text = string.Empty;
	}
	
	public float speed {
		get {
			return m_speed;
		}
		set {
			m_speed = value;
		}
	}
	
	public void analyzeText()
	{
		m_text = labelField;
				
		if(m_stepTextRoot == null)
		{
			m_stepTextRoot = new StepTextRoot();
		}
		
		// parse only appends to the tree, so the stack is rebuilt first; setLastStep then yields
		// the full text for m_text, and clear rewinds every index to -1 so playback starts from
		// nothing.
		m_stepTextRoot.release();
		
		m_stepTextRoot.parse(m_text);
		
		m_stepTextRoot.setLastStep();
		
		m_text = m_stepTextRoot.getCurText();
		
		// clear data for play
		m_stepTextRoot.clear();
	}
	
	public void playDirect(string text, float speed)
	{
		text = UGUITools.replaceIllegalText(text);
		
		myAwake ();
		
		labelField = text;
		m_speed = speed;
		
		analyzeText ();
		
		_play();
	}
	
	public void play()
	{
		// The tree is parsed only once, so a later change to labelField takes effect only through
		// analyzeText or playDirect.
		if(m_stepTextRoot == null)
			analyzeText ();
					
		_play();
	}
		
	protected void _play()
	{
		_textComp.text = string.Empty;
		
		m_pause = false;
		
		// Drops any earlier listener first, so restarting never leaves two listeners stepping the
		// same tree.
		if(m_indexFrame != -1)
		{
			TimeManager.Instance().removeFrameListener (m_indexFrame);
		}
		
		m_indexFrame = TimeManager.Instance().addFrameListener(_playframe, "SandyTextArea");
	}
	
	public void stop()
	{
		myAwake ();
		
		if(m_indexFrame != -1)
		{
			TimeManager.Instance().removeFrameListener (m_indexFrame);
		}
		
		if(m_stepTextRoot != null)
		{
			m_stepTextRoot.clear ();
		}
		
		_textComp.text = m_text;
		
		m_passTime = 0;
		m_lastGoStepN = -1;
		m_indexFrame = -1;
		m_pause = false;
	}
	
	public bool checkStop()
	{
		if(m_lastGoStepN == -1 && m_indexFrame == -1)
		{
			return true;
		}
		return false;
	}
	
	public void pause()
	{
		m_pause = true;
	}
	
	public void resume()
	{
		m_pause = false;
	}
	
	private void _playframe(params object[] args) 
	{
		if(this == null)
		{
			return;
		}
		
		if(m_pause)
			return;
		
		if(m_stepTextRoot.isEnd ())
		{
			// finsh step
			onFinishStep ();
			
			return;
		}
		
		// m_passTime counts frames, not elapsed time, so a late frame still adds only one.
		// Example: with m_speed 0.8 and a target frame rate of 30, curTime / m_speed reaches 1
		// after 24 frames, and goStep runs only on frames where n differs from the last value.
		m_passTime += 1.0f;
		
		float curTime = m_passTime / SandyEngConfig.targetFrameRate;
		
		int n = ConvertUtils.floatToint(curTime / m_speed);
		
		if(m_lastGoStepN != n)
		{
			
			m_stepTextRoot.goStep ();
			
			m_lastGoStepN = n;
			
			_textComp.text = m_stepTextRoot.getCurText ();
		}
	}
	
	protected void onFinishStep()
	{
		stop ();
	}
	
	public override void Dispose()
	{
		// Keeps the teardown from running twice.
		if(child_dispose)
			return;
		
		child_dispose = true;
		
		base.Dispose ();
		
		if(m_indexFrame != -1)
		{
			TimeManager.Instance().removeFrameListener (m_indexFrame);
		}
	}
}
