/*
 * Each physics step, eases the camera's height toward the target's y, clamped to minY..maxY, while
 * x and z stay fixed.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public float smoothSpeed = 0.125f;
    public Transform target;
    public float minY, maxY;

    void FixedUpdate()
    {
        if (target != null)
        {
            float yPosition = target.position.y;

            // The camera covers a fixed fraction of the remaining gap per step; 0.125 from y 0
            // toward 8 gives 1.
            float smoothedY = Mathf.Lerp(transform.position.y, yPosition, smoothSpeed);

            transform.position = new Vector3(transform.position.x, Mathf.Clamp(smoothedY, minY, maxY), transform.position.z);
        }
    }
}
