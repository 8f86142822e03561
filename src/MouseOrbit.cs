/*
 * Keeps a camera orbiting a target Transform: each frame Update refreshes the target position,
 * ScrollMouse eases distanceLerp toward a zoom value from a pinch or the scroll wheel, and
 * RotateCamera turns mouse or touch movement into clamped yaw and pitch angles. The camera is then
 * placed distanceLerp units behind the target along that rotation. When rotation is turned off,
 * CalDistance instead fixes the distance at zoomMax and adjustPos pulls the camera in front of any
 * "build"-tagged collider between it and the target.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class MouseOrbit : SandyMonoBehaviour
{

    public float xSpeed = 8f;
    public float ySpeed = 4f;
    public float yMinLimit = 10;
    public float yMaxLimit = 30;
    public float xMinLimit = -13;
    public float xMaxLimit = 13;
    public float scrollSpeed = 20f;
    public float zoomMin = 3;
    public float zoomMax = 10;

    public Transform target;
    public float scrollDist;
    public float distanceLerp;
    /// <summary>
    /// Wheel zoom goal, used outside the pinch branch; distanceLerp eases toward it at
    /// Time.deltaTime * 5 per frame, so with a delta of 0.02 it closes 10% of the gap each frame.
    /// </summary>
    public float distance = 41.5f;
    public Vector3 position = new Vector3();


    private bool isActivated = true;

    /// <summary>
    /// Accumulated yaw (x) and pitch (y) in degrees, kept inside the x and y limits by ClampAngle
    /// each frame.
    /// </summary>
    public float x = 0.0f;
    public float y = 0.0f;

    public Vector2 oldPosition1 = new Vector2();
    public Vector2 oldPosition2 = new Vector2();

    public Vector3 targetPos = new Vector3();

    public bool scrollMouseBool = false;

    /**控制是否旋转镜头**/
    public bool rotateCameraBool = true;


    public Vector3 camAngle = new Vector3();  //设置相机的旋转角度，默认情况下不启用,当rotateCameraBool=false的时候使用
    /// <summary>
    /// Static, so every instance shares it; Start overwrites it with its own camera's Euler angles.
    /// </summary>
    public static Vector3 angle = new Vector3(); //世界坐标下欧拉角表示的方向，由获取向量对应的欧拉角赋值

    private Vector3 cacheCamPos = new Vector3();
    private Quaternion cacheCamRot = new Quaternion();

    //标识第一次点击
    private bool firstClickBool = false;
    //本帧输入的Orbit偏移
    private float xx = 0;

    private float yy = 0;



    // Use this for initialization
    public virtual void Start()
    {
        // The start pose is cached here so resumeCam can restore it later.
        angle = transform.rotation.eulerAngles;
        cacheCamPos = transform.position;
        cacheCamRot = transform.rotation;


        if (ToolUtils.isPhone())
        {
            // On phones both speeds drop to a quarter, e.g. xSpeed 8 becomes 2 and ySpeed 4
            // becomes 1.
            this.ySpeed = this.ySpeed / 4;
            this.xSpeed = this.xSpeed / 4;
        }


    }


    /// <summary>
    /// 让摄像机始终看向目标
    /// </summary>
    /// <param name="tar"></param>
    public void setTarget(Transform tar)
    {
        target = tar;

        if (target == null)
        {
            return;
        }
    }

    public void resumeCam()
    {
        // A zero cache counts as nothing stored, and the current pose is kept.
        if (cacheCamPos.Equals(Vector3.zero))
        {
            return;
        }
        transform.position = cacheCamPos;
        transform.rotation = cacheCamRot;
    }

    // Update is called once per frame
    public void Update()
    {
        if (!this.enabled)
        {
            return;
        }
        if (target == null)
        {
            return;
        }
        if (SandyPopupwinManager.Instance().getTextureVisbile())
        {
            return;
        }

        //----检查是否activate
        checkActivate();


        //相机看向目标（一直指向主角）
        this.targetPos = target.position;


        //滚轮事件
        ScrollMouse();

        //鼠标点击
        RotateCamera();


    }


    private void checkActivate()
    {

    }




    /// <summary>
    /// 旋转摄像机
    /// </summary>
    private void RotateCamera()
    {
        if (!rotateCameraBool)
        {
            CalDistance();
            return;
        }

        xx = 0;
        yy = 0;

        if (target != null && isActivated)
        {

            if (ToolUtils.isPhone())
            {
                if (Input.touchCount == 1)
                {
                    if (Input.touches[0].phase == TouchPhase.Moved)
                    {
                        xx = Input.GetAxis("Mouse X");
                        yy = Input.GetAxis("Mouse Y");
                    }

                    // Phone movement is halved, on top of the quarter speed set in Start.
                    xx = xx / 2;
                    yy = yy / 2;
                }

            }
            else
            {
                if (SandyInputManager.GetLeftMouseDowning())
                {
                    xx = Input.GetAxis("Mouse X");
                    yy = Input.GetAxis("Mouse Y");
                }
            }

            // The first frame that reaches here applies the raw axis delta without xSpeed or
            // ySpeed; every later frame scales it.
            if (!firstClickBool)
            {
                // Pitch is subtracted so that moving up lowers y.
                y -= yy;
                x += xx;
                firstClickBool = true;
            }
            else
            {
                y -= yy * ySpeed;
                x += xx * xSpeed;
            }


            // For example, y at 35 with limits 10 and 30 becomes 30; x at -370 wraps to -10 and
            // stays inside -13..13.
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            x = ClampAngle(x, xMinLimit, xMaxLimit);

            Quaternion rotation = Quaternion.Euler(y, x, 0);

            Vector3 negDistance = new Vector3(0.0f, 0.0f, -distanceLerp);
            // Rotating (0,0,-distanceLerp) sets the camera behind the target: with y=20, x=0 and
            // distanceLerp 10 it sits 10 units back and raised by the 20 degree pitch.
            Vector3 pos = rotation * negDistance + targetPos;




            position = pos;

            setCamRotation(rotation);
            setCamPosition(position);


        }
        else
        {

        }


    }



    /// <summary>
    /// 滚轮
    /// </summary>
    private void ScrollMouse()
    {

        if (!scrollMouseBool)
        {
            return;
        }


        //触屏滚动切换大小

        if (Input.touchCount > 1 && ToolUtils.isPhone())
        {

            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {

                if (Input.GetTouch(1).phase == TouchPhase.Moved)
                {

                    Vector2 tempPos1 = Input.GetTouch(0).position;
                    Vector2 tempPos2 = Input.GetTouch(1).position;

                    // Fingers spreading apart lower scrollDist by 0.5 per frame, which brings the
                    // camera closer; pinching them together raises it.
                    if (isEnlarge(oldPosition1, oldPosition2, tempPos1, tempPos2))
                    {
                        if (scrollDist > zoomMin)
                        {
                            scrollDist -= 0.5f;
                        }
                    }

                    else if (scrollDist < zoomMax)
                    {
                        scrollDist += 0.5f;
                    }


                    // The clamps run after the 0.5 step, so scrollDist always ends inside
                    // zoomMin..zoomMax.
                    if (scrollDist < zoomMin)
                    {
                        scrollDist = zoomMin;
                    }

                    if (scrollDist > zoomMax)
                    {
                        scrollDist = zoomMax;
                    }



                    // Stored only when both touches moved, so the next comparison is made against
                    // the last frame with a two-finger move.
                    oldPosition1 = tempPos1;
                    oldPosition2 = tempPos2;
                }
            }

            distanceLerp = Mathf.Lerp(distanceLerp, scrollDist, Time.deltaTime * 5f);



        }
        else
        {

            if (!ToolUtils.isRelease())
            {
                distanceLerp = Mathf.Lerp(distanceLerp, distance, Time.deltaTime * 5f);

                //滚轮滚动放大缩小


                if (SandyInputManager.getScrollWheel() != 0f)
                {
                    // Zoom is measured from the camera's actual distance. For example, a distance
                    // of 8, a wheel value of 0.1 and scrollSpeed 20 give 8 - 2 = 6, then clamped
                    // to 3..10.
                    distance = Vector3.Distance(transform.position, targetPos);
                    distance = ScrollLimit(distance - SandyInputManager.getScrollWheel() * this.scrollSpeed, zoomMin, zoomMax);

                }
            }
        }
    }


    /// <summary>
    /// 设置相机旋转
    /// </summary>
    /// <param name="q"></param>
    private void setCamRotation(Quaternion q)
    {


        if (rotateCameraBool)
        {
            transform.rotation = q;

        }
        else
        {
            // Applies camAngle only when SandyMathUtils.EqualsVector3 returns false for it;
            // otherwise the current rotation is left as is.
            if (!SandyMathUtils.EqualsVector3(camAngle))
            {
                //--为false的时候设置相机固定角度不变
                transform.rotation = Quaternion.Euler(camAngle);
            }

        }
    }


    private void setCamPosition(Vector3 v)
    {
        transform.position = v;

    }


    /// <summary>
    /// Called every frame while rotation is off. It pins all three distances to zoomMax, so scroll
    /// input has no lasting effect in that mode.
    /// </summary>
    private void CalDistance()
    {
        distance = this.zoomMax;
        scrollDist = this.zoomMax;
        distanceLerp = distance;

        Quaternion rotation = Quaternion.Euler(y, x, 0);

        Vector3 negDistance = new Vector3(0.0f, 0.0f, -distanceLerp);
        Vector3 pos = rotation * negDistance + targetPos;

        position = pos;
        setCamRotation(rotation);

        adjustPos(position);
    }


    private void adjustPos(Vector3 v)
    {
        float dist = Vector3.Distance(targetPos, v);


        // The ray runs from the target toward the wanted camera spot, so hits show what lies
        // between them.
        Ray ray = new Ray(targetPos, (v - targetPos).normalized);
        RaycastHit[] hits = Physics.RaycastAll(ray);


        if (hits.Length > 0)
        {
            Vector3 tempV = Vector3.zero;
            for (int i = 0; i < hits.Length; i++)
            {
                string tag = string.Empty;

                try
                {
                    tag = hits[i].collider.gameObject.tag;
                }
                catch (Exception)
                {

                }

                // The first "build" hit in the returned array that is nearer than the camera
                // becomes the camera position, keeping the camera in front of the obstacle.
                if (tag == "build")
                {

                    float tempDist = Vector3.Distance(hits[i].point, targetPos);
                    if (tempDist < dist)
                    {
                        tempV = hits[i].point;
                        setCamPosition(hits[i].point);
                        return;
                    }

                }

            }


            if (!SandyMathUtils.EqualsVector3(tempV))
            {
                setCamPosition(tempV);
                return;
            }

        }


        //不穿牆(如果相机看物体之间有隔墙, 将相机粘到墙前面, 防止穿墙)
        setCamPosition(v);
    }






    private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        // Euclidean distance between the two fingers before and after the move; the result is true
        // only when the gap has grown.
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            return true;
        }
        return false;
    }



    private float ScrollLimit(float dist, float min, float max)
    {
        if (dist < min)
            dist = min;
        if (dist > max)
            dist = max;
        return dist;
    }


    private float ClampAngle(float angle, float min, float max)
    {
        // Takes off a single turn only, so values beyond ±720 are still out of range when
        // Mathf.Clamp limits them.
        if (angle < -360) angle += 360;
        if (angle > 360) angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
