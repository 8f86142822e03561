/*
 * Declares an empty component type that derives from SandyComponent and adds no members.
 */
#pragma warning disable 1591
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SandyModelShowComp : SandyComponent
{
}
