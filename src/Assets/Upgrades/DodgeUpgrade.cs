/*
 * Upgrade asset that adds to the hero's dodge force and scales its dodge animation speed.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DodgeUpgrade", menuName = "Upgrades/Dodge Upgrade")]
public class DodgeUpgrade : ScriptableObject, IUpgrade
{
    public float dodgeIncrease = 3;
    public float dodgeAnimationSpeedMultiplier = 1.2f;

    public void ApplyUpgrade(HeroKnight hero)
    {
        hero.ModifyDodgeForce(dodgeIncrease);       // Increases dodge distance
        hero.ModifyDodgeAnimationSpeed(dodgeAnimationSpeedMultiplier); // Speeds up dodge
    }

    public string GetName() => "Evasive Maneuvers";
    /// <summary>
    /// With the defaults this reports a dodge force increase of 3 and a speed increase of about
    /// 20%, from (1.2 − 1) × 100.
    /// </summary>
    public string GetDescription() => $"Increases dodge force by {dodgeIncrease} and dodge speed by {(dodgeAnimationSpeedMultiplier - 1) * 100}%";
}
