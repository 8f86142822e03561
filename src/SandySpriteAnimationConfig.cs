/*
 * Holds a serialized array of sprites on a MonoBehaviour and has no logic.
 */
#pragma warning disable 1591
using UnityEngine;

public class SandySpriteAnimationConfig : MonoBehaviour
{
	[SerializeField]
	public Sprite[] sprites;
}
