/*
 * Escape toggles a pause flag that shows or hides the menu and freezes or restores game time
 * through Time.timeScale.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public bool pause;
    public GameObject pauseMenu;
    void Start()
    {
        // Time.timeScale is global and survives scene loads, so each scene starts unfrozen.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Pause();
        }
    }

    public void Pause()
    {
        // Pause is public and flips the flag, so a menu button can call it to resume.
        pause = !pause;
        pauseMenu.SetActive(pause);
        if(pause)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
}
