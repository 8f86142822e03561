/*
 * Wraps a Unity Dropdown that is filled from a list of strings, and exposes a 1-based selected
 * index and the label text. When the selection changes, it dispatches an onChangeEvent carrying
 * that 1-based index. Each setter calls myAwake first, so the Dropdown and its Label Text are
 * looked up before use.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Description: 下拉框组件
/// </summary>
public class SandyComboBox:SandyComponent{
	private Dropdown _dropdown;
	private Text _textComp;
	private ArrayList _dataProvider;
	private string _value;
	[HideInInspector]
	protected int _selectedIndex = -1;

	public SandyComboBox(){
	}

	protected override void myAwake()
	{
		if(_myAwake){
			return;
		}
		base.myAwake();

		_dropdown = this.gameObject.GetComponent<Dropdown>();
		if(_textComp == null){
			// Needs a child named "Label" with a Text component, otherwise this throws.
			_textComp = this.transform.Find("Label").GetComponent<Text>();
		}
		_dropdown.onValueChanged.AddListener((int a)=>{
			this.onChangeHandle();
		});
	}

	public virtual void Start()
	{
		if(_textComp == null){
			_textComp = this.transform.Find("Label").GetComponent<Text>();
		}
	}

	public void setDataProviderLua(string t){
		// For example, "A|B|C" becomes three options.
		var strArray = t.Split(new char[]{'|'});

		ArrayList arr = new ArrayList(strArray);
		this.dataProvider = arr;
	}

	public ArrayList dataProvider{
		get{
			return _dataProvider;
		}

		set{
			this.myAwake();
			_dataProvider = value;
			this.addItemRenderers();
		}
	}

	public string value{
		get{
			if(_textComp != null){
				_value = _textComp.text;
			}
			return _value;
		}
		set{
			this.myAwake();
			_value = value;
			if(_textComp != null){
				_textComp.text = _value;
			}
		}
	}

	public int selectedIndex{
		get{
			if(_dropdown != null){
				_selectedIndex = _dropdown.value;
			}
			// Converts to 1-based, so Dropdown value 2 reads as 3.
			return _selectedIndex+1;
		}
		set{
			this.myAwake();
			_selectedIndex = value-1;
			this.setSelectedIndex(_selectedIndex);
		}
	}

	private void onChangeHandle(){
		if(_dropdown == null){
			return;
		}
		_selectedIndex = _dropdown.value;

		SandyEvent evt = new SandyEvent(SandyEventEnum.onChangeEvent,null,null);
		evt.data = (_selectedIndex+1);
		this.dispatchEvent(evt);
	}

	private void setSelectedIndex(int index){
		if(_dropdown == null){
			return;
		}
		if(index < 0 || index >= _dropdown.options.Count){
			// Out-of-range indices leave the current selection unchanged.
			return;
		}
		// Unity fires onValueChanged when this value changes, so a selection set from code also
		// dispatches onChangeEvent.
		_dropdown.value = index;
	}

	private void addItemRenderers(){
		if(_dropdown == null || this.dataProvider == null){
			return;
		}

		// Clearing first makes each new dataProvider replace the old options instead of adding to
		// them.
		_dropdown.ClearOptions();

		var lst = new System.Collections.Generic.List<string>();
		for(int i=0;i<_dataProvider.Count;i++){
			// Every item must be a string, or this cast throws.
			lst.Add((string)_dataProvider[i]);
		}
		_dropdown.AddOptions(lst);
	}
}
