/*
 * Restores full health through the shared HUD when a Player-tagged object collides with this
 * object.
 */
using UnityEngine;

public class Cura : MonoBehaviour
{

    




    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            HUD.Instance.Cura();
        }
    }
}
