/*
 * Wraps a UGUI InputField and its Text and Placeholder children, wiring them in myAwake, which the
 * setters call first so they work before Awake. Each edit is cleaned by UGUITools, and a change
 * event fires only once the text is already clean. Finishing an edit fires an end event. The
 * static flags choose between reusing one cached SandyEvent and dispatching by enum. The
 * properties read through to the components, and their backing fields keep the last value for when
 * the field is absent.
 */
using UnityEngine;
using UnityEngine.UI;

public class SandyInput : SandyComponent {

	///是否要动态分配信息，或者官方优化
	public static bool flag2 = true;
	public static bool flag3 = true;

	private SandyEvent endEvt;
	private SandyEvent changeEvt;
	
	public InputField _inputField;
	public Text _textComp;
	public Text _placeholder;
	
	
	
	private bool _isPassword;
	public bool _bFilterEmoji = true;
	
	private string _defaultText = string.Empty;
	private string _text = string.Empty;
	private int _maxChar = -1;

	public SandyInput() {
		
	}
	
	protected override void myAwake() {
		// Skipping once _myAwake is set keeps repeated setter calls from adding the listeners
		// twice.
		if(_myAwake) {
			return;
		}
		base.myAwake();

		_inputField = gameObject.GetComponent<InputField>();
		if(_textComp == null) {
			// With no Text assigned, a child named exactly "Text" must exist, or Find returns null
			// and GetComponent throws.
			_textComp = transform.Find("Text").GetComponent<Text>();
		}
		if(_placeholder == null) {
			_placeholder = transform.Find("Placeholder").GetComponent<Text>();
		}
		
		// Both listeners ignore the string Unity passes and read _inputField.text again.
		_inputField.onValueChanged.AddListener(a => {
			onTextChange();
		});

		_inputField.onEndEdit.AddListener(a => {
			onSubmit();
		});
	}

	public void isNumber(){
		myAwake();
		if(_inputField != null) {
			_inputField.contentType = InputField.ContentType.IntegerNumber;
		}
	}

	public bool readOnly {
		get{
			if(_inputField != null) {
				return _inputField.readOnly;
			}
			return false;
		}
		set{
			myAwake();
			//原生input 
			if(_inputField != null) {
				_inputField.readOnly = value;
			}
		}
	}
	public override void addEventListener(string evtName,int callback, string sign = "") {
		myAwake();
		base.addEventListener(evtName,callback, sign);
	}


	public bool bFilterEmoji {
		get {
			return _bFilterEmoji;
		}
		set {
			_bFilterEmoji = value;
		}
	}

	public void onTextChange() {
		string content = _inputField.text;
		if(bFilterEmoji) {
			content = UGUITools.replaceIllegalText(content);
		} else {
			content = UGUITools.replaceIllegalTextWithoutEmoji(content);
		}
		//this is here  to prevent a endless loop
		if(content != _inputField.text) {
			// Assigning the text raises onValueChanged again, which re-enters this method with
			// clean content and dispatches from there.
			_inputField.text = content;
		} else  if(flag3){
			if(changeEvt == null){
				changeEvt = new SandyEvent(SandyEventEnum.onChangeEvent);
			}
			dispatchEvent(changeEvt);
		}else{
			dispatchEvent (SandyEventEnum.onChangeEvent);
		}
	}
	
	public void onSubmit() {
		if(flag2){
			if(endEvt == null){
				endEvt = new SandyEvent(SandyEventEnum.t_onEndEvent);
			}
			dispatchEvent(endEvt);
		}else{
			dispatchEvent (SandyEventEnum.t_onEndEvent);
		}
	}
	
	public bool isPassword {
		get {
			if(_inputField != null) {
				// The getter refreshes the cached flag from the live field before returning it.
				_isPassword = _inputField.inputType == InputField.InputType.Password;
			}
			return _isPassword;
		}
		set {
			myAwake();
			_isPassword = value;
			if(_inputField != null) {
				if(_isPassword) {
					_inputField.inputType = InputField.InputType.Password;
				}else {
					_inputField.inputType = InputField.InputType.Standard;
				}
			}
		}
	}
	
	public string defaultText {
		get {
			if(_placeholder != null) {
				_defaultText = _placeholder.text;
			}
			return _defaultText;
		}
		set {
			myAwake();
			_defaultText = value;
			if(_placeholder != null) {
				_placeholder.text = _defaultText;
			}
		}
	}
	
	public string text {
		get {
			myAwake();
			if(_inputField != null) {
				_text = _inputField.text;
			}
			return _text;
		}
		set {
			myAwake();
			_text = value;
			if(_inputField != null) {
				_inputField.text = _text;
			}
		}
	}
	
	public int maxChar {
		get {
			if(_inputField != null) {
				// A characterLimit of 0 means no limit in UGUI; the field starts at -1 until it is
				// read or set.
				_maxChar = _inputField.characterLimit;
			}
			return _maxChar;
		}
		set {
			myAwake();
			_maxChar = value;
			if(_inputField != null) {
				_inputField.characterLimit = _maxChar;
			}
		}
	}
	
	public void ActivateInputField() {
		myAwake();
		if(_inputField != null) {
			_inputField.ActivateInputField();
		}
	}

	public void DeactivateInputField() {
		myAwake();
		if(_inputField != null) {
			_inputField.DeactivateInputField();
		}
	}

	public void sendInputAdaption(float height)
	{

	}
public void openKeyboard(){
		// Each call adds one more listener to onEndEdit.
		_inputField.onEndEdit.AddListener(a => {
			LockInput(_inputField);
		});
	}
	
	void LockInput(InputField input) {
		
	}
}
