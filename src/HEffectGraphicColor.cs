/*
 * Sets chosen channels of a UI Graphic's colour straight to a curve's value at run time divided by
 * period. enableWhich entries 0 to 3 pick red, green, blue and alpha, and the other channels keep
 * their current value. Restore writes back the colour read in Start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Graphic))]
public class HEffectGraphicColor : HEffectBase
{
	public float period = 1;
	public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);
	public bool[] enableWhich = new bool[4];

	private Graphic _graphic;
	private Color _originValue;

	protected override void Start()
	{
		base.Start();
		_graphic = GetComponent<Graphic>();
		_originValue = _graphic.color;
	}

	protected override void _Run(float runTime, float frameTime)
	{
		base._Run(runTime, frameTime);

		float offsetTime = runTime / period;
		float value = curve.Evaluate(offsetTime);

		Color color = _graphic.color;
		_graphic.color = new Color(enableWhich[0] ? value : color.r,
			enableWhich[1] ? value : color.g,
			enableWhich[2] ? value : color.b,
			enableWhich[3] ? value : color.a);
	}

	public override void Restore()
	{
		base.Restore();

		if (_graphic != null) _graphic.color = _originValue;
	}
}
