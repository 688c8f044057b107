/*
 * Upgrade asset that multiplies the hero's attack speed and attack animation speed by the same
 * factor.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AttackUpgrade", menuName = "Upgrades/Attack Upgrade")]
public class AttackSpeedUpgrade : ScriptableObject, IUpgrade
{
    public float attackSpeedMultiplier = 1.2f;

    public void ApplyUpgrade(HeroKnight hero)
    {
        hero.ModifyAttackSpeed(attackSpeedMultiplier);
        hero.ModifyAttackAnimationSpeed(attackSpeedMultiplier);
    }

    public string GetName() => "Faster Strikes";

    /// <summary>
    /// With the 1.2 default this reads as about 20%, but float arithmetic may not print a round
    /// number.
    /// </summary>
    public string GetDescription() => $"Increases attack speed by {(attackSpeedMultiplier - 1f) * 100}%";
}
