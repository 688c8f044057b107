/*
 * Keeps one persistent manager that creates a hidden upgrade canvas from a prefab and shows or
 * hides it when P is pressed, pausing the game while the canvas is visible. The first instance
 * survives scene loads along with its canvas, and any later copy destroys itself.
 */
using UnityEngine;

public class UpgradeManager : MonoBehaviour
{
    public static UpgradeManager Instance;
    public GameObject upgradeCanvasPrefab;
    private GameObject upgradeCanvasInstance;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

            if (upgradeCanvasInstance == null && upgradeCanvasPrefab != null)
            {
                upgradeCanvasInstance = Instantiate(upgradeCanvasPrefab);
                DontDestroyOnLoad(upgradeCanvasInstance);
                upgradeCanvasInstance.SetActive(false);
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            ToggleUpgradeMenu();
        }
    }

    public void ToggleUpgradeMenu()
    {
        if (upgradeCanvasInstance != null)
        {
            bool isActive = !upgradeCanvasInstance.activeSelf;
            upgradeCanvasInstance.SetActive(isActive);
            // Setting Time.timeScale to 0 freezes physics and scaled time. Closing the menu
            // restores 1, not whatever scale was in use before.
            Time.timeScale = isActive ? 0 : 1; // Stop time when menu is active
        }
    }
}
