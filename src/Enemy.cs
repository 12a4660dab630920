/*
 * Patrolling enemy that walks a loop of four points, Point1 through Point4, and jumps at each one.
 * The GoPoint flags hold its current leg, so exactly one is true between frames. Touching the
 * player costs a life through the HUD singleton.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public GameObject Point1;
    public GameObject Point2;
    public GameObject Point3;
    public GameObject Point4;
    public float Speed;
    /// <summary>
    /// Only this flag starts true, so the first leg heads to Point1.
    /// </summary>
    private bool GoPoint1 = true;
    private bool GoPoint2;
    private bool GoPoint3;
    private bool GoPoint4;
    public float fuerzaSalto = 5f;
    private Rigidbody2D rb;
    private bool enSuelo;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GoPoint1 == true)
        {

            transform.position = Vector3.MoveTowards(transform.position, Point1.transform.position, Speed * Time.deltaTime);
            // Exact equality is reached because MoveTowards returns the target itself once it is
            // within one step. Reaching Point1 sets GoPoint2, so the next block also moves toward
            // Point2 in that same frame.
            if (transform.position == Point1.transform.position)
            {
                // The scale sign mirrors the sprite to face the next leg. +1 is used toward Point2
                // and Point4, and -1 toward Point1 and Point3.
                transform.localScale = new Vector3(1, 1, 1);
                Saltar();
                GoPoint1 = false;
                GoPoint2 = true;
            }
           

        }
        if (GoPoint2 == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, Point2.transform.position, Speed * Time.deltaTime);
            if (transform.position == Point2.transform.position)
            {
                transform.localScale = new Vector3(-1, 1, 1);
                Saltar();
                GoPoint2 = false;
                GoPoint3 = true;
            }
            
        }
        if (GoPoint3 == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, Point3.transform.position, Speed * Time.deltaTime);
            if (transform.position == Point3.transform.position)
            {
                transform.localScale = new Vector3(1, 1, 1);
                Saltar();
                GoPoint3 = false;
                GoPoint4 = true;
            }
            
        }
        if (GoPoint4 == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, Point4.transform.position, Speed * Time.deltaTime);
            if (transform.position == Point4.transform.position)
            {
                transform.localScale = new Vector3(-1, 1, 1);
                Saltar();
                GoPoint4 = false;
                GoPoint1 = true;
            }
        }
        
        
    }
    /// <summary>
    /// Only the vertical velocity is replaced. Horizontal motion comes from the direct position
    /// writes in Update.
    /// </summary>
    private void Saltar()
    {
            rb.velocity = new Vector2(rb.velocity.x, fuerzaSalto);
        
    }
    /// <summary>
    /// The enemy takes the player's parent, so it rides the same moving platform, and the player
    /// loses one life on each trigger entry.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D Col)
    {
        if (Col.tag == "Player")
            
        {
            transform.parent = Col.transform.parent;
        }
        if (Col.tag == "Player")
        {
            HUD.Instance.MenosVida();
            
        }
     }
    
     
    
   
    

}
