/*
 * Declares an empty SandyComponent subclass that adds no behaviour.
 */
using UnityEngine;

/**		
 *******  **骨骼动画控制************
 * ****************************** */



public class SandyMotion_bone : SandyComponent{
	public SandyMotion_bone (){
		
	}
}
