/*
 * Declares an empty component type that derives from SandyComponent and adds no members.
 */
#pragma warning disable 1591
using UnityEngine;

public class Sandy3DEffectInUIComp : SandyComponent
{
}
