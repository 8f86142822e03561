/*
 * A Unity UI test component whose handlers act on the inspector-assigned testTarget, using
 * testSelectID and testComponentName as inputs. The handlers select container indices, start
 * tweens, add a random barrage message, switch role material effects, or copy a world rect onto a
 * named UI node. Start registers the first instance as the shared s_root, and myAwake hooks only
 * onShaderClickHandle to a pointer-click trigger. While the component is enabled, href clicks on a
 * SandyTextLink on the same object are logged.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class SandyTest_ugui : SandyComponent {
	/// <summary>
	/// The first instance to run Start keeps this slot, and later instances leave it unchanged.
	/// </summary>
	public static SandyTest_ugui s_root = null;
	public GameObject testTarget;
	/// <summary>
	/// This value is passed to containers as a selection index and is compared with effect ids in
	/// onShaderClickHandle.
	/// </summary>
	public int testSelectID = -1;
	/// <summary>
	/// The name is resolved with System.Type.GetType each time a handler runs, so it must be a type
	/// name that call can find.
	/// </summary>
	public string testComponentName = string.Empty;

	private SandyTextLink _text;

	private SandyLoader loader;

	public virtual void Start () {
		if (s_root == null) {
			s_root = this;
		}
		myAwake ();
	}

	protected override void myAwake() {
		// Once _myAwake is set, repeated calls from Start return here without adding a second
		// trigger.
		if (_myAwake)
			return;
		
		base.myAwake ();
		
		addEventTrigger ();
		
		// The entry is filled by _addCallback with the PointerClick type and the shader handler,
		// after addEventTrigger has run.
		EventTrigger.Entry entry0 = new EventTrigger.Entry ();
		UnityAction<BaseEventData> ua = new UnityAction<BaseEventData>(onShaderClickHandle);
		_addCallback (entry0, EventTriggerType.PointerClick, ua);


	}

	void OnEnable(){
		// The component is looked up again on every enable, and OnDisable removes the same method,
		// so enable and disable cycles never stack listeners.
		_text = GetComponent<SandyTextLink> ();
		if (_text){
			_text.onHrefClick.AddListener(OnHrefClick);
		}
	}
	
	void OnDisable(){
		if (_text){
			_text.onHrefClick.RemoveListener(OnHrefClick);
		}
	}

	void OnHrefClick(string hrefName)
	{
		Debug.Log ("点击了 " + hrefName);
	}
	
	protected void onTestClickHandle(BaseEventData arg0) {
		if (testTarget == null)
			return;

		// The component type is looked up by name at call time and cast to
		// SandyContainerComponent.
		SandyContainerComponent con = testTarget.GetComponent( System.Type.GetType(testComponentName) ) as SandyContainerComponent;
		con.selectedIndex = testSelectID;
	}

	protected void onTestTab(BaseEventData arg0) {
		if (testTarget == null)
			return;
		
		SandyContainerComponent con = testTarget.GetComponent( System.Type.GetType(testComponentName) ) as SandyContainerComponent;
		// Selection here goes through a CompGroup built from the container's children instead of
		// the container's own selectedIndex.
		CompGroup com = con.getAllChildToCompGroup ();
		com.setSelectedIndex (testSelectID);
	}

	protected void onTweenAlphaTest(BaseEventData arg0) {
		if (testTarget == null)
			return;
		// Every Begin call in this class passes 0.5f as its first numeric argument.
		TweenAlpha alpha = TweenAlpha.Begin (testTarget, 0.5f, 0.1f);
		alpha.PlayForward ();
	}
	
	protected void onTweenHeightTest(BaseEventData arg0) {
		if (testTarget == null)
			return;
		TweenHeight th = TweenHeight.Begin (testTarget, 0.5f, 200);
		th.PlayForward ();
	}

	protected void onTweenPositionTest(BaseEventData arg0) {
		if (testTarget == null)
			return;
		
		Vector3 nextv = testTarget.transform.localPosition;
		// This shifts the target 100 units right of its current local position, so x 20 becomes
		// 120.
		nextv.x += 100;
		TweenPosition th = TweenPosition.Begin (testTarget, 0.5f, nextv);
		th.PlayForward ();
	}

	protected void onTweenRotationTest(BaseEventData arg0) {
		if (testTarget == null)
			return;

		Quaternion q = testTarget.transform.rotation;
		float angle = 0;
		Vector3 axi;
		// Only the angle of the current world rotation is kept and the axis is discarded, so 30°
		// about any axis becomes 120° about Z.
		q.ToAngleAxis (out angle, out axi);
		Quaternion q1 = Quaternion.AngleAxis (angle + 90, Vector3.forward );

		TweenRotation th = TweenRotation.Begin (testTarget, 0.5f, q1, false);
		th.PlayForward ();
	}

	protected void onTweenScaleTest(BaseEventData arg0) {
		if (testTarget == null)
			return;

		Vector3 nextv = testTarget.transform.localScale;
		// The scale toggles on an exact compare: x of exactly 1 shrinks to (0.2, 0.2, 1), and any
		// other x, such as 0.9999, goes back to (1, 1, 1).
		if (nextv.x == 1.0f)
			nextv = new Vector3(0.2f, 0.2f, 1);
		else
			nextv = new Vector3(1, 1, 1);
		
		TweenScale th = TweenScale.Begin (testTarget, 0.5f, nextv);
		th.PlayForward ();
	}

	protected void onTweenTransformTest(BaseEventData arg0) {
		if (testTarget == null)
			return;

		// Position, rotation and scale are written to this component's own transform, which is
		// then passed to TweenTransform.Begin with testTarget.
		Transform tf = this.transform;
		tf.localPosition = new Vector3(tf.localPosition.x + 50, tf.localPosition.y, tf.localPosition.z);
		
		Quaternion q = base.transform.rotation;
		float angle = 0;
		Vector3 axi;
		q.ToAngleAxis (out angle, out axi);
		Quaternion q1 = Quaternion.AngleAxis (angle + 90, Vector3.forward );
		tf.localRotation = q1;
		
		Vector3 nextv = tf.localScale;
		// As in onTweenScaleTest, an x of exactly 1 goes to (0.5, 1, 1) and anything else resets
		// to one.
		if (nextv.x == 1.0f)
			nextv = new Vector3(0.5f, 1, 1);
		else
			nextv = new Vector3(1, 1, 1);

		tf.localScale = nextv;
		
		TweenTransform th = TweenTransform.Begin (testTarget, 0.5f, tf);
		th.PlayForward ();
	}

	protected void onTweenWidthTest(BaseEventData arg0) {
		if (testTarget == null)
			return;
		TweenWidth th = TweenWidth.Begin (testTarget, 0.5f, 200);
		th.PlayForward ();
	}
	
	protected void onFloatTipClickHandle(BaseEventData arg0) {
		if (testTarget == null)
			return;

		SandyFloatTip tip = testTarget.GetComponent<SandyFloatTip>();
		SandyTooltipData td = new SandyTooltipData ();
		td.fromPos = tip.transform.localPosition;
		td.info = "hahahaha";

	}

	protected void onBarrageClickHandle(BaseEventData arg0) {
		if (testTarget == null)
			return;

		SandyBarrageTextArea bara = testTarget.GetComponent<SandyBarrageTextArea> ();
		
		// While loader is null, resources, core and themes are initialised before the barrage text
		// area is used.
		if (loader == null) {
			ResManager.init ();
			SandyCore.instance.initAll ();
			SandyThemeManager.init ();
		}
		
		List<string> msgs = new List<string> ();
		msgs.Add("sdfasdfsdf{1}ferfrfr{2}发发发");
		msgs.Add("共和国和共和国ferfrfr发发发");
		msgs.Add("sdfasdfsdf会计课件课件扣发发发");
		msgs.Add("sdfasdfsdfferfrfr发发发");
		msgs.Add("没开门开门开门ferfrfr发发发");
		msgs.Add("sdfasdfsdfferfrfr发发发");
		msgs.Add("哦破婆婆ferfrfr发发发");
		msgs.Add("鱼鱼鱼ferfrfr发发发");
		msgs.Add("空空空vgfgferfrfr发发发");
		msgs.Add("急急急ferfrfr发发发");

		// Random.Range with int bounds excludes the maximum, so idx is 0 to 9 for the ten
		// messages.
		int idx = UnityEngine.Random.Range (0, msgs.Count);
		string msg = msgs[idx];
		bara.addMsg (msg);

	}

	protected void onShaderClickHandle(BaseEventData arg0) {
		if (testTarget == null)
			return;
		
		SandyRoleMaterial sm = testTarget.GetComponent<SandyRoleMaterial> ();

		// The default and BlinnPhong ids change effectID and call resetEffect(true). The dissolve
		// id and 3 only start an effect and leave effectID unchanged.
		if (testSelectID == SandyRoleEffectEnum.Effect_Default) {
			sm.effectID = SandyRoleEffectEnum.Effect_Default;
			sm.resetEffect(true);
		} 
		else if (testSelectID == SandyRoleEffectEnum.Effect_BlinnPhong) {
			sm.effectID = SandyRoleEffectEnum.Effect_BlinnPhong;
			sm.resetEffect(true);
		}
		else if (testSelectID == SandyRoleEffectEnum.Effect_Dissolved) { // 溶解
			sm.playDissolved();
		}
		else if (testSelectID == 3) {
			sm.playBright();
		}
	
	}


	protected void onTestRect(BaseEventData arg0) {
		if (testTarget == null)
			return;

		SandyComponent com = testTarget.GetComponent<SandyComponent>();
		// The rect in the parent is computed, but only the world rect is used below.
		com.getRectInParent();
		Rect rec = com.getRectInWorld();
		
		// The node UI Root/screenBlock/function1 is found by name. Centred anchors with a top-left
		// pivot put its top-left corner at rec.position relative to the parent's centre.
		GameObject uiRoot = GameObject.Find("UI Root");
		Transform scr = uiRoot.transform.Find("screenBlock");
		Transform fun = scr.Find("function1");
		
		RectTransform rectTransform = fun.GetComponent<RectTransform>();
		rectTransform.anchoredPosition = new Vector2(rec.position.x, rec.position.y);
		rectTransform.sizeDelta = new Vector2(rec.size.x, rec.size.y);
		rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
		rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
		rectTransform.pivot = new Vector2(0.0f, 1.0f);
	}
}
