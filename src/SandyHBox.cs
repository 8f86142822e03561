/*
 * Lays a container's active content out as one row by fixing its GridLayoutGroup to a single row,
 * and gives it the non-scrolling selection mode.
 */
using UnityEngine;

using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening.Core;

public class SandyHBox : SandyContainerComponent
{
	protected override void setLayout()
	{
		GridLayoutGroup component = getActiveContent().GetComponent<GridLayoutGroup>();
		SandyDebug.Assert(component != null, "SandyHBox GridLayoutGroup is null");
		
		if (component != null)
		{
			component.constraint = GridLayoutGroup.Constraint.FixedRowCount;
			component.constraintCount = 1;
		}
	}
	
	protected override void createSelectWarpMode()
	{
		selectWrap = new SandySelectWarpNoScoll(this);
	}

}
