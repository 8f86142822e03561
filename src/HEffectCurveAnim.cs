/*
 * Drives position, rotation or scale of this transform from animation curves, one Info per
 * property, each sampled at run time divided by period. Position and rotation are applied as
 * per-frame differences from the last value, so the curve adds to whatever else moves the object.
 * Scale is driven toward a multiple of the scale seen at Start. Start must run before the first
 * _Run, and Restore rewinds both the Infos and the transform.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 实现关键帧动画
/// </summary>
public class HEffectCurveAnim : HEffectBase
{
	//格式
	[System.Serializable]
	public class Info
	{
		public enum PROPERTY_TYPE
		{
			POSITION,
			ROTATION,
			SCALE
		}


		public PROPERTY_TYPE type;
		public bool worldSpace;
		//x,y,z是否打开
		public Vector3 valueScale = Vector3.zero;
		public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);

		private Vector3 _beforeValue = Vector3.zero;
		private Vector3 _originValue = Vector3.zero;

		//初始化
		public void Init(Transform trs)
		{
			switch (type)
			{
				case PROPERTY_TYPE.POSITION:
					_beforeValue = Vector3.zero;
					break;
				case PROPERTY_TYPE.ROTATION:
					_beforeValue = Vector3.zero;
					break;
				case PROPERTY_TYPE.SCALE:
					_beforeValue = trs.localScale;
					_originValue = trs.localScale;
					break;
			}
		}

		public void Run(Transform trs, float period, float runTime, float frameTime)
		{
			float offsetTime = runTime / period;
			float value = curve.Evaluate(offsetTime);

			if (type == PROPERTY_TYPE.POSITION)
			{
				if (worldSpace)
				{
					trs.position += new Vector3(GetNextValue(0, value), GetNextValue(1, value), GetNextValue(2, value));
				}
				else
				{
					trs.localPosition += new Vector3(GetNextValue(0, value), GetNextValue(1, value), GetNextValue(2, value));
				}

			}
			else if (type == PROPERTY_TYPE.ROTATION)
			{
				if (worldSpace)
				{
					// World rotation multiplies on the left, so the delta turns about world axes;
					// the local branch multiplies on the right, about the object's own axes.
					trs.rotation = Quaternion.Euler(GetNextValue(0, value), GetNextValue(1, value), GetNextValue(2, value)) * trs.rotation;
				}
				else
				{
					trs.localRotation *= Quaternion.Euler(GetNextValue(0, value), GetNextValue(1, value), GetNextValue(2, value));
				}
			}
			else if (type == PROPERTY_TYPE.SCALE)
			{
				trs.localScale += new Vector3(
					GetNextValue(_originValue.x, 0, value),
					GetNextValue(_originValue.y, 1, value),
					GetNextValue(_originValue.z, 2, value));
			}
		}

		/// <summary>
		/// Returns only the change since the last call, so the offsets sum to valueScale times the
		/// current curve value: with valueScale 2 and curve values 0.25 then 0.5, the offsets are
		/// 0.5 and 0.5.
		/// </summary>
		private float GetNextValue(int which, float value)
		{
			if (valueScale[which] != 0)
			{
				value = valueScale[which] * value;
				float offset = value - _beforeValue[which];
				_beforeValue[which] = value;
				return offset;
			}
			return 0;
		}

		private float GetNextValue(float origin, int which, float value)
		{
			if (valueScale[which] != 0)
			{
				// The target scale is origin times (1 + value times valueScale). _beforeValue
				// starts at the origin, so with origin 2, valueScale 1 and curve 0.5, the first
				// offset is 1 and the scale becomes 3.
				float v = origin * (1.0f + value * valueScale[which]);
				float offset = v - _beforeValue[which];
				_beforeValue[which] = v;
				return offset;
			}
			return 0;
		}

		public void Restore()
		{
			switch (type)
			{
				case PROPERTY_TYPE.POSITION:
					_beforeValue = Vector3.zero;
					break;
				case PROPERTY_TYPE.ROTATION:
					_beforeValue = Vector3.zero;
					break;
				case PROPERTY_TYPE.SCALE:
					_beforeValue = _originValue;
					break;
			}
		}
	}

	public float period = 1.0f;
	public List<Info> infos = new List<Info>();

	private Vector3 _originPosition;
	private Quaternion _originRotation;
	private Vector3 _originScale;

	protected override void Start()
	{
		for (int i = 0; i < infos.Count; ++i)
		{
			infos[i].Init(_transCache);
		}

		_originPosition = transform.localPosition;
		_originRotation = transform.localRotation;
		_originScale = transform.localScale;
	}

	protected override void _Run(float runTime, float frameTime)
	{
		base._Run(runTime, frameTime);

		for (int i = 0; i < infos.Count; ++i)
		{
			infos[i].Run(_transCache, period, runTime, frameTime);
		}
	}

	public override void Restore()
	{
		base.Restore();
		// Clearing each Info's tracked value lets the next delta be measured from the pose
		// restored below.
		for (int i = 0; i < infos.Count; ++i)
		{
			infos[i].Restore();
		}
		// Snaps back to the local pose captured in Start.
		// Before Awake (a child never active yet) nothing was captured; its Start takes its pose.
		if (_transCache == null) return;
		transform.localPosition = _originPosition;
		transform.localRotation = _originRotation;
		transform.localScale = _originScale;
	}
}
