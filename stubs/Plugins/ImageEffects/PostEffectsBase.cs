// Stand-in of the Standard Assets image-effect base class PostEffectsBase: a plain MonoBehaviour,
// nothing is rendered.
using UnityEngine;

public class PostEffectsBase : MonoBehaviour
{
}
