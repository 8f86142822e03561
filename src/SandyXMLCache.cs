/*
 * Keeps every awakened instance in a static list. dispose2 destroys all of their GameObjects and
 * then empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class SandyXMLCache : MonoBehaviour
{

    public static void dispose2()
    {
        for (int i = 0; i < caches.Count; i++)
        {
            // Destroy is deferred to the end of the frame, but the list is cleared at once, so no
            // stale entries are left behind.
            Destroy(caches[i].gameObject);
        }
        caches.Clear();
    }
	private void Awake()
    {
        caches.Add(this);
    }
	
	/// <summary>
	/// Static, so entries outlive scene loads until dispose2 runs.
	/// </summary>
	private static List<SandyXMLCache> caches = new List<SandyXMLCache>();

}
