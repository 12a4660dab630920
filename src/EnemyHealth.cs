using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public float vida = 3f;

    public void Dano(float dano)
    {
        vida = vida - dano;
    }




    // Update is called once per frame
    void Update()
    {
        if (vida <= 0)
        {
            // Destroyed at zero or below; extra damage past zero has no further effect.
            Destroy(gameObject);
        }
    }
}
