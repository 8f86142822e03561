/*
 * Plays a sprite array as a frame animation on this object's Image, advancing in Update by
 * unscaled time at mFPS. mSpritePlayFrameCount can hold a frame for several ticks, and startIndex
 * and endIndex limit the range. onLoadSpritesOK shows the first sprite once sprites are assigned.
 * Update then reapplies mSprite every frame. While the Image has no sprite, Update also sets the
 * material's ETC1 keyword by whether mSprite has an alpha split texture.
 */
#pragma warning disable 1591
using UnityEngine;
using System;
using UnityEngine.UI;


/// <summary>
/// Sprite-based animation system.
/// </summary>
public class UISpriteAnimation : SandyComponent
{
	public delegate void playEnd();

	public playEnd playEndHandle;

	[SerializeField]
	public Sprite[] sprites;

	[SerializeField]
	public int[] mSpritePlayFrameCount;

	protected int mCurSubSpriteIndex = 0;

	[HideInInspector]
	[SerializeField]
	protected int mFPS = 30;

	[HideInInspector]
	[SerializeField]
	protected bool mLoop = true;

	protected bool mActive = true;

	protected Sprite mSprite;

	protected float mDelta = 0f;

	protected int mIndex = 0;

	protected Image mImage;

	public SandyMotion motion;

	public int startIndex;
	public int endIndex;



	protected override void myAwake()
	{
		if (_myAwake)
		{
			return;
		}

		base.myAwake();

		try
		{
			mImage = GetComponent<Image>();
		}     
		catch (Exception)
		{
		}	
	}

	public override void OnDestroy()
	{
		if (this.mImage != null)
		{
			this.mImage.sprite = null;
		}
		this.mImage = null;
		base.OnDestroy();
	}

	/// <summary>
	/// Number of frames in the animation.
	/// </summary>

	public int frames
	{
		get
		{
			if (this.sprites == null)
			{
				return 0;
			}
			return this.sprites.Length;
		}
	}

	/// <summary>
	/// Animation framerate.
	/// </summary>

	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

	/// <summary>
	/// Whether the animation is looping
	/// </summary>

	public bool loop { get { return mLoop; } set { mLoop = value; } }

	/// <summary>
	/// Whether the animation is playing
	/// </summary>

	public bool isPlaying { get { return mActive; } }

	/// <summary>
	/// A hold count of 0, or an index past the count array, advances at once; otherwise the frame
	/// stays for that many calls. With a count of 3, index 0 advances on the third call.
	/// </summary>
	private void goFrame()
	{
		if (this.mSpritePlayFrameCount == null)
		{
			this.mIndex++;
		}
		else
		{
			int p = 0;
			if (this.mIndex < this.mSpritePlayFrameCount.Length)
			{
				p = this.mSpritePlayFrameCount[this.mIndex];
			}
			if (p == 0)
			{
				this.mCurSubSpriteIndex = 0;
				this.mIndex++;
			}
			else
			{
				this.mCurSubSpriteIndex++;
				if (this.mCurSubSpriteIndex >= p)
				{
					this.mCurSubSpriteIndex = 0;
					this.mIndex++;
				}
			}
		}
	}

	public void unload()
	{
		if (this.mImage != null)
		{
			this.mImage.sprite = null;
		}
		this.mSprite = null;
		this.sprites = null;
	}

	void Update()
	{
		if (this.isDispose || this.destroyFromSys)
		{
			return;
		}
		if (this.mImage == null)
		{
			return;
		}

		if (this.mImage.sprite == null)
		{
			if (this.mSprite != null)
			{
				if (this.mSprite.associatedAlphaSplitTexture != null)
				{
					this.mImage.material.EnableKeyword(UIMaterialManager.instance.getETC1KeyWordStr());
				}
				else
				{
					this.mImage.material.DisableKeyword(UIMaterialManager.instance.getETC1KeyWordStr());
				}
			}
		}

		mImage.sprite = this.mSprite;

		if (this.sprites == null)
		{
			return;
		}
		int num = this.sprites.Length;
		// Needs at least two sprites and a positive mFPS. At 30 fps the step is about 0.033 s, and
		// at most one step is taken per Update, so a low frame rate slows the animation rather
		// than skipping frames.
		if (this.mActive && num > 1 && Application.isPlaying && this.mFPS > 0)
		{
			this.mDelta += Time.unscaledDeltaTime;
			float num2 = 1f / this.mFPS;
			if (num2 < this.mDelta)
			{
				// Index 0 doubles as the restart point, so playback from the beginning jumps to
				// startIndex.
				if (this.mIndex == 0)
				{
					this.mIndex = startIndex;
				}
				this.mDelta = ((num2 <= 0f) ? 0f : (this.mDelta - num2));
				// An endIndex of 0 or less means play to the last sprite. Reaching the end resets
				// the index to 0, stops unless loop is set, and calls playEndHandle on every pass.
				var end = endIndex > 0 ? endIndex : num;
				this.goFrame();
				if (this.mIndex >= end)
				{
					this.mIndex = 0;
					this.mActive = mLoop;
					if (this.playEndHandle != null)
					{
						this.playEndHandle();
					}
				}
				// When stopped, mSprite keeps the last frame that was shown.
				if (this.mActive)
				{
					this.mSprite = this.sprites[this.mIndex];
				}
			}
		}
	}

	//加载完一组Sprite后调用
	public void onLoadSpritesOK()
	{
		this.myAwake();

		if (this.mImage == null || this.sprites == null || this.sprites.Length == 0)
		{
			return;
		}
		this.mSprite = sprites[0];
		this.mImage.sprite = mSprite;
		if (this.mImage.sprite != null)
		{
			if (this.mImage.sprite.associatedAlphaSplitTexture != null)
			{
				this.mImage.material.EnableKeyword(UIMaterialManager.instance.getETC1KeyWordStr());
			}
			else
			{
				this.mImage.material.DisableKeyword(UIMaterialManager.instance.getETC1KeyWordStr());
			}
		}

		alpha = 1;
	}

	/// <summary>
	/// Start or resume the animation.
	/// </summary>

	public void Play()
	{
		mActive = true;
	}

	/// <summary>
	/// Pause the animation.
	/// </summary>

	public void Pause()
	{
		mActive = false;
	}

	/// <summary>
	/// Reset the animation to the beginning.
	/// </summary>
	public void ResetToBeginning()
	{
		mActive = true;
		mIndex = 0;
		if (this.sprites != null && this.sprites.Length > 0)
		{
			mSprite = this.sprites[mIndex];
		}
	}

	private float _alpha = 1.0f;

	public float alpha
	{
		set
		{
			// myAwake makes sure mImage is fetched even if alpha is set before Awake; only the
			// Image color's alpha changes.
			this.myAwake();
			_alpha = value;
			if (this.mImage != null)
			{
				var _co = this.mImage.color;
				if (_co.a != value)
				{
					_co.a = value;
					this.mImage.color = _co;
				}
			}
		}
		get
		{
			return _alpha;
		}
	}
}
