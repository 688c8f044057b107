using System.Collections.Generic;
using UnityEngine;

public class UpgradeTester : MonoBehaviour
{
    public HeroKnight heroKnight; // Reference to your player character script
    public List<ScriptableObject> upgrades; // List of all upgrade ScriptableObjects in the inspector

    private void Start()
    {
        // Runs once at start, applying upgrades in list order.
        ApplyAllUpgrades();
    }

    public void ApplyAllUpgrades()
    {
        // Applies nothing if the hero is missing or the list is empty.
        if (heroKnight == null || upgrades.Count == 0)
        {
            Debug.LogError("HeroKnight or Upgrades are not assigned!");
            return;
        }

        foreach (var upgradeObj in upgrades)
        {
            // The list holds plain ScriptableObjects, so only those implementing IUpgrade are
            // applied.
            if (upgradeObj is IUpgrade upgrade) // Check if it's an IUpgrade implementation
            {
                upgrade.ApplyUpgrade(heroKnight); // Apply the upgrade with the hero instance
                Debug.Log("Applied Upgrade: " + upgradeObj.name);
            }
            else
            {
                Debug.LogWarning("Invalid upgrade detected: " + upgradeObj.name);
            }
        }
    }
}
