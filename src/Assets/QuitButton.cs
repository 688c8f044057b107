/*
 * Logs the request and then exits the application when QuitGame is invoked.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour
{
    public void QuitGame()
    {
        Debug.Log("Quit Game");
        Application.Quit();
    }
}
