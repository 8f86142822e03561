/*
 * Resets and ends an effect hierarchy. Start caches every HEffectBase, ParticleSystem,
 * TrailRenderer and Animator below this object, including inactive ones, along with each trail's
 * original time. Each later enable restarts the timer, restores the effects and reactivates their
 * objects, clears trails, and resumes if paused. Update ends the effect after duration seconds of
 * unpaused time, and Pasue and Resume freeze or restart all cached parts together.
 */
using UnityEngine;
using System.Collections.Generic;

public class HEffectReseter : MonoBehaviour {

	public enum ENDACTION{
		DESTORY,
		HIDE,
	}

	private bool _isStarted = false;
	private float _timer = 0;
	public ENDACTION endAction = ENDACTION.HIDE;
	public float duration = -1f;

	private bool _isPause = false;

	HEffectBase[] _effects;
	ParticleSystem[] _particleSystems;
	TrailRenderer[] _trailRenderers;
	Dictionary<TrailRenderer,float> _trailRender2Time;
	Animator[] _animators;

	void Start()
	{
		_isStarted = true;
		
		_effects = GetComponentsInChildren<HEffectBase>(true);
		_particleSystems = GetComponentsInChildren<ParticleSystem>(true);

		_trailRenderers = GetComponentsInChildren<TrailRenderer>(true);

		_trailRender2Time = new Dictionary<TrailRenderer,float>();
		TrailRenderer trailRenderer = null;
		for(int i=0;i<_trailRenderers.Length;i++)
		{
			trailRenderer = _trailRenderers[i];
			_trailRender2Time.Add(trailRenderer,trailRenderer.time);
		}

		_animators = GetComponentsInChildren<Animator>(true);
	}
	
	void OnEnable()
	{
		// OnEnable runs before the first Start, while the arrays are still null, so this flag
		// skips that call.
		if (!_isStarted)
			return;
		_timer = 0;
		HEffectBase effect = null;
		for (int i = 0, iLen = _effects.Length; i < iLen; i++)
		{
			effect = _effects[i];
			effect.Restore();
			if(!effect.gameObject.activeSelf) {
				effect.gameObject.SetActive(true);
			}
		}
		TrailRenderer trailRenderer = null;
		for(int i=0;i<_trailRenderers.Length;i++)
		{
			trailRenderer = _trailRenderers[i];
			trailRenderer.Clear();
		}
		if (_isPause)
			this.Resume();
	}

	void Update()
	{
		if (_isPause)
			return;
		_timer += Time.deltaTime;
		// A negative duration (the default, -1) never ends the effect. With duration 2, the effect
		// is hidden or destroyed on the first frame that brings the accumulated time to at least 2
		// seconds.
		if (duration < 0f || _timer < duration)
			return;
		
		if (this.endAction == ENDACTION.DESTORY)
		{
			Destroy(this.gameObject);
		}
		else if (this.endAction == ENDACTION.HIDE)
		{
			this.gameObject.SetActive(false);
		}
	}

	public void Pasue()
	{
		if (_isPause || !enabled)
			return;
		_isPause = true;
		
		HEffectBase effect = null;
		for (int i = 0, iLen = _effects.Length; i < iLen; i++)
		{
			effect = _effects[i];
			effect.Pause();
		}
		TrailRenderer trailRenderer = null;
		for(int i=0;i<_trailRenderers.Length;i++)
		{
			trailRenderer = _trailRenderers[i];
			// A huge trail time keeps existing segments from fading while frozen. Resume puts back
			// the time saved in Start.
			trailRenderer.time = float.MaxValue;
		}

		ParticleSystem particleSystem = null;
		for(int i=0;i<_particleSystems.Length;i++)
		{
			particleSystem = _particleSystems[i];
			particleSystem.Pause(false);
		}

		Animator animator= null;
		for(int i=0;i<_animators.Length;i++)
		{
			animator = _animators[i];
			// Resume sets speed to 1, not to whatever speed the animator had before.
			animator.speed = 0;
		}

	}

	public void Resume()
	{
		if (!_isPause || !enabled)
			return;
		_isPause = false;

		HEffectBase effect = null;
		for (int i = 0, iLen = _effects.Length; i < iLen; i++)
		{
			effect = _effects[i];
			effect.Resume();
		}
		TrailRenderer trailRenderer = null;
		for(int i=0;i<_trailRenderers.Length;i++)
		{
			trailRenderer = _trailRenderers[i];
			trailRenderer.time = _trailRender2Time[trailRenderer];
		}

		ParticleSystem particleSystem = null;
		for(int i=0;i<_particleSystems.Length;i++)
		{
			particleSystem = _particleSystems[i];
			particleSystem.Play(false);
		}

		Animator animator= null;
		for(int i=0;i<_animators.Length;i++)
		{
			animator = _animators[i];
			animator.speed = 1;
		}

	}
}
