/*
 * Wraps a Unity Button so callers can set its label, alpha, sprite-swap sprites, transition and
 * enabled state, and load its image from a source string of the form atlasPath.spriteName. Most
 * public members call myAwake first, so the Button, Image and Label Text are cached on first use.
 * Setting source either takes the atlas from SandyThemeManager or starts a SandyLoader, and both
 * paths end by picking a sprite and dispatching onCompleteEvent. Pointer down, up and exit
 * triggers drive a press scale and a per-frame hold counter, while saveState and recoverState swap
 * the pressed visuals out and back while s_bFreshmanHelp is set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SandyButton : SandyComponent
{
	/// <summary>
	/// When false, pointer down and up leave localScale alone; read through enbaleClickScale.
	/// </summary>
	public bool _enbaleClickScale = true;
	public Button _button;
	public Text _labelComp;
	public Image _btnImg;

	/// <summary>
	/// Full source after the SandyVer.res_v prefix is added; the part after the last dot names the
	/// sprite and the rest names the atlas path.
	/// </summary>
	private string _source;
	private string _spriteName;

	/// <summary>
	/// Sprites of the atlas most recently resolved by loadAssetImg or onLoaderComplete.
	/// </summary>
	Sprite[] sprites;

	/// <summary>
	/// Created on the first load that misses the theme cache, with its complete and error listeners
	/// attached at that moment, then reused for later loads.
	/// </summary>
	public SandyLoader atlasloader;

	/// <summary>
	/// When non-empty, overrides whatever scene setDataScene chose for the load request.
	/// </summary>
	public string loadBindScene;

	/// <summary>
	/// Last value given to alpha; the getter returns it even when there is no Image.
	/// </summary>
	float _alpha = 1f;
	/// <summary>
	/// Holds label text when there is no Label child Text; myAwake copies it into the Text when
	/// both exist.
	/// </summary>
	string _label = string.Empty;
	/// <summary>
	/// Runs the base class material checks on the button Image; called after each sprite or
	/// material change in this class.
	/// </summary>
	public void checkMaterialKeyword()
	{
		_checkImageSpriteEmptyUseMaterial(_btnImg);
		_checkMaterialKeyword(_btnImg);
	}

	/// <summary>
	/// Returns at once when _myAwake is already set, so the many public members that call it only
	/// pay for setup once.
	/// </summary>
	protected override void myAwake()
	{
		if (_myAwake) return;
		base.myAwake();
		try
		{
			// Looks for a direct child named Label to serve as the text component.
			var lbCP = transform.Find("Label");
			if (lbCP != null)
			{
				_labelComp = lbCP.GetComponent<Text>();
			}
		}
		catch (System.Exception)
		{
			return;
		}
		_button = GetComponent<Button>();
		// A label stored before awake is pushed into the Text here.
		if (!string.IsNullOrEmpty(_label) && _labelComp != null)
		{
			_labelComp.text = _label;
		}
		_btnImg = GetComponent<Image>();
		if (_btnImg != null)
		{
			// saveMaterial keeps the Image's starting material so toGray(false), _saveState and
			// _recoverState can put it back.
			saveMaterial = _btnImg.material;
			checkMaterialKeyword();
		}

		if (_button != null)
		{
			// Brings raycast target and gray material in line with the interactable flag already
			// set on the Button.
			setEnabled(_button.interactable);
		}
		// While s_bFreshmanHelp is set, the pressed look is replaced with the normal look straight
		// away through saveState.
		if (SandyCore.s_bFreshmanHelp)
		{
			saveState();
		}
	}

	public bool enbaleClickScale
	{
		get
		{
			return _enbaleClickScale;
		}
		set
		{
			_enbaleClickScale = value;
		}
	}

	/// <summary>
	/// Reads and writes the alpha of the Button's target image directly, separate from the _alpha
	/// kept by alpha; the getter returns 1 when there is no image.
	/// </summary>
	public float buttonNormalAlpha
	{
		get
		{
			if (_button.image != null)
			{
				return _button.image.color.a;
			}
			return 1;
		}
		set
		{
			myAwake();
			if (_button.image != null)
			{
				var c = _button.image.color;
				c.a = value;
				_button.image.color = c;
			}
		}
	}

	/// <summary>
	/// Only takes effect under the SpriteSwap transition: other transitions return null and ignore
	/// assignment. The setter copies the SpriteState struct, edits the copy and assigns it back,
	/// since SpriteState is a value type.
	/// </summary>
	public Sprite hoverSprite
	{
		get
		{
			if (_button.transition == Selectable.Transition.SpriteSwap)
			{
				return _button.spriteState.highlightedSprite;
			}
			return null;
		}
		set
		{
			myAwake();
			if (_button.transition == Selectable.Transition.SpriteSwap)
			{
				var state = _button.spriteState;
				state.highlightedSprite = value;
				_button.spriteState = state;
			}
		}
	}

	/// <summary>
	/// Splits at the last dot: "ui/common.btn_hover" gives atlas path "ui/common" and sprite
	/// "btn_hover"; with no dot the sprite name stays empty. Unlike source, no res_v prefix is
	/// added, and nothing happens if SandyThemeManager does not already hold the atlas.
	/// </summary>
	public void set_hoverSprite_source(string _ss)
	{
		string atlasPath = _ss;
		string spriteName = string.Empty;
		if (atlasPath.LastIndexOf(".") != -1)
		{
			atlasPath = atlasPath.Substring(0, atlasPath.LastIndexOf("."));
			spriteName = _ss.Substring(_ss.LastIndexOf(".") + 1);
		}
		var atlasTp = SandyThemeManager.getAtlas(atlasPath);
		if (atlasTp == null)
		{
			return;
		}
		hoverSprite = atlasTp.getSprite(spriteName);
	}

	/// <summary>
	/// Same SpriteSwap-only rule as hoverSprite, for the pressed state.
	/// </summary>
	public Sprite pressedSprite
	{
		get
		{
			if (_button.transition == Selectable.Transition.SpriteSwap)
			{
				return _button.spriteState.pressedSprite;
			}
			return null;
		}
		set
		{
			myAwake();
			if (_button.transition == Selectable.Transition.SpriteSwap)
			{
				var state = _button.spriteState;
				state.pressedSprite = value;
				_button.spriteState = state;
			}
		}
	}

	/// <summary>
	/// Same atlas.sprite parsing as set_hoverSprite_source, assigning the pressed sprite.
	/// </summary>
	public void set_pressedSprite_source(string _ss)
	{
		string atlasPath = _ss;
		string spriteName = string.Empty;
		if (atlasPath.LastIndexOf(".") != -1)
		{
			atlasPath = atlasPath.Substring(0, atlasPath.LastIndexOf("."));
			spriteName = _ss.Substring(_ss.LastIndexOf(".") + 1);
		}
		var atlasTp = SandyThemeManager.getAtlas(atlasPath);
		if (atlasTp == null)
		{
			return;
		}
		pressedSprite = atlasTp.getSprite(spriteName);
	}

	/// <summary>
	/// Same SpriteSwap-only rule as hoverSprite, for the disabled state.
	/// </summary>
	public Sprite disabledSprite
	{
		get
		{
			if (_button.transition == Selectable.Transition.SpriteSwap)
			{
				return _button.spriteState.disabledSprite;
			}
			return null;
		}
		set
		{
			myAwake();
			if (_button.transition == Selectable.Transition.SpriteSwap)
			{
				var state = _button.spriteState;
				state.disabledSprite = value;
				_button.spriteState = state;
			}
		}
	}

	/// <summary>
	/// Same atlas.sprite parsing as set_hoverSprite_source, assigning the disabled sprite.
	/// </summary>
	public void set_disabledSprite_source(string _ss)
	{
		string atlasPath = _ss;
		string spriteName = string.Empty;
		if (atlasPath.LastIndexOf(".") != -1)
		{
			atlasPath = atlasPath.Substring(0, atlasPath.LastIndexOf("."));
			spriteName = _ss.Substring(_ss.LastIndexOf(".") + 1);
		}
		var atlasTp = SandyThemeManager.getAtlas(atlasPath);
		if (atlasTp == null)
		{
			return;
		}
		disabledSprite = atlasTp.getSprite(spriteName);
	}

	/// <summary>
	/// Maps 0, 1, 2 and 3 to None, ColorTint, SpriteSwap and Animation; any other number leaves the
	/// transition unchanged.
	/// </summary>
	public void setTransition(int n)
	{
		myAwake();
		if (n == 0)
		{
			_button.transition = Selectable.Transition.None;
		}
		else if (n == 1)
		{
			_button.transition = Selectable.Transition.ColorTint;
		}
		else if (n == 2)
		{
			_button.transition = Selectable.Transition.SpriteSwap;
		}
		else if (n == 3)
		{
			_button.transition = Selectable.Transition.Animation;
		}
	}

	/// <summary>
	/// The Button's target image sprite, which sprite swap shows in the normal state.
	/// </summary>
	public Sprite normalSprite
	{
		get
		{
			if (_button.image != null)
			{
				return _button.image.sprite;
			}
			return null;
		}
		set
		{
			myAwake();
			if (_button.image != null)
			{
				_button.image.sprite = value;
			}
		}
	}

	/// <summary>
	/// The setter adds SandyVer.res_v unless the value already starts with it, so "a/b.c" and the
	/// prefixed form name the same source. A null or empty value is stored, but loadAssetImg then
	/// does nothing.
	/// </summary>
	public string source
	{
		get { return _source; }
		set
		{
			myAwake();
			if (!string.IsNullOrEmpty(value) && !value.StartsWith(SandyVer.res_v))
			{
				value = SandyVer.res_v + value;
			}
			// Setting the current value again skips loading but still dispatches onCompleteEvent,
			// so listeners waiting for completion still hear it.
			if (source == value)
			{
				SandyEvent e = new SandyEvent(SandyEventEnum.onCompleteEvent);
				e.target = this;
				dispatchEvent(e);
				return;
			}
			_source = value;
			loadAssetImg();
		}
	}

	/// <summary>
	/// Resolves _source against atlases that SandyThemeManager already holds; on a miss it hands
	/// off to loadImgAtlas, and onLoaderComplete repeats the same sprite steps once loading ends.
	/// </summary>
	private void loadAssetImg()
	{
		if (string.IsNullOrEmpty(source))
		{
			return;
		}
		string atlasPath = _source;
		if (atlasPath.LastIndexOf(".") != -1)
		{
			// _spriteName is only assigned when a dot is present, so a source without one keeps
			// the sprite name from an earlier source.
			_spriteName = atlasPath.Substring(atlasPath.LastIndexOf(".") + 1);
			atlasPath = atlasPath.Substring(0, atlasPath.LastIndexOf("."));
		}
		var atlasTp = SandyThemeManager.getAtlas(atlasPath);
		if (atlasTp == null)
		{
			loadImgAtlas();
			return;
		}
		sprites = atlasTp.sprites;
		if (sprites != null && sprites.Length > 0)
		{
			// With no sprite name, the first non-null sprite in the atlas is used.
			if (string.IsNullOrEmpty(_spriteName))
			{
				for (int i = 0; i < sprites.Length; i++)
				{
					if (sprites[i] != null)
					{
						_button.image.sprite = sprites[i];
						checkMaterialKeyword();
						break;
					}
				}
			}
			else
			{
				_button.image.sprite = atlasTp.getSprite(_spriteName);
				checkMaterialKeyword();
			}
		}
		// Resets alpha to fully opaque and calls the base show(false) before announcing
		// completion.
		alpha = 1f;
		show(false);
		SandyEvent e = new SandyEvent(SandyEventEnum.onCompleteEvent);
		e.target = this;
		dispatchEvent(e);
	}

	/// <summary>
	/// An empty or scene50 scene is replaced with bindPop when that is non-empty, and a non-empty
	/// loadBindScene wins over both.
	/// </summary>
	void setDataScene()
	{
		if (string.IsNullOrEmpty(resData.scene) || resData.scene == SandySceneEnum.scene50)
		{
			string bbp = bindPop;
			if (!string.IsNullOrEmpty(bbp))
			{
				resData.scene = bbp;
			}
		}
		if (!string.IsNullOrEmpty(loadBindScene))
		{
			resData.scene = loadBindScene;
		}
	}

	/// <summary>
	/// Splits at the first dot, unlike the other parsers here: a source "ui/common.btn" gives url
	/// "ui/common" and atlas "common", the last path segment of the url.
	/// </summary>
	private void loadImgAtlas()
	{
		string[] arry = source.Split('.');

		resData = SandyUITools.createResData();
		resData.type = U3dObjectEnum.Gameobject_t;
		resData.url = arry[0];
		arry = arry[0].Split('/');
		resData.atlas = arry[arry.Length - 1];
		resData.userResourcesLoad = true;

		setDataScene();
		if (atlasloader == null)
		{
			// Listeners are attached only when the loader is created, so reusing it never
			// registers them twice.
			atlasloader = new SandyLoader();
			atlasloader.addEventListener(SandyEventEnum.onCompleteEvent, onLoaderComplete);
			atlasloader.addEventListener(SandyEventEnum.onErrorEvent, onLoadAtlasError);
		}
		atlasloader.fromImage = true;
		atlasloader.load(resData);
	}

	private void onLoadAtlasError(SandyEvent e)
	{
		SandyDebug.LogWarning(new object[] {"load atlas error", source});
	}

	/// <summary>
	/// Runs when SandyLoader finishes: it parses _source again, reads the atlas from
	/// SandyThemeManager and repeats loadAssetImg's sprite pick, alpha reset and completion
	/// dispatch. It returns early if the Button or its image is gone.
	/// </summary>
	private void onLoaderComplete(SandyEvent e)
	{
		if (_button == null)
		{
			return;
		}
		if (_button.image == null)
		{
			return;
		}
		sprites = null;

		string atlasPath = _source;

		var lastIndex = atlasPath.LastIndexOf(".");
		if (lastIndex != -1)
		{
			_spriteName = atlasPath.Substring(lastIndex + 1);
			atlasPath = atlasPath.Substring(0, lastIndex);
		}

		var atlasTp = SandyThemeManager.getAtlas(atlasPath);
		sprites = atlasTp.sprites;
		if (sprites != null && sprites.Length > 0)
		{
			if (string.IsNullOrEmpty(_spriteName))
			{
				for (int i = 0; i < sprites.Length; i++)
				{
					if (sprites[i] != null)
					{
						_button.image.sprite = sprites[i];
						checkMaterialKeyword();
						break;
					}
				}
			}
			else
			{
				_button.image.sprite = atlasTp.getSprite(_spriteName);
				checkMaterialKeyword();
			}
		}

		alpha = 1f;
		show(false);
		SandyEvent e2 = new SandyEvent(SandyEventEnum.onCompleteEvent);
		e2.target = this;
		dispatchEvent(e2);
	}

	/// <summary>
	/// The setter stores the value and writes it into the Image color only when the alpha differs,
	/// which avoids an assignment that changes nothing.
	/// </summary>
	public float alpha
	{
		get
		{
			return _alpha;
		}
		set
		{
			myAwake();
			_alpha = value;
			if (_btnImg != null)
			{
				var newCol = _btnImg.color;
				if (newCol.a != value)
				{
					newCol.a = value;
					_btnImg.color = newCol;
				}
			}
		}
	}

	/// <summary>
	/// Reads the Text when there is one, else _label; with no Label child, set text is only kept in
	/// _label.
	/// </summary>
	public string label
	{
		get
		{
			if (_labelComp != null)
			{
				return _labelComp.text;
			}
			return _label;
		}
		set
		{
			myAwake();
			if (_labelComp != null)
			{
				_labelComp.text = value;
			}
			else
			{
				_label = value;
			}
		}
	}

	/// <summary>
	/// A value of -1 means not counting; pointer down sets 0 and each frame adds 1.
	/// </summary>
	int _continueMouseDownBool_n = -1;
	void _Update(params object[] args)
	{
		if (_continueMouseDownBool_n >= 0)
		{
			++_continueMouseDownBool_n;
			// Down sets 0, so the tenth frame brings the count to 10 and fires the event, and it
			// fires again on every later frame until up or exit sets -1.
			if (_continueMouseDownBool_n >= 10)
			{
				SandyEvent e = new SandyEvent(SandyEventEnum.continueMouseDownEvent);
				e.target = this;
				dispatchEvent(e);
			}
		}
	}

	/// <summary>
	/// Listener id from TimeManager; 0 means none is registered, which _startFrame checks so it
	/// never adds a second listener.
	/// </summary>
	int frame_n = 0;
	void _startFrame()
	{
		if (frame_n > 0)
			return;
		frame_n = TimeManager.Instance().addFrameListener(_Update, "SandyButton/" + gameObject.name);
	}
	void _stopFrame()
	{
		stopFrame();
	}
	/// <summary>
	/// Removes the listener by id and clears it; pointer up, pointer exit and Dispose all reach it,
	/// so it can run with frame_n already 0.
	/// </summary>
	public void stopFrame()
	{
		TimeManager.Instance().removeFrameListener(frame_n);
		frame_n = 0;
	}
	bool child_dispose = false;
	/// <summary>
	/// child_dispose makes this run once; base cleanup runs before the frame listener is removed.
	/// </summary>
	public override void Dispose()
	{
		if (child_dispose) return;
		child_dispose = true;
		base.Dispose();
		_stopFrame();
	}
	/// <summary>
	/// When true, holding the pointer down raises continueMouseDownEvent on each frame from the
	/// tenth on.
	/// </summary>
	public bool continueMouseDownBool = false;
	bool _bCreateButtonDownUpOut = false;
	/// <summary>
	/// Adds PointerDown, PointerUp and PointerExit entries once; the flag keeps repeated create
	/// calls from stacking callbacks.
	/// </summary>
	protected void _createEventDownUpOut()
	{
		if (_bCreateButtonDownUpOut) return;
		addEventTrigger();
		{
			UnityEngine.EventSystems.EventTrigger.Entry entry = new UnityEngine.EventSystems.EventTrigger.Entry();

			UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> di;
			di = new UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>(_onButtonDown);
			_addCallback(entry, UnityEngine.EventSystems.EventTriggerType.PointerDown, di);
		}
		{
			UnityEngine.EventSystems.EventTrigger.Entry entry = new UnityEngine.EventSystems.EventTrigger.Entry();

			UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> di;
			di = new UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>(_onButtonUp);
			_addCallback(entry, UnityEngine.EventSystems.EventTriggerType.PointerUp, di);
		}
		{
			UnityEngine.EventSystems.EventTrigger.Entry entry = new UnityEngine.EventSystems.EventTrigger.Entry();

			UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> di;
			di = new UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>(_onButtonOut);
			_addCallback(entry, UnityEngine.EventSystems.EventTriggerType.PointerExit, di);
		}
		_bCreateButtonDownUpOut = true;
	}
	/// <summary>
	/// Ignored while not interactable. Starts the hold counter when continueMouseDownBool is set,
	/// then shrinks the button to 0.9 unless click scale is off or s_bFreshmanHelp is set.
	/// </summary>
	protected void _onButtonDown(UnityEngine.EventSystems.BaseEventData arg0)
	{
		if (!isEnable()) return;
		if (continueMouseDownBool)
		{
			_continueMouseDownBool_n = 0;
			_startFrame();
		}
		if (!enbaleClickScale)
		{
			return;
		}
		if (SandyCore.s_bFreshmanHelp)
		{
			return;
		}
		gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1);
	}
	protected void _onButtonUp(UnityEngine.EventSystems.BaseEventData arg0)
	{
		// Counter and listener are reset before the enabled check, so a button disabled mid-press
		// still stops repeating.
		_continueMouseDownBool_n = -1;
		_stopFrame();
		if (!isEnable()) return;
		if (!enbaleClickScale)
		{
			return;
		}
		gameObject.transform.localScale = Vector3.one;
	}
	/// <summary>
	/// Leaving the button is treated like release: the same reset and scale restore as pointer up.
	/// </summary>
	protected void _onButtonOut(UnityEngine.EventSystems.BaseEventData arg0)
	{
		_continueMouseDownBool_n = -1;
		_stopFrame();
		if (!isEnable()) return;
		if (!enbaleClickScale)
		{
			return;
		}
		gameObject.transform.localScale = Vector3.one;
	}
	/// <summary>
	/// Each of these three overrides makes sure the down, up and exit triggers exist once any mouse
	/// handler is created.
	/// </summary>
	protected override void createClickEvent()
	{
		base.createClickEvent();
		_createEventDownUpOut();
	}
	protected override void createMouseDownHandle()
	{
		base.createMouseDownHandle();
		_createEventDownUpOut();
	}
	protected override void createMouseUpHandle()
	{
		base.createMouseUpHandle();
		_createEventDownUpOut();
	}
	/// <summary>
	/// Normal sprite kept while selected under SpriteSwap and restored and cleared on deselect; it
	/// is only taken when empty, so selecting twice does not store the pressed sprite.
	/// </summary>
	protected Sprite _normalSpriteCopy;
	/// <summary>
	/// Keeps the pressed look in place: ColorTint paints the pressed color straight onto the image
	/// and SpriteSwap swaps in the pressed sprite; Animation and None change nothing here.
	/// </summary>
	public override void setSelected(bool b)
	{
		if (isDispose)
		{
			return;
		}
		myAwake();
		if (_button == null)
		{
			return;
		}
		if (b)
		{
			if (_button.transition == Selectable.Transition.ColorTint)
			{
				_button.image.color = _button.colors.pressedColor;
			}
			else if (_button.transition == Selectable.Transition.SpriteSwap)
			{
				if (_normalSpriteCopy == null)
				{
					_normalSpriteCopy = _button.image.sprite;
				}
				_button.image.sprite = _button.spriteState.pressedSprite;
			}
			else if (_button.transition == Selectable.Transition.Animation)
			{
			}
		}
		else
		{
			if (_button.transition == Selectable.Transition.ColorTint)
			{
				_button.image.color = _button.colors.normalColor;
			}
			else if (_button.transition == Selectable.Transition.SpriteSwap)
			{
				if (_normalSpriteCopy != null)
				{
					_button.image.sprite = _normalSpriteCopy;
					_normalSpriteCopy = null;
				}
			}
			else if (_button.transition == Selectable.Transition.Animation)
			{
			}
		}
		base.setSelected(b);
	}
	/// <summary>
	/// Making the button not interactable also stops raycasts on the Image and grays it; enabling
	/// reverses both.
	/// </summary>
	public override void setEnabled(bool b)
	{
		if (isDispose)
		{
			return;
		}
		myAwake();
		if (_button == null)
		{
			return;
		}
		_button.interactable = b;
		if (_btnImg != null)
		{
			_btnImg.raycastTarget = b;
		}
		toGray(!b);
	}

	/// <summary>
	/// Chooses the ETC1 gray material when the sprite has an alpha split texture and the plain gray
	/// one otherwise; ungraying restores the material saved in myAwake.
	/// </summary>
	public void toGray(bool b)
	{
		if (isDispose)
		{
			return;
		}
		myAwake();
		if (_btnImg == null)
		{
			return;
		}
		if (b)
		{
			if (_btnImg.sprite != null && _btnImg.sprite.associatedAlphaSplitTexture != null)
			{
				_btnImg.material = UIMaterialManager.instance.getMaterialUIGrayETC1();
			}
			else
			{
				_btnImg.material = UIMaterialManager.instance.getMaterialUIGray();
			}
		}
		else
		{
			_btnImg.material = saveMaterial;
			checkMaterialKeyword();
		}
	}

	/// <summary>
	/// A GameObject with no Button component counts as enabled.
	/// </summary>
	public override bool isEnable()
	{
		myAwake();
		if (_button == null)
		{
			return true;
		}
		return _button.interactable;
	}
	/// <summary>
	/// For click, mouse up, mouse down and the three drag events, raycasts on the Image are turned
	/// back on before the base class handles the event.
	/// </summary>
	protected override void _callMouseEvt(string evtName)
	{
		if (evtName == SandyEventEnum.onClickEvent)
		{
			myAwake();
			if (_btnImg != null)
			{
				_btnImg.raycastTarget = true;
			}
		}
		if (evtName == SandyEventEnum.onMouseUpEvent)
		{
			myAwake();
			if (_btnImg != null)
			{
				_btnImg.raycastTarget = true;
			}
		}
		if (evtName == SandyEventEnum.onMouseDownEvent)
		{
			myAwake();
			if (_btnImg != null)
			{
				_btnImg.raycastTarget = true;
			}
		}
		if (evtName == SandyEventEnum.onDragStart)
		{
			myAwake();
			if (_btnImg != null)
			{
				_btnImg.raycastTarget = true;
			}
		}
		if (evtName == SandyEventEnum.onDragDropMove)
		{
			myAwake();
			if (_btnImg != null)
			{
				_btnImg.raycastTarget = true;
			}
		}
		if (evtName == SandyEventEnum.onDragDropRelease)
		{
			myAwake();
			if (_btnImg != null)
			{
				_btnImg.raycastTarget = true;
			}
		}
		base._callMouseEvt(evtName);
	}
	public void saveState()
	{
		myAwake();
		_saveState();
	}
	/// <summary>
	/// True between a save and the next recover, so a second save cannot overwrite the stored
	/// originals and a recover without a save does nothing.
	/// </summary>
	bool bSaved = false;
	/// <summary>
	/// Makes pressing look like the normal state: ColorTint gets a block whose pressed color equals
	/// the normal color, and SpriteSwap gets the current image sprite as its pressed sprite. The
	/// originals go into savePressedColor or savePressedSprite for _recoverState.
	/// </summary>
	public void _saveState()
	{
		if (bSaved)
		{
			return;
		}
		if (_button == null)
		{
			return;
		}
		bSaved = true;
		if (_button == null)
		{
			return;
		}
		if (_button.transition == Selectable.Transition.ColorTint)
		{
			savePressedColor = new ColorBlock();
			savePressedColor.normalColor = _button.colors.normalColor;
			savePressedColor.pressedColor = _button.colors.pressedColor;
			savePressedColor.highlightedColor = _button.colors.highlightedColor;
			savePressedColor.disabledColor = _button.colors.disabledColor;
			savePressedColor.colorMultiplier = _button.colors.colorMultiplier;
			savePressedColor.fadeDuration = _button.colors.fadeDuration;
			{
				ColorBlock newCol = new ColorBlock();
				newCol.normalColor = _button.colors.normalColor;
				newCol.pressedColor = _button.colors.normalColor;
				newCol.highlightedColor = _button.colors.highlightedColor;
				newCol.disabledColor = _button.colors.disabledColor;
				newCol.colorMultiplier = _button.colors.colorMultiplier;
				newCol.fadeDuration = _button.colors.fadeDuration;
				_button.colors = newCol;
			}
		}
		else if (_button.transition == Selectable.Transition.SpriteSwap)
		{
			savePressedSprite = new SpriteState();
			savePressedSprite.pressedSprite = _button.spriteState.pressedSprite;
			savePressedSprite.highlightedSprite = _button.spriteState.highlightedSprite;
			savePressedSprite.disabledSprite = _button.spriteState.disabledSprite;
			{
				SpriteState newSpriteState = new SpriteState();
				newSpriteState.pressedSprite = _button.image.sprite;
				newSpriteState.highlightedSprite = _button.spriteState.highlightedSprite;
				newSpriteState.disabledSprite = _button.spriteState.disabledSprite;
				_button.spriteState = newSpriteState;
			}
			_button.image.material = saveMaterial;
			_btnImg.material = saveMaterial;
			checkMaterialKeyword();
		}
	}
	public void recoverState()
	{
		myAwake();
		_recoverState();
	}
	/// <summary>
	/// Restores the saved ColorBlock or SpriteState according to the transition at recovery time,
	/// together with the starting material for SpriteSwap; bSaved is cleared first, even when there
	/// is no Button.
	/// </summary>
	public void _recoverState()
	{
		if (!bSaved)
		{
			return;
		}
		bSaved = false;
		if (_button == null)
		{
			return;
		}
		if (_button.transition == Selectable.Transition.ColorTint)
		{
			_button.colors = savePressedColor;
		}
		else if (_button.transition == Selectable.Transition.SpriteSwap)
		{
			_button.spriteState = savePressedSprite;
			_button.image.material = saveMaterial;
			_btnImg.material = saveMaterial;
			checkMaterialKeyword();
		}
	}
	/// <summary>
	/// Originals captured by _saveState for _recoverState to put back.
	/// </summary>
	private ColorBlock savePressedColor;
	private SpriteState savePressedSprite;
	/// <summary>
	/// Image material at awake, used to undo gray and to reset the material on save and recover.
	/// </summary>
	private Material saveMaterial;
}
