// Stand-in of the DynamicBone asset's component: a plain MonoBehaviour (ModelInfoEditor only turns it
// on and off); no bones are simulated.
using UnityEngine;

public class DynamicBone : MonoBehaviour
{
}
