using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class HEffectUVAnim : HEffectBase
{
	protected Vector2 _originValue;
	public Vector2 speed;

	private Vector2 _offset;
	
	private Material _material;
	
	protected override void Start ()
	{
		base.Start();
		// Renderer.material gives this renderer its own material copy, which OnDestroy destroys.
		this._material = this.GetComponent<Renderer>().material;
		this._originValue = this._material.mainTextureOffset;
	}
	
	protected override void _Run (float runTime,float frameTime)
	{
		// Only the fractional part of the offset is kept. Example: speed 0.3 at runTime 5 gives
		// 1.5, which becomes 0.5. Negative values stay in (-1, 0] because the cast truncates
		// toward zero.
		this._offset = runTime * this.speed;
		this._offset.x -= (int)this._offset.x;
		this._offset.y -= (int)this._offset.y;
		this._material.mainTextureOffset = this._offset;
	}
	protected void OnDestroy()
	{
		Destroy(this._material);
	}
	
	public override void Restore ()
	{
		base.Restore();
		// A child that has not started yet has no material of its own; its Start reads the offset.
		if (this._material != null) this._material.mainTextureOffset = this._originValue;
	}
}
