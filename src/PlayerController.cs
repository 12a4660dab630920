using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float Speed;
    public float JumpSpeed;
    private Rigidbody2D Rigid;
    public static PlayerController playercheck;

    public LayerMask FloorMask;
    public LayerMask WallMask;

    public GameObject Point1;
    public GameObject Point2;
    public GameObject Point3;
    public GameObject Point4;


    private bool IsGrounded;
    private bool WallDetect;

   


    // Start is called before the first frame update
    void Start()
    {
        Rigid = GetComponent<Rigidbody2D>();
        
    }

    // Update is called once per frame
    void Update()//Dibujo un rango progamable de area donde las layerMask son las plataformas por "FloorMask", y otro area donde las layermask son paredes por donde el personaje puede ir pero no subir
    {
        // Ground is any FloorMask collider in the rectangle between Point1 and Point2.
        IsGrounded = Physics2D.OverlapArea(Point1.transform.position, Point2.transform.position, FloorMask);
        // Wall contact uses the Point3 to Point4 rectangle against WallMask.
        WallDetect = Physics2D.OverlapArea(Point3.transform.position, Point4.transform.position, WallMask);



        if (IsGrounded) //Si puedo saltar por estar en el suelo...
        {
            
           
            if (Input.GetKeyDown(KeyCode.Space))
            {
                // Jump is an impulse of JumpSpeed via AddForce, so its height depends on the
                // body's mass.
                Rigid.AddForce(Vector2.up * JumpSpeed);
                
            }
            // Horizontal velocity is replaced outright by the input axis times Speed; vertical
            // velocity is kept.
            Rigid.velocity = new Vector2(Speed * Input.GetAxis("Horizontal"), Rigid.velocity.y);
            //Cambio el componente de la escala cuando el personaje cambia de dirección
            //Dependiendo de si izquierda o derecha +1 o -1
            if (Rigid.velocity.x > 0 && transform.localScale.x != 1)
            {
                transform.localScale = new Vector3(1, 1, 1);

            }
            if (Rigid.velocity.x < 0 && transform.localScale.x != -1)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }

        }
        


            // In the air while touching a wall, horizontal input is ignored, so the player cannot
            // keep pushing into the wall.
            if (!IsGrounded && !WallDetect) //Evito que el personaje al colisionar con la pared pueda seguir subiendo
        {
            Rigid.velocity = new Vector2(Speed * Input.GetAxis("Horizontal"), Rigid.velocity.y);
            
            //Cambio el componente de la escala cuando el personaje cambia de dirección
            //Dependiendo de si izquierda o derecha +1 o -1
            if (Rigid.velocity.x > 0 && transform.localScale.x != 1)
            {
                transform.localScale = new Vector3(1, 1, 1);

            }
            if (Rigid.velocity.x < 0 && transform.localScale.x != -1)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }

    }
   
    
    private void OnTriggerEnter2D(Collider2D Col)
    {
        if (Col.CompareTag("PhysicPlatform"))
        {
            // Parenting to the platform's parent makes the player ride with the moving platform.
            transform.parent = Col.transform.parent;
        }
        if (Col.CompareTag("Spawn"))
        {
            // Falls in a Spawn zone teleport the player back first, then cost a heart; losing the
            // last heart respawns again.
            HUD.Instance.Respawn();
            HUD.Instance.MenosVida();
        }
        if (Col.CompareTag("Checkpoint"))
        {
            HUD.Instance.Checkpoint();
        }
    }
    private void OnTriggerExit2D(Collider2D Col)
    {
        if (Col.tag == "PhysicPlatform")
        {
            // Leaving any platform trigger clears the parent, even when the player is still inside
            // another one.
            transform.parent = null;
        }
    }
}
