/*
 * Spawns copies of a prefab as children of this object once the base timer's delay has passed.
 * Each copy is placed at startPosition plus a random offset within plus or minus positionRange,
 * with startRotation, in world or local space. After the first spawn it can spawn repeatCount
 * more, one every repeatTime seconds, by rewinding the base timer. Pause and Resume spread to
 * every effect script, particle system, trail and animator beneath it, and disabling the object
 * destroys the spawned copies.
 */
using System.Collections.Generic;
using UnityEngine;

public class HAttachPrefab : HEffectBase
{
	public Vector3 startPosition = Vector3.zero;
	public Vector3 positionRange = Vector3.zero;
	public Vector3 startRotation = Vector3.zero;

	public float repeatCount;
	public float repeatTime;
	public GameObject prefab;

	public bool worldSpace;

	private List<GameObject> _prefabInstances = new List<GameObject>();
	private bool _isAttached = false;
	private int _Count = 0;
	private float _startDelay;

	protected override void _Run(float runTime, float frameTime)
	{
		base._Run(runTime, frameTime);

		if (!_isAttached)
		{
			CreateObj();
			_isAttached = true;


			// Reuses the base timer: setting delay and zeroing _timer makes Update wait repeatTime
			// before the next _Run. repeatCount 2 gives three instances. Restore puts the first
			// delay back.
			if (_Count < repeatCount)
			{
				// With delay 1, repeatTime 0.5 and repeatCount 2, copies appear about 1, 1.5 and 2
				// seconds in; once _Count reaches repeatCount, _isAttached stays true and later
				// calls spawn nothing.
				if (_Count == 0) _startDelay = delay;
				++_Count;
				delay = repeatTime;
				_timer = 0;
				_isAttached = false;
			}
		}
	}

	private void CreateObj()
	{
		GameObject go = Instantiate(prefab);
		Transform trs = go.transform;
		trs.parent = transform;
		if (worldSpace)
		{
			trs.position = startPosition + new Vector3(
					Random.Range(-positionRange.x, positionRange.x),
					Random.Range(-positionRange.y, positionRange.y),
					Random.Range(-positionRange.z, positionRange.z)
				);
			trs.rotation = Quaternion.Euler(startRotation);
		}
		else
		{
			trs.localPosition = startPosition + new Vector3(
					Random.Range(-positionRange.x, positionRange.x),
					Random.Range(-positionRange.y, positionRange.y),
					Random.Range(-positionRange.z, positionRange.z)
				);
			trs.localRotation = Quaternion.Euler(startRotation);
		}

		_prefabInstances.Add(go);
	}

	public override void Restore()
	{
		// _startDelay is only set once a repeat has happened, so the delay is put back only then.
		if (_Count > 0) delay = _startDelay;
		_timer = 0;
		_isAttached = false;
		_Count = 0;
	}

	//当父物体setActive false的时候设置的参数
	protected void OnDisable()
	{
		//判断是否存在
		for (int i = 0; i < _prefabInstances.Count; i++)
		{
			if (_prefabInstances[i] != null)
			{
				Destroy(_prefabInstances[i]);
			}
		}
		// Saved trail times are dropped along with the spawned copies.
		_trailRender2Time = null;
	}


	private Dictionary<TrailRenderer, float> _trailRender2Time;

	//暂停
	public override void Pause()
	{
		if (_isPause || !enabled)
		{
			return;
		}
		// base.Pause must come first: the child search below also returns this component, and its
		// own Pause call then stops at the guard instead of repeating.
		base.Pause();
		//设置自身和子孙的脚本暂停
		HEffectBase[] scripts = GetComponentsInChildren<HEffectBase>(true);
		ParticleSystem[] ps = GetComponentsInChildren<ParticleSystem>(true);
		TrailRenderer[] tr = GetComponentsInChildren<TrailRenderer>(true);
		Animator[] animator = GetComponentsInChildren<Animator>(true);
		if (_trailRender2Time == null)
		{
			_trailRender2Time = new Dictionary<TrailRenderer, float>();
		}

		foreach (TrailRenderer r in tr)
		{
			_trailRender2Time[r] = r.time;
			// With the largest lifetime, no trail segment expires while paused; the old time is
			// kept for Resume.
			r.time = float.MaxValue;
		}

		foreach (HEffectBase script in scripts)
		{
			script.Pause();
		}

		foreach (ParticleSystem p in ps)
		{
			// false pauses only this system, since each child system is already in the array.
			p.Pause(false);
		}

		foreach (Animator anim in animator)
		{
			anim.speed = 0;
		}


	}

	public override void Resume()
	{
		if (!_isPause || !enabled)
		{
			return;
		}
		// As in Pause, clearing the flag first makes the call on this component itself return at
		// the guard.
		base.Resume();

		HEffectBase[] scripts = GetComponentsInChildren<HEffectBase>(true);
		ParticleSystem[] ps = GetComponentsInChildren<ParticleSystem>(true);
		TrailRenderer[] tr = GetComponentsInChildren<TrailRenderer>(true);
		Animator[] animator = GetComponentsInChildren<Animator>(true);
		foreach (HEffectBase script in scripts)
		{
			script.Resume();
		}

		foreach (TrailRenderer r in tr)
		{
			// Uses the entry saved by Pause. A trail added after pausing has none and is left as it is.
			float savedTime;
			if (_trailRender2Time != null && _trailRender2Time.TryGetValue(r, out savedTime))
			{
				r.time = savedTime;
			}
		}

		foreach (ParticleSystem p in ps)
		{
			p.Play(false);
		}

		foreach (Animator anim in animator)
		{
			anim.speed = 1;
		}
	}
}
