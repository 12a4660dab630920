/*
 * Two-point patroller that also attacks on a timer. Every cooldownMax seconds, without any input,
 * it takes a life from each Player-tagged collider inside the box between altura and anchura.
 */
using UnityEngine;

public class Enemy_2 : MonoBehaviour
{

    public float cooldownMax = 1f;
    public float dano = 1f;
    public float DistanciaPlayer = 3f;

    float cooldown;
    public GameObject Point1;
    public GameObject Point2;
    public float Speed;
    /// <summary>
    /// False by default, so the first leg heads toward Point2.
    /// </summary>
    private bool GoPoint1;

    public Transform altura;
    public Transform anchura;

    private GameObject Player;

    /// <summary>
    /// True once at least cooldownMax seconds have built up since the last attack.
    /// </summary>
    bool isReady => cooldown >= cooldownMax;

    private void OnCollisionEnter2D(Collision2D collision)
    {

    }
    private void OnActivate()
    {

        Collider2D[] colliderArray = Physics2D.OverlapAreaAll(altura.position, anchura.position); //Chequea si al colisionar lo que ha colisionado es player
        foreach (Collider2D collider in colliderArray)
        {
            if (collider.gameObject.CompareTag("Player"))
            {
                Debug.Log("le da");
                // The enemy adopts the player's parent, so it follows a platform the player stands
                // on.
                transform.parent = collider.transform.parent;
                
                HUD.Instance.MenosVida();
              
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Starting full means the first attack check happens on the first frame.
        cooldown = cooldownMax;
    }

    // Update is called once per frame
    void Update()
    {

        if (GoPoint1 == true)
        {

            transform.position = Vector3.MoveTowards(transform.position, Point1.transform.position, Speed * Time.deltaTime);
            if (transform.position == Point1.transform.position)
            {
                transform.localScale = new Vector3(1, 1, 1);

                GoPoint1 = false;


            }

        }
        // After Point1 is reached above, this block runs in the same frame and starts the leg back
        // toward Point2.
        if (GoPoint1 == false)
        {
            transform.position = Vector3.MoveTowards(transform.position, Point2.transform.position, Speed * Time.deltaTime);
            if (transform.position == Point2.transform.position)
            {
                transform.localScale = new Vector3(-1, 1, 1);

                GoPoint1 = true;
            }

        }


        if (!isReady)
        {
            cooldown += Time.deltaTime;
        }

        Activate();
    }
    /// <summary>
    /// The timer is reset even when no player was inside the box, so a check happens once per
    /// cooldownMax.
    /// </summary>
    public void Activate()
    {
        if (isReady)
        {
            
                OnActivate();
                cooldown = 0f;
            

        }

    }

    private void OnTriggerEnter2D(Collider2D Col)
    {
        if (Col.tag == "Player")

        {
            transform.parent = Col.transform.parent;
        }

 }
}
