/*
 * Keeps appended strings in a list and, after each append or clear, rewrites the grid content's
 * Text with them joined by newlines, so "a" and "b" show as "a\nb".
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class SandyTextList : SandyScrollView {
	private	UnityEngine.UI.Text	_textComp;
	private ArrayList		_textList = new ArrayList();
	
	protected override void myAwake()
	{
		if(_myAwake)
			return;
		
		base.myAwake ();
				
		if(_textComp == null)
			_textComp = getGridContent().GetComponent<UnityEngine.UI.Text>();
	}
	
	// Use this for initialization
	public virtual void Start () {
		myAwake ();
	}
	
	protected void build()
	{
		// Until myAwake has found the Text, the list still changes but nothing is shown.
		if(_textComp == null)
			return;
		
		_textComp.text = string.Empty;
		
		for(int i=0; i<_textList.Count; i++)
		{
			string s = _textList[i] as string;
			if(i == 0)
			{
				_textComp.text = s;
			}
			else
			{
				_textComp.text += "\n" + s;
			}
		}
	}
	
	public void appendText(string s)
	{
		s = UGUITools.replaceIllegalText(s);
		
		_textList.Add(s);
		
		myAwake();
		
		build();
	}
	
	public void appendList(string[] a)
	{
		for(int i=0; i<a.Length; i++)
		{
			appendText(a[i]);
		}
	}
	
	public void clear()
	{
		_textList.Clear();
		
		build();
	}
}
