/*
 * Wraps a UGUI Slider and its fill Image, found in myAwake, and dispatches a change event carrying
 * the value whenever the slider moves. tweenToVal animates from the current value to a target
 * through one SandyTweenBarValue, created on first use and reused with a new duration. It relays
 * the tween's progress and completion as this component's own events. Setting the value property
 * stops any running tween; setValue does not.
 */
using UnityEngine;
using UnityEngine.UI;

public class SandyProgressBar : SandyComponent {

	public Slider slider;
	public Image overlay;
	
	private SandyTweenBarValue barTween;
	
	private float nextValue;

	public SandyProgressBar() {

	}

	protected override void myAwake() {
		if(_myAwake) {
			return;
		}
		base.myAwake();
		slider = GetComponent<Slider>();
		slider.onValueChanged.AddListener(a => {
			onSliderChange();
		});
		// Requires the child path "Fill Area/Fill" with an Image, the default UGUI slider layout.
		overlay = transform.Find("Fill Area").Find("Fill").GetComponent<Image>();
		UGUIstatistics.setImageSprite(overlay);
	}

	public override void OnDestroy() {
		if(overlay != null) {
			overlay.sprite = null;
		}
		overlay = null;
		base.OnDestroy();
	}

	public float value {
		get {
			myAwake();
			return slider.value;
		}
		set {
			myAwake();
			stopTween();
			slider.value = value;
		}
	}
	
	public void setValue(float v) {
		myAwake();
		slider.value = v;
	}
	
	public override float fillAmount {
		get {
			return overlay.fillAmount;
		}
		set {
			myAwake();
			overlay.fillAmount = value;
		}
	}

	private void onSliderChange() {
		// Each change allocates a new event, with data holding the slider value after the change.
		SandyEvent evt = new SandyEvent(SandyEventEnum.onChangeEvent);
		evt.data = value;
		dispatchEvent(evt);
	}
	
	public void tweenToVal(float val,float tim) {
		myAwake();
		// When already at the target, no tween runs and no complete event is sent.
		if(value == val)
			return;
		if(barTween == null) {
			barTween = new SandyTweenBarValue(gameObject,tim);
			barTween.addEventListener(SandyEventEnum.onCompleteEvent, onBarEnd, string.Empty);
			barTween.addEventListener(SandyEventEnum.onProgressEvent, onBarProgress, string.Empty);
		}else {
			barTween.duration = tim;
		}
		// Only x carries the bar value; y and z stay 0.
		barTween.fromPos = new Vector3(value,0,0);
		barTween.toPos = new Vector3(val,0,0);
		barTween.play();
	}
	
	void onBarProgress(SandyEvent e) {
		SandyEvent evt = new SandyEvent(SandyEventEnum.onProgressEvent);
		evt.data = e.data;
		dispatchEvent(evt);
	}

	void onBarEnd(SandyEvent e) {
		dispatchEvent(SandyEventEnum.onCompleteEvent);
	}

	public void stopTween() {
		if(barTween != null) {
			barTween.stop();
		}
	}

	public void setSelectedEnabled(bool bEnable) {
		myAwake();
		slider.interactable = bEnable;
	}

	public bool getSelectedEnabled() {
		myAwake();
		return slider.interactable;
	}
}
