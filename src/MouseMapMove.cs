/*
 * Drags a camera rig sideways by the horizontal mouse movement while the left button is held.
 * setTarget must be called first to give the bounds and the rig, and update has to be called by
 * other code, since it is not Unity's Update.
 */
using UnityEngine;

public class MouseMapMove : SandyMonoBehaviour 
{
	public delegate void EventCallback();

	public EventCallback mCachedCallback;
	
	//移动速度
	static private float speed = 0.01f;
	//其实是点击的位置
	private Vector2 first = Vector2.zero;
	//移动的位置
	private Vector2 second = Vector2.zero;
	private Vector3 minPos;
	private Vector3 maxPos;
	private GameObject cams;
	
	
	public void setTarget(Vector3 min,Vector3 max,GameObject _cams)
	{
		minPos = min;
		maxPos = max;
		cams = _cams;
	}
	public void update()
	{
		//先判断点击，这样可以减少每帧的update()
		if(!SandyInputManager.Instance().enabled)
		{
			return;
		}
		if(SandyInputManager.GetLeftMouseDown())
		{
			first = Input.mousePosition;
		}
		if(SandyInputManager.GetLeftMouseDowning())
		{
			second = Input.mousePosition;
			
			// Screen pixels scale to world units, so a 100 px drag gives 100 × 0.01 = 1 unit.
			float diffX = (second.x - first.x) * speed ;
			
			Vector3 currPos = cams.transform.position;
			
			currPos.x += diffX;
			// The move is kept only when the new x lies strictly between maxPos.x and minPos.x, so
			// minPos acts as the upper limit and maxPos as the lower. When it is blocked, first is
			// not updated and the delta keeps counting from the last accepted point.
			if(currPos.x >= minPos.x)
			{
				return;
			}
			if(currPos.x <= maxPos.x)
			{
				return;
			}
			
			
			cams.transform.position = currPos;
			// Moving the start point forward makes each frame's delta count only the movement
			// since the last applied move.
			first = second;
		}
		
	}
	
	
}
