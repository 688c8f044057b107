/*
 * Returns to the main menu: destroys the player, HUD, game manager and camera objects by name,
 * then loads "MainMenu".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoMenuScript : MonoBehaviour
{
    public void GoMenu()
    {
        Debug.Log("GoMenu was pressed");
        Destroy(GameObject.Find("HeroKnight"));
        Destroy(GameObject.Find("HUDCanvas"));
        Destroy(GameObject.Find("GameManager"));
        Destroy(GameObject.Find("Main Camera"));
        SceneManager.LoadScene("MainMenu");
    }
}
