/*
 * Upgrade asset that adds speedIncrease, 1 by default, to the hero's movement speed through
 * ModifySpeed.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SpeedUpgrade", menuName = "Upgrades/Speed")]
public class SpeedUpgrade : ScriptableObject, IUpgrade
{
    public float speedIncrease = 1f;

    public void ApplyUpgrade(HeroKnight hero)
    {
        hero.ModifySpeed(speedIncrease);
    }

    public string GetName() => "Swift Foot";
    public string GetDescription() => $"Increases movement speed by {speedIncrease} unit.";
}
