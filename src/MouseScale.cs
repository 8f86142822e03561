/*
 * Reads two-finger pinches. Each frame in which both touches move, the finger spread is compared
 * with the previous frame's. The result bumps a zoom level held in distance, limited to 1 to 10 in
 * steps of 0.1, and sends a zoom-in or zoom-out app event. moveSpeed records the direction as +1
 * or -1.
 */
using UnityEngine;

public class MouseScale : MouseBase
{
	public float moveSpeed = 1; 
	private Vector2 oldPosition; 
	private Vector2 oldPosition1; 
	private Vector2 oldPosition2; 
	/// <summary>
	/// Starts at 5, so 50 steps of 0.1 reach the upper limit of 10.
	/// </summary>
	private float distance = 5; 
	private bool flag;

	void Update()
	{
		if (Input.touchCount > 1)
	    {
	        // Both fingers must report Moved in the same frame. If one is stationary, the frame is
	        // skipped and the old positions are not refreshed.
	        if (Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved)
	        {
	            Vector2 tempPosition1 = Input.GetTouch(0).position;
	            Vector2 tempPosition2 = Input.GetTouch(1).position;
	               
	            // The old positions start at (0,0), so the first pinch compares against a spread
	            // of 0 and always counts as an enlarge.
	            if (IsEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2))
	            {
	                //放大一个倍数
	                if (distance < 10)
	                {
	                    distance += 0.1f;
	                    moveSpeed = 1;
	                    flag = true;
                        Debug.Log("zoom+");
						SandyCore.game.sendAppEvent(SandyEventEnum.zoomBigEvent);
	                }
	            }
	            else
	            {
					//缩小一个倍数
					if(distance > 1)
					{
						distance -= 0.1f;
						moveSpeed = -1;
						flag = true;
                        Debug.Log("zoom-");
						SandyCore.game.sendAppEvent(SandyEventEnum.zoomSmallEvent);
					}
	            }
	            // Saved for the next frame's comparison, whether or not the level changed.
	            oldPosition1 = tempPosition1;
	            oldPosition2 = tempPosition2;     
	        }
	    }
	}  

	/// <summary>
	/// Uses Euclidean spreads. For example, old points (0,0) and (3,4) give 5 and new points (0,0)
	/// and (6,8) give 10, so it returns true. Equal spreads return false and so count as shrinking.
	/// </summary>
	private bool IsEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)  
	{
	    //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
	    float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));  
	    float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));  
	    if (leng1 < leng2)  
	    {  
	        //放大手势  
	        return true;  
	    }
	    else  
	    {  
	        //缩小手势  
	        return false;  
	    }  
	}  
}
