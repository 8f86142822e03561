using UnityEngine;

/// <summary>
/// Keeps the camera at a fixed offset from the target, with eased position and rotation.
/// </summary>
public class SmoothCamera : MonoBehaviour
{
    private Transform target;
    public int modeType; //0表示目前空闲状态 1主城状态

    // The distance in the x-z plane to the target  
    public float distance = 3.0f;
    // the height we want the camera to be above the target  
    public float height = 2.0f;
    public float damping = 2.0f;

    public bool smoothRotation = true;
    public float rotationDamping = 10.0f;

    public Vector3 targetLookAtOffset = Vector3.zero;

    public float bumperDistanceCheck = 2.5f; 	// length of bumper ray 
    public float bumperCameraHeight = 1.0f; 	// adjust camera height while bumping        
    public Vector3 bumperRayOffset = Vector3.zero; 		// ray origin offset : y + upward, x + right

    public void setTarget(Transform t)
    {
        this.target = t;
    }

    public void clearTarget()
    {
        this.target = null;
        this.modeType = 0;
    }

    public Transform getTarget()
    {
        return this.target;
    }

    public void immUpdate()
    {
        if (target == null)
        {
            return;
        }
        // Offset is height up in the target's local space, with z set distance behind the target as in Update.
        Vector3 wantedPosition = target.TransformPoint(0f, this.height, this.distance);
        wantedPosition.z = target.transform.position.z - this.distance;
        transform.position = wantedPosition;
        Vector3 lookPosition = target.TransformPoint(targetLookAtOffset);
        transform.rotation = Quaternion.LookRotation(lookPosition - transform.position, target.up);
    }

    void Update()
    {
        if (target == null)
        {
            return;
        }

        Vector3 wantedPosition = target.TransformPoint(0f, height, distance);

        // 归位camera z       
        wantedPosition.z = target.transform.position.z - distance;

        // Lerp by deltaTime * damping closes about that fraction of the gap each frame, for
        // example 2 * 0.016 = 3.2% per frame at 60 fps.
        transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);


        Vector3 lookPosition = target.TransformPoint(targetLookAtOffset);

        if (smoothRotation)
        {
            Quaternion rotation = Quaternion.LookRotation(lookPosition - transform.position, target.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationDamping);
        }
        else
        {
            transform.rotation = Quaternion.LookRotation(lookPosition - transform.position, target.up);
        }
    }
}
