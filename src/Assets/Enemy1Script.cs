/*
 * Hit points start at 5; damage to zero or below destroys this object.
 */
using UnityEngine;

public class Enemy1Script : MonoBehaviour
{
    public int health = 5;

    public void TakeDamage(int damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
