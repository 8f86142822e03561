/*
 * Applies order as the sort order on Start or when reflash is called. UI objects get an
 * override-sorting Canvas, added if absent; other objects set it on every child Renderer,
 * including inactive ones.
 */
#pragma warning disable 1591
using UnityEngine;

public class UIDepth : MonoBehaviour
{
	public int order;
	public bool isUI = true;

	// Use this for initialization
	void Start()
	{
		this.reflash();
	}

	public void reflash()
	{
		if (this.isUI)
		{
			Canvas canvas = this.GetComponent<Canvas>();
			if (canvas == null)
			{
				canvas = this.gameObject.AddComponent<Canvas>();
			}

			canvas.overrideSorting = true;
			canvas.sortingOrder = this.order;
		}
		else
		{
			Renderer[] rs = this.GetComponentsInChildren<Renderer>(true);
			foreach (Renderer r in rs)
			{
				r.sortingOrder = this.order;
			}
		}
	}

}
