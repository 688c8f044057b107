/*
 * Boss hit points start at 20; damage to zero or below destroys its object.
 */
using UnityEngine;

public class BossScript : MonoBehaviour
{
    public int health = 20;

    public void TakeDamage(int damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
