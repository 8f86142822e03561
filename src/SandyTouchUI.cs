/*
 * Declares SandyTouchUI, an empty SandyMonoBehaviour subclass with no members.
 */
using UnityEngine;
using UnityEngine.UI;

public class SandyTouchUI : SandyMonoBehaviour
{
}
