/*
 * Shared timing for effect components. Update adds frame time to _timer while not paused, waits
 * out delay, and then calls _Run each frame with the time since the delay. When duration ends, the
 * object is deactivated; a negative duration runs forever. Subclasses override _Run, Restore,
 * Pause and Resume.
 */
using UnityEngine;

public abstract class HEffectBase : MonoBehaviour
{
	public float duration = -1;
	public float delay;

	protected Transform _transCache;
	protected float _timer;
	protected bool _isPause;

	private void Awake()
	{
		_transCache = transform;
	}

	protected virtual void Start()
	{
	}

	protected float RunTime
	{
		get
		{
			float time = _timer - delay;
			return Mathf.Max(0, time);
		}
	}

	protected float FrameTime
	{
		get { return Time.deltaTime; }
	}

	protected void Update()
	{
		if (_isPause)
		{
			return;
		}

		float frameTime = FrameTime;
		_timer += frameTime;
		if (_timer < delay)
		{
			return;
		}
		// With delay 0.5 and duration 2, _Run sees run times from 0 up to just under 2, then the
		// object turns off.
		if (duration < 0.0f || _timer < delay + duration)
		{
			_Run(_timer - delay, frameTime);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	protected virtual void _Run(float runTime, float frameTime)
	{
	}


	// 家规1要求写初始状态，目的是为了能便于在一个脚本执行后，复位所有参数，供下一次使用
	public virtual void Restore()
	{
		_timer = 0;
	}

	//暂停
	public virtual void Pause()
	{
		this._isPause = true;
	}
	//重开
	public virtual void Resume()
	{
		_isPause = false;
	}
}
