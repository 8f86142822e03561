/*
 * MonoBehaviour with no members; attaching it adds no behaviour of its own.
 */
using UnityEngine;
using ElviLix;

public class GameMediator : MonoBehaviour {
}
