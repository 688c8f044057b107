/*
 * Damages and knocks back enemies that enter the weapon's trigger collider. Each enemy component
 * type found gets TakeDamage with the same damage value. Any Rigidbody2D on the enemy is pushed
 * away from the weapon by an impulse.
 */
using UnityEngine;

public class weaponScript : MonoBehaviour
{
    public int damage = 1;
    private Collider2D hitboxCollider; // Hitbox collider component
    [SerializeField] private GameObject attackHitbox; // Hitbox object
    public float bounceForce;

    private void Start()
    {
        // Disable the hitbox initially
        attackHitbox.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
            Debug.Log("Hit enemy!");
            // Apply damage to the enemy (if applicable)
            EnemyScript enemyHealth = other.gameObject.GetComponent<EnemyScript>();
            if (enemyHealth != null)
            {
                enemyHealth.TakeDamage(damage);
            }
            // These checks are independent, so an object carrying more than one of these
            // components takes damage once from each.
            Enemy1Script enemyHealth1 = other.gameObject.GetComponent<Enemy1Script>();
            if (enemyHealth1 != null)
            {
                enemyHealth1.TakeDamage(damage);
            }
            BossScript enemyHealth2 = other.gameObject.GetComponent<BossScript>();
            if (enemyHealth2 != null)
            {
                enemyHealth2.TakeDamage(damage);
            }

            // Apply bounce force
            Rigidbody2D enemyRb = other.gameObject.GetComponent<Rigidbody2D>();
            if (enemyRb != null)
            {
                // The direction runs from the weapon to the enemy and is normalized, so the
                // impulse strength equals bounceForce. An enemy at exactly the same position gives
                // a zero vector and gets no push.
                Vector2 bounceDirection = (other.transform.position - transform.position).normalized;
                Debug.Log("Applying bounce force: " + (bounceDirection * bounceForce));
                enemyRb.AddForce(bounceDirection * bounceForce, ForceMode2D.Impulse);
            }
            else
            {
                Debug.LogWarning("Enemy does not have a Rigidbody2D component.");
            }
        }
    }
}
