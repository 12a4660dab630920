/*
 * Loads the scene with build index escena when a Player-tagged collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaltarEscena : MonoBehaviour
{
    public int escena;

    private void OnTriggerEnter2D(Collider2D Col)
    {
        if (Col.CompareTag("Player"))
        {
            SceneManager.LoadScene(escena);

        }
    }
}
