/*
 * A class with no members and no behaviour.
 */
using UnityEngine;

public class SandyObjectPool
{
}
