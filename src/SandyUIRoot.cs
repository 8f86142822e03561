/*
 * Sets up the root UI canvas and keeps the area outside a fixed 640 × 1136 design rectangle
 * covered by bar objects. Start registers this component in static fields and finds the optional
 * leftBlock, rightBlock, topBlock and bottomBlock children. It gives those bars materials using
 * the no-depth-test shader and creates the delUIobj, sceneContainer and cacheUIContainer children.
 * Update watches the root RectTransform size and, on each change, calls either resetWidthScale or
 * resetHeightScale; when the chosen one produces negative bars, Update flips the mode. The class
 * also holds one UILoading reference, which it shows, hides and passes a background flag to.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class SandyUIRoot : SandyMonoBehaviour, ISandyUIRoot
{
	/// <summary>
	/// Chooses which reset Update runs: true means resetWidthScale (side bars), false means
	/// resetHeightScale (top and bottom bars). Update flips it itself when the current choice gives
	/// a negative bar size.
	/// </summary>
	public bool bCanvasScalerWidth = true;
	/// <summary>
	/// Root rect size from the last layout pass. It is set to 0 after a mode flip, so the next
	/// Update sees a changed size and lays out again in the new mode.
	/// </summary>
	float lastwidth;
	float lastheight;
	static public GameObject delUIobj;
	static public CanvasScaler scaler;
	static public Canvas uiCanvas;
	static public int c_DesignScreenWidth = 640;
	static public int c_DesignScreenHeight = 1136;
	static public SandyUIRoot root;
	//所有的UI都放置的父节点
	public GameObject sceneContainer;
	public RectTransform m_rootRT;
	/// <summary>
	/// Width of each side bar from the last resetWidthScale, and 0 after resetHeightScale. It is
	/// negative when the root is narrower than the design width.
	/// </summary>
	public float screenLeftWidth = 0f;
	/// <summary>
	/// Height of each top and bottom bar from the last resetHeightScale, and 0 after
	/// resetWidthScale. It is negative when the root is shorter than the design height.
	/// </summary>
	public float screenTopHeight = 0f;
	//缓存的ui
	public GameObject cacheUIContainer;

	protected Transform leftBlock;
	protected Transform rightBlock;
	protected Transform topBlock;
	protected Transform bottomBlock;
	protected Transform topBlockImg;
	protected Transform bottomBlockImg;

	UILoading m_UILoading;
	bool m_bShowUILoadingBG=true;

	public static SandyUIRoot Instance()
	{
		return root;
	}

	void Update()
	{
		// Nothing runs until started is set, so m_rootRT is never read before Start has assigned
		// it.
		if(!started)
		{
			return;
		}

		if(bCanvasScalerWidth)
		{
			if(lastwidth!=m_rootRT.rect.width||lastheight!=m_rootRT.rect.height)
			{
				lastwidth = m_rootRT.rect.width;
				lastheight = m_rootRT.rect.height;
				resetWidthScale();
				// Example: in width mode a root 800 wide gives (800-640)/2 = 80 per side and
				// stays. A root 600 wide gives -20, which flips to height matching, and the zeroed
				// last size forces a relayout next frame.
				if(screenLeftWidth<0)
				{
					bCanvasScalerWidth = false;
					lastwidth = 0;
					lastheight = 0;
				}
			}
		}
		else
		{
			if(lastwidth!=m_rootRT.rect.width||lastheight!=m_rootRT.rect.height)
			{
				lastwidth = m_rootRT.rect.width;
				lastheight = m_rootRT.rect.height;
				resetHeightScale();
				// Example: a root 1300 high gives (1300-1136)/2 = 82 per bar. A root 1000 high
				// gives -68, which flips back to width matching.
				if(screenTopHeight<0)
				{
					bCanvasScalerWidth = true;
					lastwidth = 0;
					lastheight = 0;
				}
			}
		}
	}

	public void resetWidthScale()
	{
		// Matching height fully (1) keeps the canvas 1136 high, so extra screen width appears as
		// root width beyond 640 for the side bars to fill.
		scaler.matchWidthOrHeight = 1;
		
		screenTopHeight = 0;
		if(leftBlock!=null&&rightBlock!=null)
		{
			RectTransform lefBlockRT = leftBlock.GetComponent<RectTransform>();
			lefBlockRT.anchorMin = new Vector2(0.5f,0.5f);
			lefBlockRT.anchorMax = new Vector2(0.5f,0.5f);
			lefBlockRT.pivot = new Vector2(1,1);
			// Both side bars are anchored at the root centre. The left one pivots on its top-right
			// corner at (-320, 568) and the right one on its top-left corner at (320, 568), so
			// each hangs outward from one edge of the design rectangle at full design height.
			lefBlockRT.anchoredPosition = new Vector2(-c_DesignScreenWidth/2,c_DesignScreenHeight/2);
			lefBlockRT.sizeDelta = new Vector2((m_rootRT.rect.width-c_DesignScreenWidth)/2,c_DesignScreenHeight);
			RectTransform rightBlockRT = rightBlock.GetComponent<RectTransform>();
			rightBlockRT.anchorMin = new Vector2(0.5f,0.5f);
			rightBlockRT.anchorMax = new Vector2(0.5f,0.5f);
			rightBlockRT.pivot = new Vector2(0,1);
			rightBlockRT.anchoredPosition = new Vector2(c_DesignScreenWidth/2,c_DesignScreenHeight/2);
			rightBlockRT.sizeDelta = new Vector2((m_rootRT.rect.width-c_DesignScreenWidth)/2,c_DesignScreenHeight);

			screenLeftWidth = rightBlockRT.sizeDelta.x;

			Canvas skL = leftBlock.GetComponent<Canvas>();
			if(skL != null){
				// Sort order 999 is set only on bars that carry their own Canvas.
				skL.sortingOrder = 999;
			}

			Canvas skR = rightBlock.GetComponent<Canvas>();
			if(skR != null){
				skR.sortingOrder = 999;
			}
		}
		// In this mode the top and bottom bars collapse to zero height, so only the side bars
		// cover anything.
		if(topBlock!=null&&bottomBlock!=null)
		{
			RectTransform topBlockRT = topBlock.GetComponent<RectTransform>();
			topBlockRT.sizeDelta = new Vector2(c_DesignScreenWidth,0);
			RectTransform bottomBlockRT = bottomBlock.GetComponent<RectTransform>();
			bottomBlockRT.sizeDelta = new Vector2(c_DesignScreenWidth,0);
		}
	}

	public void resetHeightScale()
	{
		// Matching width fully (0) keeps the canvas 640 wide, so extra screen height appears as
		// root height beyond 1136 for the top and bottom bars.
		scaler.matchWidthOrHeight = 0;

		screenLeftWidth = 0;
		if(topBlock!=null&&bottomBlock!=null)
		{
			RectTransform topBlockRT = topBlock.GetComponent<RectTransform>();
			topBlockRT.anchorMin = new Vector2(0.5f,0.5f);
			topBlockRT.anchorMax = new Vector2(0.5f,0.5f);
			topBlockRT.pivot = new Vector2(0.5f,0);
			// The top bar sits on the upper edge of the design rectangle at y = 568 and grows
			// upward (pivot y 0). The bottom bar sits at y = -568 and grows downward (pivot y 1).
			topBlockRT.anchoredPosition = new Vector2(0,+c_DesignScreenHeight/2);
			topBlockRT.sizeDelta = new Vector2(c_DesignScreenWidth,(m_rootRT.rect.height-c_DesignScreenHeight)/2);
			RectTransform bottomBlockRT = bottomBlock.GetComponent<RectTransform>();
			bottomBlockRT.anchorMin = new Vector2(0.5f,0.5f);
			bottomBlockRT.anchorMax = new Vector2(0.5f,0.5f);
			bottomBlockRT.pivot = new Vector2(0.5f,1);
			bottomBlockRT.anchoredPosition = new Vector2(0,-c_DesignScreenHeight/2);
			bottomBlockRT.sizeDelta = new Vector2(c_DesignScreenWidth,(m_rootRT.rect.height-c_DesignScreenHeight)/2);

			screenTopHeight = bottomBlockRT.sizeDelta.y;

			Canvas skT = topBlock.GetComponent<Canvas>();
			if(skT != null){
				skT.sortingOrder = 999;
			}
			
			Canvas skB = bottomBlock.GetComponent<Canvas>();
			if(skB != null){
				skB.sortingOrder = 999;
			}

			if(topBlockImg){
				Canvas skBImg = topBlockImg.GetComponent<Canvas>();
				if(skBImg != null){
					// The img children get 1000, one above their bars' 999, so they draw over the
					// bars.
					skBImg.sortingOrder = 1000;
				}
			}
			
			if(bottomBlockImg){
				Canvas skBImg = bottomBlockImg.GetComponent<Canvas>();
				if(skBImg != null){
					skBImg.sortingOrder = 1000;
				}
			}
		}
		if(leftBlock!=null&&rightBlock!=null)
		{
			RectTransform leftBlockRT = leftBlock.GetComponent<RectTransform>();
			leftBlockRT.sizeDelta = new Vector2(0,c_DesignScreenHeight);
			RectTransform rightBlockRT = rightBlock.GetComponent<RectTransform>();
			rightBlockRT.sizeDelta = new Vector2(0,c_DesignScreenHeight);
		}
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		// The static references are assigned before the started check, so a repeated Start call
		// still registers this instance.
		SandyUIRoot.root = this;
		SandyCore.uiRoot = this;
		if(started)
		{
			return;
		}
		startMono();

		m_rootRT = this.transform.GetComponent<RectTransform>();

		leftBlock = this.transform.Find("leftBlock");
		rightBlock = this.transform.Find("rightBlock");
		if(leftBlock!=null&&rightBlock!=null)
		{
			// The two side bars share one material instance, the top and bottom bars share
			// another, and their img RawImages share a third.
			Material blockNoDepthTest = new Material(ShaderManager.Find("sandy/SandyUINoDepthTestShader"));
			blockNoDepthTest.name = "blockNoDepthTest";
			Image lB = leftBlock.GetComponent<Image>();
			if(lB)
			{
				lB.material = blockNoDepthTest;
			}
			Image rB = rightBlock.GetComponent<Image>();
			if(rB)
			{
				rB.material = blockNoDepthTest;
			}
		}
		
		topBlock = this.transform.Find("topBlock");
		bottomBlock = this.transform.Find("bottomBlock");
		if(topBlock!=null&&bottomBlock!=null)
		{
			Material blockNoDepthTest = new Material(ShaderManager.Find("sandy/SandyUINoDepthTestShader"));
			blockNoDepthTest.name = "blockNoDepthTest";
			Image tB = topBlock.GetComponent<Image>();
			if(tB)
			{
				tB.material = blockNoDepthTest;
			}
			Image bB = bottomBlock.GetComponent<Image>();
			if(bB)
			{
				bB.material = blockNoDepthTest;
			}

			Material blockNoDepthTestImg = new Material(ShaderManager.Find("sandy/SandyUINoDepthTestShader"));
			blockNoDepthTestImg.name = "blockNoDepthTestRawImage";
			topBlockImg = topBlock.Find("img");
			if(topBlockImg)
			{
				RawImage tBimg = topBlockImg.GetComponent<RawImage>();
				if(tBimg)
				{
					tBimg.material = blockNoDepthTestImg;
				}
			}
			bottomBlockImg = bottomBlock.Find("img");
			if(bottomBlockImg)
			{
				RawImage bBimg = bottomBlockImg.GetComponent<RawImage>();
				if(bBimg)
				{
					bBimg.material = blockNoDepthTestImg;
				}
			}
		}

		scaler = GetComponent<CanvasScaler>();
		uiCanvas = GetComponent<Canvas>();
		uiCanvas.pixelPerfect = false;
		uiCanvas.overridePixelPerfect = false;

		
		delUIobj = new GameObject();
		delUIobj.name = "delUIobj";
		SandyUITools.addChild(delUIobj, gameObject);
		// The popup cache receives the delUIobj reference before the popup manager's initCont is
		// called.
		SandyPopupwinCache.delUIobj = delUIobj;
		SandyPopupwinManager.Instance().initCont();

		sceneContainer = new GameObject();
		sceneContainer.name = "sceneContainer";
		sceneContainer.AddComponent<SandyPanel>();
		SandyUITools.addChild(sceneContainer, gameObject);

		GameObject batsp = GameObject.Find("batsp");
		if(batsp != null){
			GameObject.Destroy(batsp);
		}

		GameMain.s_UIRootStart = true;

		//关闭动效
		GameObject poop_anim = Instantiate(Resources.Load("anim/popAnim",typeof(GameObject))) as GameObject;
		SandyCore.popAnim = poop_anim.GetComponent<Animation> ();

		cacheUIContainer = new GameObject();
		cacheUIContainer.name = "cacheUIContainer";
		SandyUITools.addChild(cacheUIContainer, gameObject.transform);

		// Calling Update directly applies the first bar layout in this frame rather than the next.
		// It still does nothing unless started is set.
		Update();
	}
	
	
	public CanvasScaler getCanvsScaler(){
		return scaler;
	}

	
	public void showUILoading()
	{
		if(m_UILoading!=null)
		{
			m_UILoading.show();
		}
		else
		{
			initUILoading();
		}
	}

	void initUILoading()
	{
		if(m_UILoading!=null) return;
        // The loader is not instantiated here; it must already exist as a child of the root under
        // this clone name.
        Transform t = SandyUIRoot.root.transform.Find("uiLoadingLogin(Clone)");

        m_UILoading = t.GetComponent<UILoading>();
		m_UILoading.show();
		// Applies any background flag set through showUILoadingBG before the loader existed.
		// onLoginUIOK is called only on this first initialisation.
		refreshShowUILoadingBG();
		
		Loading.Instance().onLoginUIOK();
	}
	
	public void hideUILoading()
	{
		if(m_UILoading==null)return;
		// Destroying the object and nulling the reference means a later showUILoading looks the
		// child up again through initUILoading.
		Destroy(m_UILoading.gameObject);
		m_UILoading = null;
		GameMain.Instance().delBg_1();
	}
	
	public UILoading getUILoading()
	{
		return m_UILoading;
	}
	
	public void showUILoadingBG(bool bShow)
	{
		// The flag is stored even when no loader exists yet, so initUILoading can apply it later.
		m_bShowUILoadingBG = bShow;
		refreshShowUILoadingBG();
	}

	void refreshShowUILoadingBG()
	{
		if(m_UILoading)
		{
			m_UILoading.showBG(m_bShowUILoadingBG);
		}
	}
	
	public void movePopwinFront()
	{
		SandyPopupwinManager.Instance().movePopwinFront();
	}
}
