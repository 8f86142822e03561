/*
 * Drives one tab button: its label text and colour, its selected look, grey-out and click sound.
 * myAwake finds the Label child, the Button and the Image, saves the Image material and subscribes
 * to mouse-down. buttonNormalAlpha's setter, setSelected and toGray call myAwake first.
 * setSelected swaps the Button's tint or sprite by hand and turns the Button off while the tab is
 * selected.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

public class DortaviaTabbarBtn : SandyItemRender
{
    private Button _button;
    private UnityEngine.UI.Text _labelComp;
    private Material saveMaterial;
    private Image _btnImg;
    private Color32 _selectColor;
    private Color32 _normalColor;
    private string _label;
    private bool _multiLine;
    /// <summary>
    /// Holds the normal sprite while a SpriteSwap button shows its pressed sprite; null when
    /// nothing is held.
    /// </summary>
    protected Sprite _normalSpriteCopy;

    public DortaviaTabbarBtn()
        : base()
    {
    }

    /// <summary>
    /// Runs both material checks on the button Image, with the sprite check first; called after
    /// awake and after leaving grey mode.
    /// </summary>
    public void checkMaterialKeyword()
    {
        _checkImageSpriteEmptyUseMaterial(_btnImg);
        _checkMaterialKeyword(_btnImg);
    }
    protected override void myAwake()
    {
        if (_myAwake)
        {
            return;
        }
        base.myAwake();
        if (transform == null)
        {
            return;
        }

        if (_labelComp == null)
        {
            Transform label = transform.Find("Label");
            if (label != null)
            {
                _labelComp = label.GetComponent<UnityEngine.UI.Text>();
                // Applies a multiLine value that was set before the label was found.
                if (_multiLine)
                {
                    _labelComp.horizontalOverflow = HorizontalWrapMode.Wrap;
                } else
                {
                    _labelComp.horizontalOverflow = HorizontalWrapMode.Overflow;
                }
                _labelComp.text = _label;
                // normalColor is taken from the label first, so its setter writes back the same
                // colour instead of changing the label.
                normalColor = _labelComp.color;
                // Default select colour; it reaches the label only when the button is already
                // selected.
                selectColor = new Color(165f / 255, 189f / 255, 203f / 255);
            }
        }

        _button = GetComponent<Button>();
        _btnImg = this.GetComponent<Image>();
        if (_btnImg != null)
        {
            // Kept so toGray(false) can restore the Image's own material after a grey one.
            this.saveMaterial = _btnImg.material;
        }
        checkMaterialKeyword();
        addEventListener(SandyEventEnum.onMouseDownEvent, onMouseHandle);
    }

    public override void OnDestroy()
    {
        if (_btnImg != null)
        {
            _btnImg.sprite = null;
        }
        _btnImg = null;
        base.OnDestroy();
    }

    /// <summary>
    /// With no bindSoundId the generic tab-click Lua function runs; otherwise the button-click Lua
    /// function receives the id and scene0.
    /// </summary>
    void onMouseHandle(SandyEvent e)
    {
        if (string.IsNullOrEmpty(this.bindSoundId))
        {
            LuaScriptMgr.Instance.CallLuaFunction("SandyCStoLua.tabButtonClick");
        } else
        {
            SandyCallLuaTool.callLua("SandyCStoLua.buttonClick", bindSoundId, SceneEnum.scene0);
        }
    }

    protected override bool get_show_opt()
    {
        return false;
    }

    /// <summary>
    /// Reads and writes the alpha of the Button's target image and reports 1 when there is none;
    /// only the setter runs myAwake first.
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
                Color c = _button.image.color;
                c.a = value;
                _button.image.color = c;
            }
        }
    }

    public Color32 selectColor
    {
        get
        {
            return _selectColor;
        }
        set
        {
            _selectColor = value;
            // While the tab is not selected the new colour is only stored; setSelected(true)
            // applies it later.
            if (selected && _labelComp != null)
            {
                _labelComp.color = selectColor;
            }
        }
    }

    public Color32 normalColor
    {
        get
        {
            return _normalColor;
        }
        set
        {
            this._normalColor = value;
            // Unlike selectColor, this recolours the label at once, even on a selected tab.
            if (_labelComp != null)
            {
                _labelComp.color = _normalColor;
            }
        }
    }

    public string label
    {
        get
        {
            return _label;
        }
        set
        {
            _label = value;
            if (_labelComp != null)
            {
                _labelComp.text = _label;
            }
        }
    }

    public bool multiLine
    {
        get
        {
            return _multiLine;
        }
        set
        {
            _multiLine = value;
            if (_labelComp != null)
            {
                if (_multiLine)
                {
                    _labelComp.horizontalOverflow = HorizontalWrapMode.Wrap;
                } else
                {
                    _labelComp.horizontalOverflow = HorizontalWrapMode.Overflow;
                }
            }
        }
    }

    public override void setValue(object ob)
    {
        base.setValue(ob);
        // A non-string value leaves the label null.
        label = ob as string;
    }

    /// <summary>
    /// With Transition.None only the Button's look is left as it is; the label and the selection still follow.
    /// </summary>
    public override void setSelected(bool b)
    {
        myAwake();


        if (b)
        {
            // The Button component is turned off while the tab is selected and turned back on when
            // it is deselected.
            setEnabled(false);
            if (_button.transition == UnityEngine.UI.Selectable.Transition.ColorTint)
            {
                _button.image.color = _button.colors.pressedColor;
            } else if (_button.transition == UnityEngine.UI.Selectable.Transition.SpriteSwap)
            {
                // The sprite is saved only once, so repeated selects don't overwrite the copy with
                // the pressed sprite.
                if (_normalSpriteCopy == null)
                {
                    _normalSpriteCopy = _button.image.sprite;
                }
                _button.image.sprite = _button.spriteState.pressedSprite;
            } else if (_button.transition == UnityEngine.UI.Selectable.Transition.Animation)
            {
            }
            if (_labelComp != null)
            {
                _labelComp.color = selectColor;
            }
        }
        else
        {
            setEnabled(true);
            if (_button.transition == UnityEngine.UI.Selectable.Transition.ColorTint)
            {
                _button.image.color = _button.colors.normalColor;
            } else if (_button.transition == UnityEngine.UI.Selectable.Transition.SpriteSwap)
            {
                if (_normalSpriteCopy != null)
                {
                    // Restores and clears the copy, so the next select saves the current normal
                    // sprite again.
                    _button.image.sprite = _normalSpriteCopy;
                    _normalSpriteCopy = null;
                }
            } else if (_button.transition == UnityEngine.UI.Selectable.Transition.Animation)
            {
            }

            if (_labelComp != null)
            {
                _labelComp.color = normalColor;
            }
        }

        base.setSelected(b);
    }

    /// <summary>
    /// Toggles only the Button component and does not call the base; nothing happens before awake,
    /// while _button is null.
    /// </summary>
    public override void setEnabled(bool b)
    {
        if (_button != null)
        {
            _button.enabled = b;
        }
    }

    public override string getName()
    {
        return label;
    }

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
            // Sprites with an alpha split texture get the ETC1 grey material; all others get the
            // plain grey one.
            if (_btnImg.sprite != null && _btnImg.sprite.associatedAlphaSplitTexture != null)
            {
                _btnImg.material = UIMaterialManager.instance.getMaterialUIGrayETC1();
            } else
            {
                _btnImg.material = UIMaterialManager.instance.getMaterialUIGray();
            }
        } else
        {
            // Restores the material saved in myAwake, then reapplies the keyword checks.
            _btnImg.material = saveMaterial;
            this.checkMaterialKeyword();
        }
    }
}
