/*
 * An empty MonoBehaviour that MouseScale derives from; it adds no members of its own.
 */
using UnityEngine;

public class MouseBase : MonoBehaviour
{

}
