/*
 * Combines a child SandyInput named input and a child SandyButton named button into one search
 * box. text and defaultText pass through to the input and label to the button, and each falls back
 * to a private field when that child is missing. A click on the button is sent on from this
 * component with the current text attached as data.
 */
using UnityEngine;
using System.Collections.Generic;//引入泛型
using UnityEngine.UI;

/// <summary>
/// 搜索框
/// 
/// <sandyComponent title="SandySearch" icon="search.png" typeTag="SandySearch" oldVersion="SearchPanel">
///     <sandyEvent name="onClickEvent" description="基本点击事件" />
/// </sandyComponent>
/// 
/// </summary>
public class SandySearch : SandyComponent {

    private SandyInput input;
    private SandyButton btn;

    private string _text;
    private string _defaultText;
    private string _label;


	public SandySearch() {
	}

    protected override void myAwake() {
        if (_myAwake)
            return;

        base.myAwake();

        input = this.findSandyChild<SandyInput>("input");
        btn = this.findSandyChild<SandyButton>("button");

        // Registered only once, because a second myAwake returns before reaching this line.
        btn.addEventListener(SandyEventEnum.onClickEvent, new SandyEvent.EventCallback(this.onBtnClickHandle), string.Empty);
    }

    /// <summary>
    /// These getters and setters do not call myAwake, so a value set before the children are found
    /// stays only in the field; myAwake does not copy it to the input afterwards.
    /// </summary>
    public string text {
        get {
            if (input != null) {
                return input.text;
            }
            return _text;
        }
        set {
            _text = value;
            if (input != null) {
                input.text = _text;
            }
        }
    }

    public string defaultText {
        get {
            if (input != null) {
                return input.defaultText;
            }
            return _defaultText;
        }
        set {
            _defaultText = value;
            if (input != null) {
                input.defaultText = _defaultText;
            }
        }
    }

    public string label {
        get {
            if (btn != null) {
                return btn.label;
            }
            return _label;
        }
        set {
            _label = value;
            if (btn != null) {
                btn.label = _label;
            }
        }
    }

    /// <summary>
    /// Reuses the incoming event object and overwrites its data with the search text, so typing abc
    /// makes listeners of this component receive data abc.
    /// </summary>
    private void onBtnClickHandle(SandyEvent evt) {
        evt.data = text;
        this.dispatchEvent(evt);
    }

}
