using UnityEngine;

public class ProjectileScript : MonoBehaviour
{
    private GameObject player;
    private Rigidbody2D rb;
    public float force;
    private float timer;
    public int damage = 1;

    // Start is called before the first frame update
    void Start()
    {
        // A HeroKnight object must exist when this spawns.
        player = GameObject.Find("HeroKnight");
        rb = GetComponent<Rigidbody2D>();
        Vector3 dir = player.transform.position - transform.position;
        // Aims one unit above the player, then normalizes so speed equals force at any distance:
        // an offset of (3,-1) becomes (3,0), which gives (1,0) times force.
        rb.velocity = new Vector2(dir.x, dir.y + 1).normalized * force;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Removes itself three seconds after spawning if it hits nothing.
        if (timer >= 3)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Apply damage to the player
            HeroKnight playerHealth = other.GetComponent<HeroKnight>();
            if (playerHealth != null)
            {
                playerHealth.TakeDamage(damage);
            }

            Destroy(gameObject); // Destroy the projectile upon hitting the player
        }
        else if (other.CompareTag("Walls"))
        {
            Destroy(gameObject); // Destroy the projectile upon colliding with walls
        }
    }
}
