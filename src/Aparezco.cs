/*
 * Hides yoMismo at start, then activates it on any frame where the enemigo reference is null.
 */
using UnityEngine;

public class Aparezco : MonoBehaviour
{
    public GameObject yoMismo;
    public GameObject enemigo;

    private void Start()
    {
        yoMismo.SetActive(false);
    }
    void Update()
    {
        if (enemigo == null)
        {
            yoMismo.SetActive(true);
        }
    }
}
