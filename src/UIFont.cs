#pragma warning disable 1591
using UnityEngine;

/// <summary>
/// Holds a Font reference; Start only writes a trace line.
/// </summary>
public class UIFont : SandyMonoBehaviour
{

	public Font font;

	// Use this for initialization
	void Start()
	{

		SandyMonoBehaviour.trace("111");

	}

}
