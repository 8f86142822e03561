/*
 * Holds the state of one loaded resource and releases it. The state is the cleaned URL and asset
 * id, the AssetBundle, the objects taken from it (texture, clip, text, GameObject) and the WWW or
 * UnityWebRequest handle that fetched it. Loading code fills the public fields and hands the
 * bundle over through setAsset or loadABComplete. disposeResData tears everything down in a fixed
 * order through unload and then dispose2, and clears every reference. resIdNoScene is the URL
 * without its query plus "/", and serves as the key in logs and when removing the async loader.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Base type whose Dispose does nothing until a subclass overrides it.
/// </summary>
public class DisposeData
{
	public virtual void Dispose()
	{
	}
}
public class ResData
{
	/// <summary>
	/// Static switch shared by every ResData; when false, unload never calls target.Dispose.
	/// </summary>
	public static bool enabled_targetDispose = true;
	public string url {
		get {
			return _url;
		}
		set {
			// Every assigned URL passes through StringUtils.remove2Line before storage, so reads
			// return the processed value rather than the raw input.
			this._url = StringUtils.remove2Line(value);
		}
	}
	/// <summary>
	/// Starts as string.Empty so getURL can call IndexOf before any URL is assigned.
	/// </summary>
	private string _url = string.Empty;
	public string assetId {
		get {
			return this._assetId;
		}
		set {
			this._assetId = StringUtils.remove2Line(value);
		}
	}
	private string _assetId;
	public UnityEngine.Object gameObj;
	public AssetBundle asset {
		get {
			return this._asset;
		}
		set {
			// Assigning null is refused and logged, and the previous bundle stays; dispose2 clears
			// the bundle by writing _asset directly.
			if (null == value)
			{
				SandyDebug.LogError(new object[]
				{
					"ResData asset have value",
					resIdNoScene
				});
				return;
			}
			this._asset = value;
		}
	}
	private AssetBundle _asset;
	public bool destroyOnChangeScene = true;
	public bool assetEnd;
	public bool isHttp;
	public bool loaderStep1_end;
	public UnityEngine.Object u3dObj;
	public AudioClip assetClip;
	public Texture2D assetTexure;
	public string assetText;
	public GameObject gameobject;
	public WWW wwwloader;
	public UnityWebRequest webRequest;
	public string atlas;
	public int type;
	public bool isSwf;
	public ResLoadScene loadScene;
	public string scene = SandySceneEnum.scene50;
	public float avoidTime = -1;
	public bool unloadAB = true;
	public void setAsset(AssetBundle ab)
	{
		this.asset = ab;
		return;
	}
	/// <summary>
	/// A null bundle returns at once, leaving asset and assetEnd unchanged; any other bundle is
	/// stored and marks assetEnd true.
	/// </summary>
	public void loadABComplete(AssetBundle ab)
	{
		if (null == ab)
		{
			return;
		}
		this.asset = ab;
		if (null != ab)
		{
			this.assetEnd = true;
		}
		else
		{
			this.assetEnd = false;
		}
	}
	public AssetBundle getAsset()
	{
		return this.asset;
	}
	/// <summary>
	/// Loads through the held bundle; when no bundle is held, the resource id is logged before the
	/// call.
	/// </summary>
	public AssetBundleRequest LoadAssetAsync(string _assetId, Type type)
	{
		if (null == this.asset)
		{
			SandyDebug.LogError(new object[]
			{
				"asset not find1",
				resIdNoScene
			});
		}
		return this.asset.LoadAssetAsync(_assetId, type);
	}
	public UnityEngine.Object LoadAsset(string _assetId, Type type)
	{
		if (null == this.asset)
		{
			SandyDebug.LogError(new object[]
			{
				"asset not find2",
				resIdNoScene
			});
		}
		return this.asset.LoadAsset(_assetId, type);
	}
	public string logs()
	{
		return this.resIdNoScene;
	}
	/// <summary>
	/// Set just before target.Dispose runs, so a later unload does not dispose the same target
	/// again.
	/// </summary>
	private bool targetDispose;
	public string poolSign;
	/// <summary>
	/// Always reports true; all of the work happens in unload.
	/// </summary>
	public bool disposeResData(ResLoadAssetBundle rlab)
	{
		this.unload(true, rlab);
		return true;
	}
	/// <summary>
	/// Order is atlas, async loader, texture, clip, then bundle and handles (dispose2), then
	/// target, then GameObject, and finally all references are cleared.
	/// </summary>
	private void unload(bool unloadAllLoadedObjects = false, ResLoadAssetBundle rlab = null)
	{
		SandyDebug.loadLog(new object[]
		{
			"Dispose res,",
			resIdNoScene,
			null != this.asset,
			null != this.target,
			null != this.assetTexure,
			null != this.assetClip,
			null != this.u3dObj,
			rlab.frame,
			rlab.dispose_total,
			this.targetDispose,
			ResData.enabled_targetDispose,
			ResManager.laterDisposeResBool,
			this.async,
			this.loadFromAB
		});
		if (!string.IsNullOrEmpty(this.atlas))
		{
			SandyThemeManager.removeAtlas(this.atlas);
		}
		// Async resources are dropped from BundleGroupLoaderTask under resIdNoScene; the flag
		// passed is true when the resource did not come from an AssetBundle.
		if (this.async)
		{
			BundleGroupLoaderTask.removeLoader(this.resIdNoScene, !this.loadFromAB);
		}
		// HTTP textures go to Object.Destroy. Other textures go to Resources.UnloadAsset, unless
		// type is Texture2D_t with no atlas, in which case the texture is only dereferenced.
		if (null != this.assetTexure)
		{
			if (this.isHttp)
			{
				// Exceptions are swallowed so one failed release does not stop the rest of the
				// teardown.
				try
				{
					UnityEngine.Object.Destroy(this.assetTexure);
				}
				catch (Exception)
				{
				}
			}
			else if (this.type != U3dObjectEnum.Texture2D_t || !string.IsNullOrEmpty(this.atlas))
			{
				try
				{
					Resources.UnloadAsset(this.assetTexure);
				}
				catch (Exception)
				{
				}
			}
		}
		this.assetTexure = null;
		this.assetText = string.Empty;
		if (null != this.assetClip)
		{
			try
			{
				Resources.UnloadAsset(this.assetClip);
			}
			catch (Exception)
			{
			}
		}
		this.assetClip = null;
		this.dispose2();
		// The target is disposed at most once, and only while the global switch allows it.
		if (null != this.target && !this.targetDispose && ResData.enabled_targetDispose)
		{
			this.targetDispose = true;
			// The exact type must be SandyLoader, so subclasses do not call log2; this happens
			// only on PC.
			if (ToolUtils.isPC() && this.target.GetType() == typeof(SandyLoader))
			{
				(this.target as SandyLoader).log2();
			}
			this.target.Dispose();
		}
		if (null != this.gameobject)
		{
			try
			{
				UnityEngine.Object.Destroy(this.gameobject);
			}
			catch (Exception)
			{
			}
		}
		// References are cleared even when the destroy above threw.
		this.gameobject = null;
		this.target = null;
		this.u3dObj = null;
		this.data = null;
		this.gameObj = null;
	}
	public void disposeAB()
	{
		if (!this.unloadAB)
		{
			return;
		}
	}
	private void dispose2()
	{
		// Only non-async bundles are unloaded here. In the editor Unload(false) keeps objects
		// already loaded from the bundle; on device Unload(true) destroys them as well.
		if (null != this.asset && !this.async)
		{
			if (ToolUtils.isEditor())
			{
				this.asset.Unload(false);
			}
			else
			{
				this.asset.Unload(true);
			}
		}
		// Writes the backing field because the asset setter refuses null.
		this._asset = null;
		try
		{
			if (null != this.wwwloader)
			{
				this.wwwloader.Dispose();
			}
			this.wwwloader = null;
		}
		catch (Exception)
		{
		}
		try
		{
			if (null != this.webRequest)
			{
				this.webRequest.Dispose();
			}
			this.webRequest = null;
		}
		catch (Exception)
		{
		}
	}
	public bool fromAssetLoader;
	/// <summary>
	/// The @ prefix lets the keyword-like name async be used as a field name.
	/// </summary>
	public bool @async;
	public IResManage target;
	public object data;
	public bool loadFromAB;
	public string resIdNoScene {
		get {
			return this.getResIdNoAsset();
		}
	}
	/// <summary>
	/// Examples: URL "a/b.ab?v=3" gives "a/b.ab/"; an empty URL with an assetId gives "/"; both
	/// empty give "". A non-empty URL always yields URL + "/" whatever assetId holds.
	/// </summary>
	private string getResIdNoAsset()
	{
		if (string.IsNullOrEmpty(this.getURL()))
		{
			if (string.IsNullOrEmpty(this.assetId))
			{
				return string.Empty;
			}
			return "/";
		}
		else
		{
			if (string.IsNullOrEmpty(this.assetId))
			{
				return this.getURL() + "/";
			}
			return this.getURL() + "/";
		}
	}
	/// <summary>
	/// Keeps only the text before the first '?', for example "x.png?t=1" becomes "x.png".
	/// </summary>
	private string getURL()
	{
		if (this.url.IndexOf('?') != -1)
		{
			return this.url.Split(new char[]
			{
				'?'
			})[0];
		}
		return this.url;
	}
}
