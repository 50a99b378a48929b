using UnityEngine;

/// <summary>
/// Measures the distance to the enemy each frame, runs the fighter in while sprint is set, and
/// turns it to the ladder and climbs it after a knock-out.
/// </summary>
public class playerMovement : MonoBehaviour
{
    public static playerMovement _instance;
    public static bool canMove = true;

    public bool lookatLadder = false;
    public bool moveUp = false;
    public bool sprint = false;
    public float distanceFromEnemy;

    public float sprintSpeed = 6f;
    /// <summary>The sprint stops this close to the enemy.</summary>
    public float arriveDistance = 1.5f;
    public float climbSpeed = 1f;
    public float climbHeight = 3f;

    Animator animator;

    void Awake()
    {
        _instance = this;
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        Vector3 enemy = LevelManager.instance.enemy.transform.position;
        enemy.y = transform.position.y;
        distanceFromEnemy = Vector3.Distance(transform.position, enemy);

        if (sprint)
        {
            transform.LookAt(enemy);
            transform.position = Vector3.MoveTowards(transform.position, enemy, Mathf.Clamp(distanceFromEnemy - arriveDistance, 0, sprintSpeed * Time.deltaTime));
            distanceFromEnemy = Vector3.Distance(transform.position, enemy);
            sprint = distanceFromEnemy > arriveDistance + 0.01f;
        }
        animator.SetBool("sprint", sprint);

        Transform ladder = LevelManager.instance.ladder.transform;
        if (lookatLadder)
        {
            transform.LookAt(new Vector3(ladder.position.x, transform.position.y, ladder.position.z));
        }
        if (moveUp)
        {
            transform.position += Vector3.up * climbSpeed * Time.deltaTime;
            // The climb ends at the top of the ladder.
            moveUp = transform.position.y < ladder.position.y + climbHeight;
        }
    }
}
