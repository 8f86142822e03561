/*
 * Static helpers for Unity UI hierarchies, built mostly on Transform, CanvasRenderer and the
 * project's SandyPanel sizes. They cover parenting and copying objects, depth-first name search,
 * layer and visibility changes, summed child sizes, world-to-UI conversion, sibling ordering,
 * texture capture, and cleanup of objects under SandyCore's deleted-objects node. Several helpers
 * read SandyCore globals: uiRoot, uiCamera and getdelObjs. The shared static state is the pair of
 * counters filled by statisticsGameObject and the font text cached by FixBrokenWord.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

public class SandyUITools {
	/// <summary>
	/// Both counters are overwritten by every statisticsGameObject call.
	/// </summary>
	public static int gameobjectCodeTotal;
	public static int gameobjectTotal = 0;

	/// <summary>
	/// Once this holds text, FixBrokenWord skips loading and font requests.
	/// </summary>
	private static string chineseTxt;
	
	public static Transform getDragRoot() {
		return SandyCore.uiRoot.gameObject.transform;
	}
	
	public static GameObject copy(GameObject ob) {
		// Without a parent argument the clone lands at the scene root, while copyAndAdd parents it
		// during instantiation.
		Transform d = UnityEngine.Object.Instantiate (ob.transform);
		return d.gameObject;
	}

	public static GameObject copyAndAdd(GameObject ob, Transform par) {
		Transform d = UnityEngine.Object.Instantiate (ob.transform, par);
		return d.gameObject;
	}
	
	public static ResTempData createResData() {
		ResTempData d = new ResTempData ();
		d.scene = SandySceneEnum.scene50;
		return d;
	}
	
	public static float getHeight() {
		// This always returns 0.
		return 0f;
	}
	
	// 获取资源删除的数据
	public static ResTempData createDeleteData() {
		ResTempData d = new ResTempData ();
		d.scene = SandySceneEnum.scene70;
		return d;
	}
	

	// 得到组件sprite图片在面板上的尺寸
	public static Vector2 getSpriteSize(GameObject ob) {
		// A zero vector is returned when the object has no SandyComponent.
		Vector2 v = new Vector2();
		SandyComponent cw = ob.GetComponent<SandyComponent> ();
		if (cw == null)
			return v;
		
		v.x = cw.width;
		v.y = cw.height;
		return v;
	}
	
	// 把child组件挂载在par组件上
	public static void addChild(GameObject child, GameObject par, bool inited = true) {
		addChild (child, par.transform, inited);
	}
	
	public static void addChild(GameObject child, Transform par, bool inited = true) {
		// With worldPositionStays false the local values are kept, and inited then resets them to
		// identity under the new parent.
		child.transform.SetParent (par,false);
		if (inited) {
			child.transform.localPosition = Vector3.zero;
			child.transform.localScale = Vector3.one;
			child.transform.localRotation = Quaternion.identity;	
		}
	}
	
	/// <summary>
	/// The search is depth-first: the current node is checked first, then each child's name before
	/// descending into it. For a root whose children are B (holding C) and D named C, the C under B
	/// is returned. The result is null when nothing matches.
	/// </summary>
	public static Transform findChildByName(Transform current, string name) {
		if (current.name == name) {
			return current;
		}
		
		Transform d = null;
		for (int i = 0; i < current.childCount; i ++) {
			Transform t = current.GetChild(i);
			if (t.name == name) {
				return t;
			}

			d = findChildByName(t, name);
			if (d != null)
				return d;
		}
		
		return d;
	}
	
	// 设置ui组件的大小
	public static void setUIPanelSize(SandyPanel panel, float w, float h) {
		panel.width = w;
		panel.height = h;
	}
	
	public static void setUIPanelSize(SandyPanel panel, Vector2 v) {
		panel.width = v.x;
		panel.height = v.y;
	}
	
	
	// 场景坐标转为UI坐标
	public static Vector3 getGameobjectScreenPoint(Vector3 pos) {
		// The viewport point is mapped to centred reference coordinates. With a 1920x1080
		// reference, viewport (0.75, 0.5) gives (1440 - 960, 540 - 540) = (480, 0), and z is
		// always 0.
		float sw = SandyCore.uiRoot.getCanvsScaler().referenceResolution.x;
		float sh = SandyCore.uiRoot.getCanvsScaler().referenceResolution.y;
		Vector3 np = SandyCore.uiCamera.WorldToViewportPoint (pos);
		Vector3 s = new Vector3 (np.x * sw - sw * 0.5f, np.y * sh - sh * 0.5f, 0);
		return s;
	}
	
	public static Vector3 screenToNguiPoint(GameObject gameObject, Vector3 pos) {
		// The position is returned unchanged and gameObject is ignored.
		return pos;
	}
	
	// 根据子控件的大小得到容器的尺寸，纵向排列
	public static Vector2 getSpriteSizeInVertical(Transform wid) {
		// Heights are summed, while the width comes from the last child. Every child needs a
		// SandyPanel, and no children gives a zero vector.
		int c = wid.gameObject.transform.childCount;
		Vector2 v = new Vector2 ();
		for (int i = 0; i < c; i ++) {
			Transform t = wid.gameObject.transform.GetChild (i);
			SandyPanel sw = t.gameObject.GetComponent<SandyPanel> ();
			v.x = sw.width;
			v.y += sw.height;
		}
		return v;
	}
	
	/// <summary>
	/// Widths are summed and the height comes from the last counted child. With needShow, children
	/// inactive in the hierarchy are skipped.
	/// </summary>
	public static Vector2 getSpriteSizeInHorizontal(Transform wid, bool needShow = false) {
		int c = wid.gameObject.transform.childCount;
		Vector2 v = new Vector2 ();
		for (int i = 0; i < c; i ++) {
			Transform t = wid.gameObject.transform.GetChild (i);
			SandyPanel sw = t.gameObject.GetComponent<SandyPanel> ();
			if (needShow) {
				if (t.gameObject.activeInHierarchy) {
					v.x += sw.width;
					v.y = sw.height;
				}
			} else {
				v.x += sw.width;
				v.y = sw.height;
			}
		}
		return v;
	}
	
	// 提前ui
	public static void BringForward (GameObject obj)
	{
		UGUITools.BringForward(obj);
	}

    public static void BringForwardInsert(GameObject obj, GameObject top)
    {
        if (obj == null || top == null)
        {
            return;
        }

        int topID = top.transform.GetSiblingIndex();
        int objID = obj.transform.GetSiblingIndex();
        // If obj already sits directly after top, nothing changes. Otherwise obj is moved to the
        // index after top's current one.
        if(objID == topID + 1)
        {
            return;
        }
        obj.transform.SetSiblingIndex(topID + 1);
    }

    public static GameObject GetTopContainerGameObject()
    {
        // Null is returned when the popup manager reports no top container.
        SandyPanel panel = SandyPopupwinManager.Instance().getTopContainerComp();
        if(panel == null)
        {
            return null;
        }
        return panel.gameObject;
    }
	
	// 改变ui深度
	public static void AdjustDepth (GameObject obj, int n)
	{
		UGUITools.AdjustDepth(obj,n);
	}
	
	// 判断scale是不是相同的
	static bool IsUniform (Vector3 scale)
	{
		// Mathf.Approximately tolerates float rounding, so uniform means x matches both y and z
		// within that tolerance.
		return Mathf.Approximately(scale.x, scale.y) && Mathf.Approximately(scale.x, scale.z);
	}
	
	public static GameObject createDontDestroyGameObject() {
		GameObject d = new GameObject ();
		// The object survives scene loads until destroyed explicitly.
		UnityEngine.Object.DontDestroyOnLoad (d);
		return d;
	}
	
	// 设置物体为某个层级，同时设置所有的子物体都为这个层级
	public static void setAllChildLayer(GameObject obj, int l) {
		// Recursion sets the layer on the whole subtree, including obj itself.
		if (obj == null)
			return;
		
		obj.layer = l;
		int c = obj.transform.childCount;
		for(int i = 0; i < c; i ++) {
			GameObject f = obj.transform.GetChild(i).gameObject;
			f.layer = l;
			setAllChildLayer(f, l);
		}
	}
	
	public static void setAllChildVisible(GameObject obj, bool v) {
		if (obj == null)
			return;

		// Only direct children are toggled; obj itself and deeper descendants keep their own
		// active flags.
		int c = obj.transform.childCount;
		for(int i = 0; i < c; i ++) {
			GameObject f = obj.transform.GetChild(i).gameObject;
			f.SetActive(v);
		}
	}
	
	public static void setAllChildVisible(Transform obj, bool v) {
		if (obj == null)
			return;
		
		int c = obj.transform.childCount;
		for(int i = 0; i < c; i ++) {
			GameObject f = obj.transform.GetChild(i).gameObject;
			f.SetActive(v);
		}
	}
	
	public static Texture2D captureScreen() {
		int sw = Screen.width;
		int sh = Screen.height;
		
		Texture2D tx = new Texture2D (sw, sh, TextureFormat.ARGB4444, false);
		// The full screen is read from the current render target into a 4-bit-per-channel texture,
		// and Apply uploads it.
		tx.ReadPixels (new Rect (0, 0, sw, sh), 0, 0);
		tx.Apply ();
		
		return tx;
	}

	public static Texture2D copyTexture2D(Texture2D td) {
		if (td == null)
			return null;
				
		int w = td.width;
		int h = td.height;
		// A zero-sized source returns null. GetPixels needs a CPU-readable source texture.
		if (w == 0 || h == 0)
			return null;

		Texture2D tx = new Texture2D (w, h, TextureFormat.ARGB4444, false);
		tx.SetPixels (td.GetPixels());
		tx.Apply ();
		return tx;
	}

	/// <summary>
	/// 获得物件的路径，包含自己的名子
	/// </summary>
	/// <param name="transform">Transform.</param>
    public static string GetGameObjectPath(Transform transform)
    {
        // Names are prepended while walking up, so a button under Panel under Root gives
        // Root/Panel/Button.
        string path = transform.name;
        while (transform.parent != null)
        {
            transform = transform.parent;
            path = transform.name + "/" + path;
        }
        return path;
    }

	// 是否是popup中的组件
	public static bool isInPopwin(GameObject ob) {
		// The walk tests parents, not ob itself. It stops with false at the root or at a parent
		// named UI Root, and with true at popwinContainer.
		if (ob.transform.parent == null)
			return false;
        
		if (ob.transform.parent.name == "UI Root")
			return false;

        if (ob.transform.parent.name == "popwinContainer")
            return true;

        return isInPopwin(ob.transform.parent.gameObject);
	}
	
	// 通过class的名子创建组件
    public static Component createGameObject(GameObject parent, string bind)
    {
        GameObject childGameObject = new GameObject();
        childGameObject.transform.localPosition = Vector3.zero;
        childGameObject.transform.localScale = Vector3.one;
        childGameObject.transform.localRotation = Quaternion.identity;
        // Assigning parent keeps the world pose, so the local values set above change relative to
        // the new parent. Type.GetType must resolve bind.
        childGameObject.transform.parent = parent.transform;

        return childGameObject.AddComponent(Type.GetType(bind));
    }
	
	// 通过class的名子来绑定GameObject
    public static Component addGameObjectComponent(GameObject go, string compName)
    {
        return go.AddComponent(Type.GetType(compName));
    }
	
	// copy组件信息
	public static void copyGameObjectInfo(GameObject obj1, GameObject obj2) {
		// Only local position, scale and rotation are copied.
		obj1.transform.localPosition = obj2.transform.localPosition;
		obj1.transform.localScale = obj2.transform.localScale;
		obj1.transform.localRotation = obj2.transform.localRotation;
	}
	

    // 得到两个点中的指定点位置
    public static Vector3 GetBetweenPoint(Vector3 start, Vector3 end, float distance)
    {
        // The distance is not clamped: from the origin towards (10, 0, 0), a distance of 15 gives
        // (15, 0, 0). Equal points normalise to zero and return start.
        Vector3 direction = (end - start).normalized;
        return direction * distance + start;
    }
	
	// 得到子组件的个数
	public static int getChildCount(Transform tr) {
		int c = tr.childCount;
		return c;
	}
	
	public static void copyGameObjectInfo(Transform tr1, Transform tr2) {
		tr1.localPosition = tr2.localPosition;
		tr1.localRotation = tr2.localRotation;
		// The world assignments override the local ones just set, so tr1 ends with tr2's world
		// position and rotation. Scale is not copied.
		tr1.position = tr2.position;
		tr1.rotation = tr2.rotation;
	}
	
	public static void printAllAssetBundle(AssetBundle ab) {
		// Only GameObject assets are loaded and logged.
		UnityEngine.Object[] allobs = ab.LoadAllAssets(typeof(GameObject));
		for(int i=0; i<allobs.Length; i++) {
			SandyDebug.Log("+++", allobs[i]);
		}
	}

	public static void statisticsGameObject(GameObject obj) {
		gameobjectTotal = 0;
		gameobjectCodeTotal = 0;
		// The root counts as 1 and each level adds its child count. A root with two children that
		// each have one child gives 1 + 2 + 1 + 1 = 5, with MonoBehaviours summed over the same
		// objects.
		gameobjectTotal ++;
		
		_statisticsGameObject (obj);
	}
	
	private static void _statisticsGameObject(GameObject obj) {
		gameobjectCodeTotal += obj.GetComponents(typeof(MonoBehaviour)).Length;
		
		int c = obj.transform.childCount;
		gameobjectTotal += c;
		for(int i = 0; i < c ; i ++) {
			_statisticsGameObject(obj.transform.GetChild(i).gameObject);
		}
	}
	
	/// <summary>
	/// 如果有乱码那么就调用一下这个方法，方法会把所有的字读一遍只为预缓存
	/// </summary>
	public static void FixBrokenWord()
	{
		if (string.IsNullOrEmpty(chineseTxt))
		{
			// The character list is loaded from Resources once, and the system font is asked to
			// place all of those characters in its texture in advance.
			TextAsset ta = Resources.Load ("config/fontTxt") as TextAsset;
			chineseTxt = ta.ToString();
			Debug.Log("font>" + chineseTxt.Length);
            SandyLuaIO.sysFont.RequestCharactersInTexture(chineseTxt);
		}
	}
	
	public static void showUI(Transform tf) {
		// Inactive children are included. Only renderer alpha changes, not active state or
		// raycasting.
		CanvasRenderer [] crs = tf.GetComponentsInChildren<CanvasRenderer>(true);
		foreach (CanvasRenderer cr in crs) {
			cr.SetAlpha(1f);
		}
	}
	
	public static void hideUI(Transform tf) {
		CanvasRenderer [] crs = tf.GetComponentsInChildren<CanvasRenderer>(true);
		foreach (CanvasRenderer cr in crs) {
			cr.SetAlpha(0f);
		}
	}
	
	public static void disposeDelobs() {
		// Children are collected first and then destroyed. Destroy takes effect after the current
		// update, so the hierarchy is unchanged while the loops run.
		List<Transform> allTf = new List<Transform>();
		int c = SandyCore.getdelObjs().childCount;
		for(int i = 0; i < c; i ++) {
			allTf.Add(SandyCore.getdelObjs().GetChild(i));
		}
		for(int i = 0; i < allTf.Count; i ++) {
			UnityEngine.Object.Destroy(allTf[i].gameObject);
		}
		allTf.Clear();
	}
	
	public static void hideAllDelobs() {
		// Children are only deactivated and stay under the deleted-objects node.
		List<Transform> allTf = new List<Transform>();
		int c = SandyCore.getdelObjs().childCount;
		for(int i = 0; i < c; i ++) {
			allTf.Add(SandyCore.getdelObjs().GetChild(i) );
		}
		for(int i = 0; i < allTf.Count; i ++) {
			allTf[i].gameObject.SetActive(false);
		}
	}
}
