/*
 * A ResTempData subclass with no members of its own, so it carries only the base fields.
 */
using UnityEngine;

public class SandyGameCacheData : ResTempData
{
}
