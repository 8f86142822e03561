/*
 * Plays a sprite sheet by picking one tile of a tilingX by tilingY grid from runTime and fps, then
 * writing that tile's offset and scale into the renderer's material. Restore makes the next frame
 * rewrite the UV.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
[RequireComponent(typeof(MeshFilter))]
public class HEffectSpriteAnim : HEffectBase
{
	public enum PLAYMODE{
		DEFAULT,//默认顺序播放
		INVERSE,//默认倒叙
		PINGPONG,//默认往复（先顺序再倒叙）
	}
	public PLAYMODE playMode = PLAYMODE.DEFAULT;
	public int tilingX = 2;
	public int tilingY = 2;
	public float fps = 1f;
	private int _frameCount;
	private Vector2 _tileSize;
	private int _lastIndex;

	private MeshFilter _meshFileter;
	private Renderer _render;
	private Vector2 _materialTiling;
	private Vector2 _materialOffset;
	
	private Mesh _mesh;
	private Material _material;
	
	protected override void Start ()
	{
		base.Start();
		this._frameCount = this.tilingX * this.tilingY;
		this._tileSize = new Vector2(1f/this.tilingX,1f/this.tilingY);
		this._lastIndex = -1;
		this._render = (Renderer)this.gameObject.GetComponent(typeof(Renderer));
		this._meshFileter = (MeshFilter)this.gameObject.GetComponent(typeof(MeshFilter));
		this._materialTiling = this._render.material.mainTextureScale;
		this._materialOffset = this._render.material.mainTextureOffset;
	}
	
	protected override void _Run (float runTime ,float frameTime)
	{
		// With a 2x2 grid (4 frames), DEFAULT cycles 0,1,2,3 and INVERSE cycles 3,2,1,0. PINGPONG
		// runs over 8 steps as 0,1,2,3,3,2,1,0; step 5 gives 5 % 8 = 5, then 4-1-(5%4) = 2.
		int index = (int)(runTime * this.fps);
		int i = 0;
		switch(playMode){
		case PLAYMODE.DEFAULT:
			i = index%this._frameCount;
			break;
		case PLAYMODE.INVERSE:
			i = this._frameCount - 1 - (index%this._frameCount);
			break;
		case PLAYMODE.PINGPONG:
			i = index % (this._frameCount*2);
			if(i >= _frameCount){
				i = this._frameCount - 1 - (i % _frameCount);
			}
			break;
		}
		// The UV is written only when the frame changes; _lastIndex starts at -1, so the first
		// frame writes tile 0.
		if (i == this._lastIndex)
			return;
		this._lastIndex = i;
		int x = i % this.tilingX;
		// Tiles run left to right from the top row, so y is flipped: in a 2x2 grid, tile 0 gets
		// offset (0, 0.5) and tile 2 gets (0, 0).
		int y = i / this.tilingX;
		Vector2 offset = new Vector2(
			x * this._tileSize.x,
			1f-this._tileSize.y - y * this._tileSize.y);
		this.ModifyUV(offset);
	}
	
	private void ModifyUV(Vector2 offset)
	{
		if (this._material == null)
			this._material = this._render.material;

		this._material.mainTextureOffset =offset;
		this._material.mainTextureScale = this._tileSize;
	}
	
	protected void OnDestroy()
	{
		if (this._material)
			Destroy(this._material);
		if (this._mesh)
			Destroy(this._mesh);
	}
	
	public override void Restore ()
	{
		base.Restore();
		this._lastIndex = -1;
	}

}
