/*
 * Orbits this transform around a target: holding the right mouse button changes yaw and pitch, the
 * scroll wheel changes distance, and each LateUpdate places the camera at that distance behind the
 * rotation, optionally easing there.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public float xSpeed = 200f;
    public float ySpeed = 200f;
    public float mSpeed = 10f;

    public float yMinLimit = -50f;
    public float yMaxLimit = 50f;

    public float distance = 80f;
    public float minDistance = 2f;
    public float maxDistance = 30f;

    public bool needDamping = true;
    private float damping = 5f;
    public Transform target;//需要跟踪的物体
    public float x = 0f;
    public float y = 0f;
    void Start()
    {
        // Overrides the inspector value; the first LateUpdate clamps it into the min to max range,
        // so 80 becomes 30.
        distance = 80f;
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
    }

    void LateUpdate()
    {
        print("ANDROID");
        //处理电脑端的输入
        if (target)
        {
            if (Input.GetMouseButton(1))
            {
                // Mouse axis times speed times 0.02, e.g. an axis value of 1 at speed 200 turns 4
                // degrees.
                x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
                y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
                y = ClampAngle(y, yMinLimit, yMaxLimit);
            }
            distance -= Input.GetAxis("Mouse ScrollWheel") * mSpeed;
            distance = Mathf.Clamp(distance, minDistance, maxDistance);
            Quaternion rotation = Quaternion.Euler(y, x, 0);
            Vector3 direction = new Vector3(0, 0, -distance);
            // Rotating (0,0,-distance) puts the camera that far behind the target along the
            // current view direction.
            Vector3 position = rotation * direction + target.position;
            if (needDamping)
            {
                //插值运动（从一个值到另一个值）Lerp
                transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * damping);
                transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * damping);
            }
            else
            {
                transform.rotation = rotation;
                transform.position = position;
            }
        }
    }

    /// <summary>
    /// Wraps the angle once by 360 if it lies outside plus or minus 360, then clamps, e.g. -370
    /// becomes -10, inside -50 to 50.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
        {
            angle += 360F;
        }

        if (angle > 360F)
        {
            angle -= 360F;
        }

        return Mathf.Clamp(angle, min, max);
    }
    /// <summary>
    /// Positive values move closer; LateUpdate clamps the result on the next frame.
    /// </summary>
    public void ChangeDistance(float dis)
    {
        distance -= dis;
    }
}
