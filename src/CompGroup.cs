/*
 * Works as a single-choice group over SandyComponents. Each added component has its own deselect
 * turned off and, when selectEnable is on, sends its clicks to the group. A click maps the
 * component to its list index, clears the selected state on every member, selects that one and
 * dispatches onChangeEvent with the index as data.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompGroup : RalreLinMonoBehaviour {
	public bool selectSameEvt;
	public bool selectEnable = true;
	[HideInInspector]
	protected int _selectedIndex = -1;
	private List<SandyComponent> ls = new List<SandyComponent>(); 
	public CompGroup () {
	}
	public int selectedIndex{
		set{
			setSelectedIndex(value);
		}
		get{
			return _selectedIndex;
		}
	}
	/// <summary>
	/// selectEnable is read only here, so changing it later does not add or remove listeners on
	/// components already in the group.
	/// </summary>
	public void add(SandyComponent comp){
		ls.Add (comp);
		comp.disSelectEnabled = false;
		if(selectEnable){
			comp.addEventListener(SandyEventEnum.onClickEvent,new SandyEvent.EventCallback(onBtnClick));
		}
	}
	/// <summary>
	/// Leaves _selectedIndex as it is, even when the removed component sat at or before the
	/// selected index.
	/// </summary>
	public void remove(SandyComponent comp){
		if(ls.IndexOf(comp) != -1){
			ls.Remove(comp);
		}
	}
	private void onBtnClick(SandyEvent evt){
		setSelectedIndex(getIndexByChild(evt.target as SandyComponent));
	}
	public void setSelectedIndex(int ind ){
		// Choosing the current index again does nothing unless selectSameEvt is true, in which
		// case the selection is reapplied and onChangeEvent fires again.
		if(selectedIndex == ind && !selectSameEvt){
			return;
		}
		// Indices past the end are ignored; a click on a component not in the list gives -1, which
		// is ignored as well.
		if(ind < 0 || ls.Count <= ind){
			return;
		}
		_selectedIndex = ind;
		setAllEnabledFalse ();
		setSelect (ls [selectedIndex]);
		SandyEvent evt = new SandyEvent(SandyEventEnum.onChangeEvent);
		evt.data = selectedIndex;
		dispatchEvent(evt);
	}
	protected int getIndexByChild(SandyComponent ob){
		return ls.IndexOf (ob);
	}
	protected void setAllEnabledFalse(){
		int num = ls.Count;
		for (int i = 0; i < num; i++) {
			ls[i].setSelected(false);
		}
	}
	protected void setSelect(SandyComponent btn){
		btn.setSelected (true);
	}
}
