/*
 * Starts the first level by destroying the player and HUD objects, if they were found, and then
 * loading the "Level0" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayButton : MonoBehaviour
{
    private GameObject player;
    private GameObject hudCanvas;

    private void Start()
    {
        // These objects are looked up only once here, so PlayGame only sees objects that already
        // existed at Start.
        player = GameObject.Find("HeroKnight");
        hudCanvas = GameObject.Find("HUDCanvas");
    }

    public void PlayGame()
    {
        if (player != null)
        {
            Destroy(player.gameObject);
        }
        if (hudCanvas != null)
        {
            Destroy(hudCanvas.gameObject);
        }
        Debug.Log("PlayGame was pressed");
        SceneManager.LoadScene("Level0");
    }
}
