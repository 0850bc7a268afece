/*
 * Animator state behaviour for a chasing enemy. On entering, it turns toward the player and caches
 * the enemy's components. On each state update, unless an attack is flagged, it walks the body
 * horizontally toward the player. Within attackRange it fires isCharging; at rangeAttackRange or
 * farther it fires isCharging_Range, at most once per 1/attackRate seconds of EnemyFlipShot.
 * Leaving the state resets both triggers.
 */
using UnityEngine;

public class Enemy_Run_to_Player : StateMachineBehaviour
{
    public float speed = 2f;

    public float attackRange = 3f;
    public float rangeAttackRange = 10f;
    public Transform player;
    Rigidbody2D rb;
    public EnemyWatch EnemyWatch;
    public EnemyMeleAttack EnemyMeleAttack;
    public EnemyFlipShot EnemyFlipShot;
    float nextAttackTime = 0f;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponent<EnemyWatch>().LookAtPlayer();
        this.EnemyMeleAttack = animator.GetComponent<EnemyMeleAttack>();
        this.EnemyFlipShot = animator.GetComponent<EnemyFlipShot>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
        rb = animator.GetComponent<Rigidbody2D>();
        this.EnemyWatch = animator.GetComponent<EnemyWatch>();
    }



    // Update is called once per frame
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (player == null) 
        {
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }

        if (!EnemyMeleAttack.isAttacking && !this.EnemyFlipShot.isAttacking)
        {
            EnemyWatch.LookAtPlayer();
            // The target keeps the body's own y, so the enemy only moves horizontally.
            Vector2 target = new Vector2(player.position.x, rb.position.y);
            Vector2 newPos = Vector2.MoveTowards(rb.position, target, speed * Time.fixedDeltaTime);
            rb.MovePosition(newPos);
        }

        // This is reset to now plus one second on every update, so with the default readyToAttack
        // of 5 the melee check below passes once game time is 4 seconds or more.
        EnemyMeleAttack.nextAttackTime = Time.time + 1f;
        if (Vector2.Distance(player.position, rb.position) <= attackRange && EnemyMeleAttack.nextAttackTime >= EnemyMeleAttack.readyToAttack)
        {
            this.EnemyFlipShot.isAttacking = true;
            EnemyMeleAttack.nextAttackTime = 0f;
            player = GameObject.FindGameObjectWithTag("Player").transform;
            animator.SetTrigger("isCharging");
            this.EnemyFlipShot.isAttacking = false;
            return;
        }

        if (Vector2.Distance(player.position, rb.position) >= rangeAttackRange && Time.time >= nextAttackTime)
        {
            this.EnemyFlipShot.isAttacking = true;
            animator.SetTrigger("isCharging_Range");
            // With EnemyFlipShot's default attackRate of 20, this allows a ranged charge every
            // 0.05 seconds.
            nextAttackTime = Time.time + 1f / EnemyFlipShot.attackRate;
            this.EnemyFlipShot.isAttacking = false;
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.ResetTrigger("isCharging");
        animator.ResetTrigger("isCharging_Range");
    }
}
