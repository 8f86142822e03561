/*
 * Hands one resource's package download to one of two loaders, picked by the static userCURL flag:
 * a SandyLoaderPKGCURL when it is true, otherwise a SandyLoaderPKG. load cleans the URLs in the
 * resource data, keeps that data, and passes it on. Every other method re-reads the flag when
 * called, creating the chosen loader if needed, then forwards to it.
 */
using UnityEngine;

public class SandyLoadPKGManager : RalreLinComponent
{
	/// <summary>
	/// Static, so one setting covers every manager, and it is read again on each call rather than
	/// fixed when load runs.
	/// </summary>
	public static bool userCURL = false;

	public SandyLoaderPKG pkgLoader;

	public SandyLoaderPKGCURL pkgCURL;

	/// <summary>
	/// Gives an empty string rather than null while resData is null.
	/// </summary>
	public string url
	{
		get
		{
			if (this.resData != null)
			{
				return this.resData.url;
			}
			return string.Empty;
		}
	}

	public void load(ResTempData _resData)
	{
		this.resData = _resData;
        // Both URLs go through remove2Line before either loader sees the data.
        this.resData.url = StringUtils.remove2Line(this.resData.url);
        this.resData.clientURL = StringUtils.remove2Line(this.resData.clientURL);
		if (SandyLoadPKGManager.userCURL)
		{
			if (this.pkgCURL == null)
			{
				this.pkgCURL = new SandyLoaderPKGCURL();
			}
			// The loader gets its manager reference before load is called on it.
			this.pkgCURL.manager = this;
			this.pkgCURL.load(this.resData);
		}
		else
		{
			if (this.pkgLoader == null)
			{
				this.pkgLoader = new SandyLoaderPKG();
			}
			this.pkgLoader.manager = this;
			this.pkgLoader.load(this.resData);
		}
	}

	/// <summary>
	/// If no loader exists yet, a new one is created so the call does not hit a null reference.
	/// </summary>
	public void stop()
	{
		if (SandyLoadPKGManager.userCURL)
		{
			if (this.pkgCURL == null)
			{
				this.pkgCURL = new SandyLoaderPKGCURL();
			}
			this.pkgCURL.stop();
		}
		else
		{
			if (this.pkgLoader == null)
			{
				this.pkgLoader = new SandyLoaderPKG();
			}
			this.pkgLoader.stop();
		}
	}

	public void resume()
	{
		if (SandyLoadPKGManager.userCURL)
		{
			if (this.pkgCURL == null)
			{
				this.pkgCURL = new SandyLoaderPKGCURL();
			}
			this.pkgCURL.resume();
		}
		else
		{
			if (this.pkgLoader == null)
			{
				this.pkgLoader = new SandyLoaderPKG();
			}
			this.pkgLoader.resume();
		}
	}

	public void pause()
	{
		if (SandyLoadPKGManager.userCURL)
		{
			if (this.pkgCURL == null)
			{
				this.pkgCURL = new SandyLoaderPKGCURL();
			}
			this.pkgCURL.pause();
		}
		else
		{
			if (this.pkgLoader == null)
			{
				this.pkgLoader = new SandyLoaderPKG();
			}
			this.pkgLoader.pause();
		}
	}

	public void Reset()
	{
		if (SandyLoadPKGManager.userCURL)
		{
			if (this.pkgCURL == null)
			{
				this.pkgCURL = new SandyLoaderPKGCURL();
			}
			this.pkgCURL.Reset();
		}
		else
		{
			if (this.pkgLoader == null)
			{
				this.pkgLoader = new SandyLoaderPKG();
			}
			this.pkgLoader.Reset();
		}
	}

	/// <summary>
	/// Reports only on the loader the flag currently selects.
	/// </summary>
	public bool isDownloading()
	{
		if (SandyLoadPKGManager.userCURL)
		{
			if (this.pkgCURL == null)
			{
				this.pkgCURL = new SandyLoaderPKGCURL();
			}
			return this.pkgCURL.isDownloading();
		}
		if (this.pkgLoader == null)
		{
			this.pkgLoader = new SandyLoaderPKG();
		}
		return this.pkgLoader.isDownloading();
	}

	public string getError()
	{
		if (SandyLoadPKGManager.userCURL)
		{
			if (this.pkgCURL == null)
			{
				this.pkgCURL = new SandyLoaderPKGCURL();
			}
			return this.pkgCURL.getError();
		}
		if (this.pkgLoader == null)
		{
			this.pkgLoader = new SandyLoaderPKG();
		}
		return this.pkgLoader.getError();
	}
}
