/*
 * SandyComponent subclass with only an empty constructor.
 */
using DG.Tweening;

public class SandyToolTip : SandyComponent {
	public SandyToolTip()
	{
	}
}
