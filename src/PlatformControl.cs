/*
 * Moves a platform back and forth between two points at Speed units per second. One flag records
 * which end is the current target.
 */
using UnityEngine;

public class PlatformControl : MonoBehaviour
{
    public GameObject Point1;
    public GameObject Point2;
    public float Speed;
    /// <summary>
    /// False by default, so the platform heads to Point2 first.
    /// </summary>
    private bool GoPoint1;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GoPoint1 == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, Point1.transform.position, Speed * Time.deltaTime);
            // Exact equality is reached because MoveTowards returns the target once it is within
            // one step.
            if (transform.position == Point1.transform.position)
            {

                GoPoint1 = false;


            }
        }
        // This check follows the first block, so arriving at Point1 also starts the return toward
        // Point2 in the same frame.
        if (GoPoint1 == false)
        {
            transform.position = Vector3.MoveTowards(transform.position, Point2.transform.position, Speed * Time.deltaTime);
            if (transform.position == Point2.transform.position)
            {
                GoPoint1 = true;
            }
        }
       
    }
}
