/*
 * Holds one static GameObject, hoveredObject, which SandyModelRotation checks before starting a
 * drag.
 */
#pragma warning disable 1591
using UnityEngine;

public class UICamera : SandyMonoBehaviour
{
	public static GameObject hoveredObject;
}
