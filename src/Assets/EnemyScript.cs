/*
 * Hit points start at 3; damage to zero or below destroys this object.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    public int health = 3;

    public void TakeDamage(int damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
