/*
 * Melee attack for the player. Update refills a timer, and while it is full, holding E damages
 * every Enemy-tagged collider inside the box spanned by two transforms, then empties the timer.
 */
using UnityEngine;

public class CombatSword : MonoBehaviour
{
    public float cooldownMax = 1f;
    public float dano = 1f;

    float cooldown;

    public Transform altura;
    public Transform anchura;

    /// <summary>
    /// Ready once at least cooldownMax seconds have built up since the last swing.
    /// </summary>
    bool isReady => cooldown >= cooldownMax;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        
    }
    private void OnActivate()
    {

        // altura and anchura act as opposite corners of the hit box, so moving either one resizes
        // it.
        Collider2D[] colliderArray = Physics2D.OverlapAreaAll(altura.position, anchura.position);
        foreach (Collider2D collider in colliderArray)
        {
            if (collider.gameObject.CompareTag("Enemy"))
            {
                EnemyHealth hp = collider.GetComponent<EnemyHealth>();
                Debug.Log("le da");
                hp.Dano(dano);
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Starting full lets the first swing happen on the first frame.
        cooldown = cooldownMax;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isReady)
        {
            cooldown += Time.deltaTime;
        }

        // Called every frame, so holding E swings again each time the cooldown fills.
        Activate();
    }
    public void Activate()
    {
        if (isReady)
        {
            if (Input.GetKey("e"))
            {
               OnActivate();
                cooldown = 0f;
            }
            
        }
        
    }
}
