/*
 * Each frame, rotates the transform about world or local axes by curve(runTime) × valueScale ×
 * frameTime degrees per axis, skipping axes whose scale is 0. For example, valueScale.y 90 with
 * curve value 1 and frameTime 0.02 turns 1.8 degrees.
 */
using UnityEngine;

public class HEffectRotation : HEffectBase
{
	public bool worldSpace = false;
	public AnimationCurve curve = AnimationCurve.Linear(0f, 0f, 1, 1);
	public Vector3 valueScale = Vector3.zero;
	
	protected Quaternion _originValue;
	
	protected override void Start ()
	{
		base.Start();
		if (this.worldSpace)
			this._originValue = this._transCache.rotation;
		else
			this._originValue = this._transCache.localRotation;
	}
	
	protected override void _Run (float runTime,float frameTime)
	{
		float progress = this.curve.Evaluate(runTime);
		this._transCache.Rotate(
			valueScale[0] == 0 ? 0 : progress * valueScale[0] * frameTime,
			valueScale[1] == 0 ? 0 : progress * valueScale[1] * frameTime,
			valueScale[2] == 0 ? 0 : progress * valueScale[2] * frameTime,
			this.worldSpace ? Space.World : Space.Self);
	}
	
	public override void Restore ()
	{
		base.Restore();
	}
}
