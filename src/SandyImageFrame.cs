/*
 * Plays a frame animation on the attached RawImage by loading textures from Resources at path
 * source plus frame index, one frame per Update. Setting a new source unloads the old frames,
 * restarts at frame 0, shows that frame at once and forces alpha to 1. Loaded frames are cached in
 * order and reused on each loop; unload releases them and stops playback.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SandyImageFrame : SandyComponent {
	public int totalImage;

	private RawImage img;	
	private bool isPlaying;
	private bool child_dispose;

	private string _source = string.Empty;
	
	private List<Texture2D> cacheimgs = new List<Texture2D>();
	private int imgIndex = -1;

	public string source {
		get {
			return _source;
		}
		set {
			if(_source == value) {
				return;
			}
			_source = value;
			startLoad();
		}
	}
	
	private void startLoad() {
		if(img == null) {
			img = GetComponent<RawImage>();
		}
		// Without a frame count or a RawImage nothing starts, and the old frames stay loaded.
		if(totalImage == 0 || img == null) {
			return;
		}
		if(string.IsNullOrEmpty(_source)) {
			unload();
			return;
		}
		unload();
		imgIndex = 0;
		isPlaying = true;
		Update();
		if(img != null) {
			Color col = img.color;
			col.a = 1;
			img.color = col;			
		}
	}
	
	void Update() {
		if(imgIndex == -1 || !isPlaying) {
			return;
		}
		// Wraps after the last frame: with totalImage 3 the index runs 0, 1, 2, then resets to 0
		// and reads from the cache.
		if(imgIndex >= totalImage) {
			imgIndex = 0;
		}
		
		Texture2D texture;
		// The cache fills in index order, so a count not above the index means this frame was
		// never loaded; a missing resource is cached as null.
		if(cacheimgs.Count <= imgIndex) {
			texture = Resources.Load(_source + imgIndex,typeof(Texture2D)) as Texture2D;
			cacheimgs.Add(texture);
		}else {
			texture = cacheimgs[imgIndex];
		}
		img.texture = texture;
		imgIndex++;
	}
	
	public override void OnDestroy() {
		if(img != null) {
			img.texture = null;
		}
		img = null;
		base.OnDestroy();
	}
	
	public void unload() {
		stop();
		for(int i=0;i<cacheimgs.Count;i++){
			Resources.UnloadAsset(cacheimgs[i]);
		}
		cacheimgs.Clear();
	}
	public void play() {
		isPlaying = true;
		imgIndex = 0;
	}
	
	public void stop() {
		isPlaying = false;
		imgIndex = -1;
	}
	
	public override void Dispose () {
		// Repeated Dispose calls unload only once.
		if(child_dispose) {
			return;
		}
		child_dispose = true;
		unload();
		base.Dispose();
	}
	

}
