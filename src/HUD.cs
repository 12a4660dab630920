/*
 * Central life and respawn manager that other scripts reach through the static Instance. MenosVida
 * and Cura change the life count, and RecuentoVida updates the heart icons. At zero lives the
 * player is respawned and lives are refilled after a delay.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can call it from Start onward.
    /// </summary>
    public static HUD Instance;
    int vidas = 3;
    private Vector3 respawnPoint;
    public GameObject Player;
    public GameObject Camara;
    public GameObject deathPanel;
    public GameObject[] corazones;

    public float duracionMuerte = 1f;

    private void Awake()
    {
        Instance = this;
    }
    public void Start()
    {
      
      deathPanel.SetActive(false);

      // The first respawn point is the HUD object's own position until Checkpoint replaces it with
      // the player's position.
      respawnPoint = transform.position;


    }
    /// <summary>
    /// Each lost life hides one heart. Going from 3 to 2 hides corazones[2], 2 to 1 hides [1], and
    /// reaching 0 hides [0] and triggers death.
    /// </summary>
    private void RecuentoVida() //Opciones de vida
    {
        if (vidas < 1)
        {
            corazones[0].SetActive(false);
            
            deathPanel.SetActive(true);
            Respawn();
            // Invoke finds the method by name, so renaming Muerte requires changing this string.
            Invoke("Muerte", duracionMuerte);




        }
        else if (vidas < 2)
        {
            
            corazones[1].SetActive(false);

        }
        else if (vidas < 3)
        {

            corazones[2].SetActive(false);

        }
        


    }
    public void MenosVida()
    {
        vidas -= 1;
        RecuentoVida();
    }    

    private void Muerte()
    {
        deathPanel.SetActive(false);
        Cura();
    }
    public void Cura()
    {
        vidas = 3;
        foreach (GameObject corazon in corazones) corazon.SetActive(true);
    }

    public void Respawn()
    {
        Player.transform.position = respawnPoint;
        Camara.transform.position = new Vector3(Camara.transform.position.x, respawnPoint.y, Camara.transform.position.z);
        

    }

    public void Checkpoint()
    {
        respawnPoint = Player.transform.position;
        
    }
    public void PlayerMuerte()
    {
        deathPanel.SetActive(true);
    }



}
