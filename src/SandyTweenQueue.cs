using UnityEngine;

/// <summary>
/// A queue of tweens. The code only constructs it (TestDOTween) and calls nothing on it, so it holds
/// no more than SandyTweenBase does.
/// </summary>
public class SandyTweenQueue : SandyTweenBase {
	public SandyTweenQueue( GameObject ob, float _duration ):base(ob, _duration){
	}
}
