/*
 * Turns a fixed set of battle cues, each a public method, into SandyEvent objects named after the
 * method and passes them to sendAppEvent, with any string argument placed in the event's data.
 * Every method does nothing while the static battle_enabled is false, so that one switch covers
 * all instances at once.
 */
using UnityEngine;
public class SandyEventGameobject : SandyMonoBehaviour
{
	public static bool battle_enabled = false;
	//---战斗用
	public static bool _playModelAnimed;

	//---------------------
	//-----------start
	public void playModelAnim(string s){
		if(SandyEventGameobject.battle_enabled == false)return;
		// The flag is static and this class only ever sets it to true, so after one playModelAnim
		// on any instance, skill0end and skill1end fire on every instance.
		_playModelAnimed = true;
		SandyEvent evt = new SandyEvent("playModelAnim", null,null);
		evt.data = s;
		sendAppEvent(evt);
	}
	public void skill0end(){
		if(SandyEventGameobject.battle_enabled == false)return;
		// Without a prior playModelAnim the end cue is dropped silently; skill1hit below has no
		// such check.
		if(!_playModelAnimed)return;
		SandyEvent evt = new SandyEvent("skill0end", null,null);
		sendAppEvent(evt);
	}
	public void skill1end(){
		if(SandyEventGameobject.battle_enabled == false)return;
		if(!_playModelAnimed)return;
		SandyEvent evt = new SandyEvent("skill1end", null,null);
		sendAppEvent(evt);
	}
	public void skill1hit(){
		if(SandyEventGameobject.battle_enabled == false)return;
		SandyEvent evt = new SandyEvent("skill1hit", null,null);
		sendAppEvent(evt);
	}
	public void camInter(string s){
		if(SandyEventGameobject.battle_enabled == false)return;
		SandyEvent evt = new SandyEvent("camInter", null,null);
		evt.data = s;
		sendAppEvent(evt);
	}
	public void camOut(string s){
		if(SandyEventGameobject.battle_enabled == false)return;
		SandyEvent evt = new SandyEvent("camOut", null,null);
		evt.data = s;
		sendAppEvent(evt);

	}
	/// <summary>
	/// camZero takes no argument, so its event's data stays null, as with the skill cues.
	/// </summary>
	public void camZero(){
		if(SandyEventGameobject.battle_enabled == false)return;
		SandyEvent evt = new SandyEvent("camZero", null,null);
		sendAppEvent(evt);
	}
	public void playFlyEffect(string s){
		if(SandyEventGameobject.battle_enabled == false)return;
		SandyEvent evt = new SandyEvent("playFlyEffect", null,null);
		evt.data = s;
		sendAppEvent(evt);
	}
	public void fullScreen(string s){
		if(SandyEventGameobject.battle_enabled == false)return;
		SandyEvent evt = new SandyEvent("fullScreen", null,null);
		evt.data = s;
		sendAppEvent(evt);
	}
	public void enterQTE(string s){
		if(SandyEventGameobject.battle_enabled == false)return;
		SandyEvent evt = new SandyEvent("enterQTE", null,null);
		evt.data = s;
		sendAppEvent(evt);
	}
	public void replayQTE(string s){
		if(SandyEventGameobject.battle_enabled == false)return;
		SandyEvent evt = new SandyEvent("replayQTE", null,null);
		evt.data = s;
		sendAppEvent(evt);

	}
	public void rotation(string s){
		if(SandyEventGameobject.battle_enabled == false)return;
		SandyEvent evt = new SandyEvent("rotation", null,null);
		evt.data = s;
		sendAppEvent(evt);
	}
	//---------------------
}
