/*
 * Empty component class with no behaviour of its own.
 */
using UnityEngine;

public class SandyFloatTip : SandyComponent
{

}
