/*
 * Declares an empty subclass of the UI Image component that adds no members.
 */
#pragma warning disable 1591
using UnityEngine;
using UnityEngine.UI;

public class UIImage : Image
{

}
