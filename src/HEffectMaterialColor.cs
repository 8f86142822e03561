/*
 * Fades chosen colour properties of this renderer's own material copy from their starting values
 * toward toColor, along a curve sampled at run time over period. Start finds the colour
 * properties, takes the renderer's instance material, and records each starting colour and its
 * difference to toColor, then applies time 0 at once. If any step finds nothing, _material stays
 * null and _Run does nothing. Each frame adds only the change per enabled channel, and OnDestroy
 * destroys the copy.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 简易版颜色动画
/// 自带material拷贝
/// </summary>
[RequireComponent(typeof(Renderer))]
public class HEffectMaterialColor : HEffectBase
{
	public float period = 1;
	public Color toColor = Color.white;
	public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);
	public bool[] enableWhich = new bool[4];
	public string[] propertyNames = new string[] { "_Color", "_TintColor", "_EmisColor", "_Color2", };

	protected Material _material;

	protected List<Color> _originValues = new List<Color>();
	protected List<string> _colNames = new List<string>();

	private List<Color> _beforeValues = new List<Color>();
	private List<Color> _deltaValues = new List<Color>();

	protected override void Start()
	{
		base.Start();

		if (_transCache == null)
		{
			return;
		}

		Renderer rend = _transCache.GetComponent<Renderer>();
		if (rend == null)
		{
			return;
		}
		if (rend.sharedMaterial == null)
		{
			return;
		}
		_colNames = GetMaterialColorName(rend.sharedMaterial);
		_material = rend.material;
		if (_material == null)
		{
			return;
		}
		for (int i = 0; i < _colNames.Count; ++i)
		{
			_originValues.Add(_material.GetColor(_colNames[i]));
			_beforeValues.Add(new Color(0, 0, 0, 0));
			// With an origin red of 0.2 and a toColor red of 1, the delta is 0.8, so a curve value
			// of 0.5 puts red at 0.6.
			_deltaValues.Add(toColor - _originValues[i]);
		}

		_Run(0, 0);
	}

	protected override void _Run(float runTime, float frameTime)
	{
		if (_material == null)
		{
			return;
		}

		base._Run(runTime, frameTime);
		float offsetTime = runTime / period;
		float value = curve.Evaluate(offsetTime);

		// add next value to previous
		for (int c = 0; c < _colNames.Count; ++c)
		{
			string colorName = _colNames[c];
			Color color = _material.GetColor(colorName);
			Color deltaColor = _deltaValues[c];
			for (int i = 0; i < 4; ++i)
			{
				color[i] += GetNextValue(i, deltaColor[i] * value, c);
			}
			_material.SetColor(colorName, color);
		}
	}

	private float GetNextValue(int which, float value, int index)
	{
		if (enableWhich[which])
		{
			// Color is a struct, so the copy is changed and then stored back into the list.
			Color beforeVals = _beforeValues[index];
			float offset = value - beforeVals[which];
			beforeVals[which] = value;
			_beforeValues[index] = beforeVals;
			return offset;
		}
		return 0;
	}

	public override void Restore()
	{
		base.Restore();
		for (int i = 0; i < _colNames.Count; ++i)
		{
			if (_material != null) _material.SetColor(_colNames[i], _originValues[i]);
			_beforeValues[i] = new Color(0, 0, 0, 0);
		}

		_Run(0, 0);
	}

	// 释放拷贝的Material
	protected void OnDestroy()
	{
		if (_material == null)
		{
			return;
		}

		Destroy(_material);
	}

	protected List<string> GetMaterialColorName(Material mat)
	{
		List<string> ret = new List<string>();
		// A single name is used even if the material lacks it; otherwise only the names the
		// material has are kept.
		if (propertyNames.Length == 1)
		{
			ret.Add(propertyNames[0]);
		}
		else
		{
			foreach (string s in propertyNames)
			{
				if (mat.HasProperty(s))
				{
					ret.Add(s);
				}
			}
		}
		return ret;
	}
}
