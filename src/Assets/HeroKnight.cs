/*
 * Each Update turns WASD into the hero's velocity, with a LeftShift dash and a Mouse0 attack that
 * shows the weapon hitbox for 0.2 seconds, rate-limited by attackSpeed. Other scripts call
 * TakeDamage and the Modify methods: the Modify methods change the stats that Update reads, or
 * scale the animator floats that Awake sets to 1, so Awake must run before them.
 */
using UnityEngine;

public class HeroKnight : MonoBehaviour
{
    public int health = 10;
    public float speed = 4f;
    public float attackSpeed = 2f; // Attacks a second
    public float dodgeForce = 8f;
    public GameObject attackHitbox; // The weapon's hitbox, shown while attacking

    private Rigidbody2D rb;
    private Animator animator;
    private float nextAttack;
    private float dodgeEnd;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        animator.SetFloat("AttackSpeed", 1f);
        animator.SetFloat("DodgeSpeed", 1f);
    }

    void Update()
    {
        Vector2 dir = Vector2.zero;
        if (Input.GetKey(KeyCode.A)) dir.x -= 1;
        if (Input.GetKey(KeyCode.D)) dir.x += 1;
        if (Input.GetKey(KeyCode.W)) dir.y += 1;
        if (Input.GetKey(KeyCode.S)) dir.y -= 1;
        // A diagonal such as W+D becomes (0.71, 0.71), so walking diagonally is no faster than
        // walking straight.
        dir.Normalize();

        // The dash fires only on the frame LeftShift goes down, and only while a direction is
        // held; standing still, Shift does nothing.
        if (Input.GetKeyDown(KeyCode.LeftShift) && dir.magnitude > 0)
        {
            // A short dash that the keys don't steer
            dodgeEnd = Time.time + 0.3f;
            rb.velocity = dir * dodgeForce;
            animator.SetTrigger("Roll");
        }
        else if (Time.time >= dodgeEnd)
        {
            rb.velocity = dir * speed;
        }

        if (Input.GetKeyDown(KeyCode.Mouse0) && Time.time >= nextAttack)
        {
            // With attackSpeed 2, the next attack is allowed 0.5 s later.
            nextAttack = Time.time + 1f / attackSpeed;
            attackHitbox.SetActive(true);
            animator.SetTrigger("Attack");
            Invoke(nameof(HideHitbox), 0.2f);
        }
    }

    private void HideHitbox() => attackHitbox.SetActive(false);

    public void TakeDamage(int damage)
    {
        health -= damage;
        Debug.Log("HeroKnight took " + damage + " damage, health " + health);
        // Health is not clamped, so every later hit at or below zero sets Death again.
        animator.SetTrigger(health > 0 ? "Hurt" : "Death");
    }

    public void ModifySpeed(float amount) => speed += amount;
    public void ModifyAttackSpeed(float multiplier) => attackSpeed *= multiplier;
    public void ModifyAttackAnimationSpeed(float multiplier) => animator.SetFloat("AttackSpeed", animator.GetFloat("AttackSpeed") * multiplier);
    public void ModifyDodgeForce(float amount) => dodgeForce += amount;
    public void ModifyDodgeAnimationSpeed(float multiplier) => animator.SetFloat("DodgeSpeed", animator.GetFloat("DodgeSpeed") * multiplier);
}
