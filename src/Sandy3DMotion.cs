/*
 * Declares an empty behaviour type that derives from SandyMonoBehaviour and has no members of its
 * own.
 */
#pragma warning disable 1591
using UnityEngine;
using UnityEngine.UI;

public class Sandy3DMotion : SandyMonoBehaviour
{
}
