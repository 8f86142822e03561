/*
 * Drives the loading screen: a progress bar with a percent label, version and info texts, and a
 * panel of up to three check boxes for choosing a CDN entry. It also shows a background picture
 * that can be flipped by hand or cycled on a timer. Start caches every child by name and wires the
 * listeners, so the other methods assume it has run. The picture index, timer id, picture count
 * and texture cache are static fields of GameLoading, shared with that class.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class UILoading : SandyMonoBehaviour {
	SandyImage m_bg;
	SandyImage m_bg2;
	SandyTextArea m_TextArea;
	SandyText m_txtProgress;
	SandyProgressBar m_progressBar;
	public SandyButton m_btnXianLu;
	SandyPanel m_panelXianLu;
	SandyButton m_btnClose;
	SandyButton m_btnLeft;
	SandyButton m_btnRight;
	
	SandyCheckGroup m_SandyCheckGroup;
	SandyCheckBox m_SandyCheckBox1;
	SandyCheckBox m_SandyCheckBox2;
	SandyCheckBox m_SandyCheckBox3;

	SandyText m_txtDownLoad;
	SandyText m_txtCurBanBen;

	/// <summary>
	/// Index of the chosen CDN entry (0–2). It stays -1 until a check box is selected.
	/// </summary>
	int m_selectIndex=-1;
	public virtual void Start() {
		if(started)
		{
			return;
		}
		startMono();
		m_bg = transform.Find("bg").GetComponent<SandyImage>();
		m_TextArea = transform.Find("TextArea").GetComponent<SandyTextArea>();
		m_txtProgress = transform.Find("txt1").GetComponent<SandyText>();

		m_progressBar = transform.Find("progressBar").GetComponent<SandyProgressBar>();
		m_progressBar.addEventListener(SandyEventEnum.onProgressEvent, onPress);
		m_btnXianLu = transform.Find("btnXianLu").GetComponent<SandyButton>();
		m_btnXianLu.addEventListener(SandyEventEnum.onClickEvent,onBtnXianLu);
		// The XianLu button and panel start hidden, and the three check boxes stay hidden until
		// showCB reveals them by index.
		m_btnXianLu.gameObject.SetActive(false);
		m_txtCurBanBen = transform.Find("txtCurNum").GetComponent<SandyText>();
		m_txtDownLoad = transform.Find("txtDownLoad").GetComponent<SandyText>();

		m_panelXianLu = transform.Find("panelXianLu").GetComponent<SandyPanel>();
		m_panelXianLu.hide();
		m_SandyCheckGroup = m_panelXianLu.transform.Find("cg").GetComponent<SandyCheckGroup>();
		m_SandyCheckBox1 = m_SandyCheckGroup.transform.Find("cb1").GetComponent<SandyCheckBox>();
		m_SandyCheckBox2 = m_SandyCheckGroup.transform.Find("cb2").GetComponent<SandyCheckBox>();
		m_SandyCheckBox3 = m_SandyCheckGroup.transform.Find("cb3").GetComponent<SandyCheckBox>();
		
		m_btnClose = m_panelXianLu.transform.Find("btnClose").GetComponent<SandyButton>();
		m_btnClose.addEventListener(SandyEventEnum.onClickEvent, onBtnClose);
		m_SandyCheckBox1.addEventListener(SandyEventEnum.onChangeEvent, onCB1);
		m_SandyCheckBox2.addEventListener(SandyEventEnum.onChangeEvent, onCB2);
		m_SandyCheckBox3.addEventListener(SandyEventEnum.onChangeEvent, onCB3);
		
		
		hideAllCB();

		m_txtCurBanBen.text = "";

		m_txtDownLoad.hide();

		m_btnLeft = transform.Find("btnLeft").GetComponent<SandyButton> ();;
		m_btnRight = transform.Find("btnRight").GetComponent<SandyButton> ();;
		m_btnLeft.addEventListener (SandyEventEnum.onClickEvent, onBtnLeftHandle);
		m_btnRight.addEventListener (SandyEventEnum.onClickEvent, onBtnRightHandle);
		m_bg2 = transform.Find ("bg2").GetComponent<SandyImage> ();

		listenerAppEvent (SandyEventEnum.quitGameEvent, onQuitGame, "UILoading");

	}
	void onQuitGame(SandyEvent e){
		m_panelXianLu.hide();
	}

	void onBtnLeftHandle(SandyEvent evt){
		GameLoading.pic_index -- ;
		m_bg.texture.texture = getloadImageByHand ();
		showBG (true, true);
	}
	void onBtnRightHandle(SandyEvent evt){
		GameLoading.pic_index ++ ;
		m_bg.texture.texture = getloadImageByHand ();
		showBG (true, true);
	}

	/// <summary>
	/// With pic false, only the main background is toggled; this is the form
	/// SandyUIRoot.refreshShowUILoadingBG uses. With pic true, bg2 and the left and right arrows
	/// are toggled as well.
	/// </summary>
	public void showBG(bool bShow, bool pic = false){
		trace ("showBG",bShow);
		if (bShow) {
			m_bg.show();
			if(pic){
				m_bg2.show();
				m_btnLeft.show();
				m_btnRight.show();
			}
		} else {
			m_bg.hide();
			if(pic){
				m_bg2.hide();
				m_btnLeft.hide();
				m_btnRight.hide();
			}
		}
			
	}

	public void showBB(){
		string appVersion = SandyCore.clientVersion.APPVERSION;
		string resVersion = "0";
		// resVersion stays "0" unless res_v is positive. For example, APPVERSION "1.2" with res_v
		// 15 gives s41 followed by "1.2.15".
		if(SandyCore.clientVersion.res_v>0)
		{
			resVersion = ""+SandyCore.clientVersion.res_v;
		}
		m_txtCurBanBen.text = SandyLang.s41+appVersion+"."+resVersion;
	}


	public void addInfo(string info,bool stopTweenBool=false)
	{
		m_txtDownLoad.show();
		m_txtProgress.text = info;
		if(stopTweenBool)
		{
			m_progressBar.stopTween();
		}
	}
	
	public void setProgress(float f,bool tween=false,float tim=0.5f)
	{
		if(m_progressBar==null)
		{
			return;
		}
		if(tween)
		{
			m_progressBar.tweenToVal(f, tim);
		}
		else
		{
			// Any running tween is stopped first, so it cannot keep moving the bar away from the
			// value set here.
			m_progressBar.stopTween();
			m_progressBar.value = f;
		}
	}
	
	void onPress(SandyEvent e)
	{
		// The event carries a fraction, and the cast truncates, so 0.456 shows as 45%.
		int val = (int)((float)e.data*100);
		m_txtProgress.text = SandyLang.s40+val.ToString()+"%";
	}
	
	void onBtnXianLu(SandyEvent evt)
	{
		if(SandyCore.httpVersion==null)
		{
			return;
		}
		if(SandyCore.httpVersion.cdns==null)
		{
			return;
		}
		int len = SandyCore.httpVersion.cdns.Length;
		// Only the first three entries have check boxes; later entries are ignored. Each label is
		// the text before the first '$'.
		for(int i=0;i<len;i++)
		{
			string name = SandyCore.httpVersion.cdns[i];
			string[] ns = name.Split('$');
			if(i==0)
			{
				m_SandyCheckBox1.label = ns[0];
			}
			else if(i==1)
			{
				m_SandyCheckBox2.label = ns[0];
			}
			else if(i==2)
			{
				m_SandyCheckBox3.label = ns[0];
			}
		}


		// The first box is selected when index 0 was chosen or Loading1.cdn_index is -1. If
		// m_selectIndex is -1 and cdn_index is not -1, no box is set here.
		if(m_selectIndex==0||Loading1.cdn_index==-1)
		{
			m_SandyCheckBox1.selected = true;
		}
		else if(m_selectIndex==1)
		{
			m_SandyCheckBox2.selected = true;
		}
		else if(m_selectIndex==2)
		{
			m_SandyCheckBox3.selected = true;
		}
		
		m_panelXianLu.show();
	}
	
	void onBtnClose(SandyEvent evt)
	{
		m_panelXianLu.hide();
	}
	
	
	void resetSelectCDN()
	{
		// The bounds check skips the starting value of -1. The domain passed on is the part after
		// the first '$', or the whole entry when it has none: an entry "A$b" is labelled "A" and
		// switches to "b".
		if(m_selectIndex<SandyCore.httpVersion.cdns.Length&&m_selectIndex>=0)
		{
			string name = SandyCore.httpVersion.cdns[m_selectIndex];
			string[] ns = name.Split('$');
			if(ns.Length>=2)
			{
				name = ns[1];
			}
			Loading.Instance().changeDomain(name);
		}

	}
	
	void onCB1(SandyEvent evt)
	{
		// Events with data false are ignored, so only the newly selected box updates m_selectIndex
		// and changes the domain.
		bool b = (bool)evt.data;
		if(b)
		{
			m_selectIndex = 0;
			resetSelectCDN();
		}
	}
	
	void onCB2(SandyEvent evt)
	{
		bool b = (bool)evt.data;
		if(b)
		{
			m_selectIndex = 1;
			resetSelectCDN();
		}
	}
	void onCB3(SandyEvent evt)
	{
		bool b = (bool)evt.data;
		if(b)
		{
			m_selectIndex = 2;
			resetSelectCDN();
		}
	}
	
	public int getSelectIndex()
	{
		return m_selectIndex;
	}
	
	public void hideAllCB()
	{
		m_SandyCheckBox1.hide();
		m_SandyCheckBox2.hide();
		m_SandyCheckBox3.hide();
	}
	
	public void showCB(int index)
	{
		if(index==0)
		{
			m_SandyCheckBox1.show();
		}
		else if(index==1)
		{
			m_SandyCheckBox2.show();
		}
		else if(index==2)
		{
			m_SandyCheckBox3.show();
		}
	}

	public void stopPicRound(){
		trace ("stopPicRound");
		// Zeroing the timer id lets showPicRound start a new interval later.
		TimeManager.Instance ().clearInterval (GameLoading.pic_set_n);
		GameLoading.pic_set_n = 0;
		showBG (false, true);
	}

	public void showPicRound(){
		trace ("showPicRound", GameLoading.pic_set_n, GameLoading.pic_total, GameLoading.pic_index);
		// Returns when an interval is already running (non-zero id) or there are no pictures. It
		// also returns when pic_index is already 1.
		if (GameLoading.pic_set_n > 0 || GameLoading.pic_total == 0) {
			trace ("showPicRound1");
			return;
		}
		if (GameLoading.pic_index == 1) {
			trace ("showPicRound2");
			return;
		} else {
			GameLoading.pic_index = 1;
		}
		m_bg.forceInit();
		m_bg.texture.texture = getloadImageByHand ();
		showBG (true, true);
		trace ("showPicRound");
		// drawImage then advances one picture every pic_time. The id is kept so stopPicRound can
		// clear it.
		GameLoading.pic_set_n = TimeManager.Instance().setInterval(drawImage, GameLoading.pic_time, "UILoading");
	}

	void drawImage(object[] arge){
		m_bg.texture.texture = getloadImage ();
		showBG (true, true);
	}

	Texture getloadImageByHand(){
		// Clamps the index moved by the arrow buttons into 1..pic_total. With 3 pictures, 4
		// becomes 3 and 0 becomes 1, so the arrows stop at the ends instead of wrapping.
		if(GameLoading.pic_index > GameLoading.pic_total)GameLoading.pic_index = GameLoading.pic_total;
		if(GameLoading.pic_index < 1) GameLoading.pic_index = 1;
		string nowindex = GameLoading.pic_index.ToString ();
		if (!GameLoading.pic_caches.ContainsKey (nowindex)) {
			Texture t = Instantiate(Resources.Load("res/pic/bg_"+nowindex)) as Texture;
			GameLoading.pic_caches.Add(nowindex,t);
		}
		return GameLoading.pic_caches[nowindex];
	}
	Texture getloadImage(){
		GameLoading.pic_index ++;
		// Unlike the manual path, this one wraps: with 3 pictures, index 3 advances to 4 and wraps
		// back to 1.
		if(GameLoading.pic_index > GameLoading.pic_total)GameLoading.pic_index = 1;
		string nowindex = GameLoading.pic_index.ToString ();
		// Textures are cached under their index string, so each res/pic/bg_N resource is loaded
		// and instantiated only once until clearPicCache runs.
		if (!GameLoading.pic_caches.ContainsKey (nowindex)) {
			Texture t = Instantiate(Resources.Load("res/pic/bg_"+nowindex)) as Texture;
			GameLoading.pic_caches.Add(nowindex,t);
		}
		return GameLoading.pic_caches[nowindex];
	}

	public void clearPicCache(){
		Dictionary<string, Texture>.Enumerator e = GameLoading.pic_caches.GetEnumerator();
		while(e.MoveNext())
		{     
			KeyValuePair<string, Texture> cur= e.Current;

			// Exceptions from UnloadAsset are swallowed so one failing entry does not stop the
			// rest. The dictionary is cleared afterwards in every case.
			try
			{
				Resources.UnloadAsset(cur.Value);
			}
			catch (System.Exception)
			{
			}

		}
		GameLoading.pic_caches.Clear ();
	}
}
