/*
 * Fades a whole UI subtree by writing one alpha value into the color of every Image, RawImage and
 * Text found under this object, and switches an optional RectMask2D on this same object on or off.
 * Both properties call myAwake first, so the child graphics are gathered on first use and then
 * reused. playDissolve instead looks up its SandyImage and SandyText children again on every call
 * and finishes with the shared UIMaterialManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;//引入泛型



public class SandyPanel : SandyComponent {

    /// <summary>
    /// Filled once in myAwake, with inactive children included; graphics added under this object
    /// later are not in these arrays, so alpha does not reach them.
    /// </summary>
    Image[] mImages;
    RawImage[] mRawImages;
    Text[] mTexts;

    RectMask2D mRectMask2D;


    /// <summary>
    /// Last value given to the alpha property, starting fully opaque; writing this field directly
    /// changes no graphic, because only the alpha setter pushes the value to the children.
    /// </summary>
    public float _alpha = 1f;



	public SandyPanel() {
	}

    /// <summary>
    /// Returns at once when _myAwake is already true, so the arrays are gathered only once; the
    /// RectMask2D is looked up on this object only, not on its children.
    /// </summary>
    protected override void myAwake() {
        if (_myAwake)
            return;

        base.myAwake();

        mImages = GetComponentsInChildren<Image>(true);
        mRawImages = GetComponentsInChildren<RawImage>(true);
        mTexts = GetComponentsInChildren<Text>(true);

        //判断是否含RectMask2D组件，方便设置是否启用
        mRectMask2D = this.GetComponent<RectMask2D>();
    }



    public float alpha {
        get { return _alpha; }
        set {
            myAwake();
            _alpha = value;

            if (mImages != null) {
                for (int i = 0; i < mImages.Length; i++) {
                    Image img = mImages[i];
                    Color colors = img.color;
                    // Only graphics whose alpha differs get a new color, so a repeated value
                    // leaves them untouched; red, green and blue are always kept.
                    if (colors.a != value) {
                        colors.a = _alpha;
                        img.color = colors;
                    }
                }
            }

            if (mRawImages != null) {
                for (int i = 0; i < mRawImages.Length; i++) {
                    RawImage img = mRawImages[i];
                    Color colors = img.color;
                    if (colors.a != value) {
                        colors.a = _alpha;
                        img.color = colors;
                    }
                }
            }

            if (mTexts != null) {
                for (int i = 0; i < mTexts.Length; i++) {
                    Text text = mTexts[i];
                    Color colors = text.color;
                    if (colors.a != value) {
                        colors.a = _alpha;
                        text.color = colors;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads false and ignores writes when this object has no RectMask2D.
    /// </summary>
    public bool bEnableRectMask2D {
        get {
            myAwake();

            if (mRectMask2D!=null) {
                return mRectMask2D.enabled;
            }
            return false;
        }

        set {
            myAwake();

            if (mRectMask2D!=null) {
                mRectMask2D.enabled = value;
            }
        }
    }

    SandyImage[] m_sandyImages;
    SandyText[] m_sandyTexts;
    /// <summary>
    /// Unlike alpha, this re-queries the children on each call, so components added since awake are
    /// included; each SandyImage and then each SandyText plays its own dissolve before the material
    /// manager does.
    /// </summary>
    public void playDissolve() {
        m_sandyImages = GetComponentsInChildren<SandyImage>(true);
        m_sandyTexts = GetComponentsInChildren<SandyText>(true);

        for (int i = 0; i < m_sandyImages.Length; i++) 
        {
            SandyImage sandyItem = m_sandyImages[i];
            sandyItem.playDissolve();
        }

        for (int i = 0; i < m_sandyTexts.Length; i++) 
        {
            SandyText sandyItem = m_sandyTexts[i];
            sandyItem.playDissolve();
        }
        UIMaterialManager.instance.playDissolve();
    }
}
