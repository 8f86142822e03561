/*
 * Spins the attached object about the world Y axis while the left mouse button is held after a
 * press that did not start over an NGUI-hovered object. Start turns the component off, so the
 * rotation runs only after other code enables it. The angle builds up in x from the object's first
 * yaw.
 */
using UnityEngine;

//适用于Mask场景
//挂接在需要拉动的物体上，
public class MouseOrbitSimple : SandyMonoBehaviour 
{
	public delegate void logFun(float angle);
	
	private float distance;
	private float distanceLerp;
	private Vector3 position;
	private bool isActivated = false;
	[HideInInspector]
	public float x = 0.0f;
	private float y = 0.0f;
	private bool setupCamera = false;	
	[HideInInspector]
	public float testMouseX = 0f;
	
	public virtual void Start()
	{
		// Starts from the current yaw so that the first drag does not snap the object to zero.
		x = transform.eulerAngles.y;
		// Stops Update from running until something sets enabled again.
		enabled = false;
	}
	
    public void Update()
	{
		RotateCamera();
	}
	
	private void RotateCamera() 
	{
		//发现很多人拉动地图的时候，地图旋转，上下左右光标键都拉了出来，最后决定在地图上按住鼠标才可拉动地图
		if(SandyInputManager.GetMouseButtonDown(0))
		{
			// A press over NGUI UI leaves isActivated unchanged, so dragging on a panel does not
			// rotate the map.
			if (UICamera.hoveredObject)
			{
				return;
            }
			isActivated = true;
		}
		if(SandyInputManager.GetMouseButtonUp(0))
		{
			isActivated = false;
		}
		
		if(isActivated)
		{
			if(!ToolUtils.isRelease())
			{
				//当前角度
				testMouseX = Input.GetAxis("Mouse X");
				// Rotation follows frame time, so a Mouse X of 0.5 at a deltaTime of 0.02 adds 0.5
				// × 0.02 × 100 = 1 degree.
				x += testMouseX * Time.deltaTime * 100f;
				transform.rotation = Quaternion.Euler(0.0f, x, 0.0f);
			}
			if(ToolUtils.isAndroid())
			{
				// On Android, only a single finger that is moving applies rotation. This uses the
				// same Mouse X axis scaling.
				if(Input.touchCount == 1)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Moved)
					{
						testMouseX = Input.GetAxis("Mouse X");
						x += testMouseX * Time.deltaTime * 100f;
						transform.rotation = Quaternion.Euler(0.0f, x, 0.0f);
					}
				}
			}
		}
	}
	
}
