/*
 * Holds the handlers for menu UI buttons: scene loading by name, quitting, showing and hiding two
 * option panels, and adjusting the player's mouse sensitivity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public GameObject options1;
    public GameObject options2;
    public GameObject player;

    public void StartGame()
    {
        SceneManager.LoadScene("Game");
    }
    public void ToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
    public void Options1()
    {
        // Each call flips the panel's visibility, so the same button both shows and hides it.
        options1.active = !options1.active;
    }
    public void Options2()
    {
        options2.active = !options2.active;
    }
    public void ExitGame()
    {
        Application.Quit();
    }
    public void SensPlus()
    {
        // Each press changes Player.mouseSensivity by 10, with no bound applied.
        player.GetComponent<Player>().mouseSensivity += 10;
    }
    public void SensMinus()
    {
        player.GetComponent<Player>().mouseSensivity -= 10;
    }

}
