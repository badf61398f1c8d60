/*
 * Moves the Patrick NavMeshAgent toward the player. While within MaxRange, it checks line of sight
 * with a NavMesh raycast once every CheckTime seconds. A clear path starts a chase at ChaseSpeed.
 * A blocked path counts as a failed check, and after more than MaxChecks failures TimedCheck sends
 * it walking toward the player at WalkSpeed. IsChecking spaces out the checks, and RunToPlayer and
 * IsWalking decide each frame whether it chases, walks or stands still.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Audio;

public class PatrickFollow : MonoBehaviour
{
    //Navmesh
    [SerializeField]
    private NavMeshAgent NavAgent;
    NavMeshHit hit;

    bool blocked;
    bool RunToPlayer;
    bool IsChecking = true;
    bool IsWalking;

    //Distance
    float DistanceToPlayer;
    [SerializeField]
    float MaxRange = 35f;

    int FailedChecks;
    [SerializeField]
    int MaxChecks = 3;

    // Transforms
    [SerializeField]
    private Transform Player;
    [SerializeField]
    private GameObject Enemy;

    //Speed and rotation
    [SerializeField]
    float ChaseSpeed = 8.5f;
    [SerializeField]
    float WalkSpeed = 1.2f;

    //Attacking
    [SerializeField]
    float AttackDistance = 2.3f;
    [SerializeField]
    float AttackRotateSpeed = 2f;

    //Checking
    [SerializeField]    
    float CheckTime = 2f;

    [SerializeField]
    private AudioSource WalkSound;

    [SerializeField]
    private Animator Anim;

    // Start is called before the first frame update
    void Start()
    {   
    }

    // Update is called once per frame
    void Update()
    {
        DistanceToPlayer = Vector3.Distance(Player.position, Enemy.transform.position);

        if(DistanceToPlayer < MaxRange && IsChecking){
            IsChecking = false;

            // NavMesh.Raycast returns true when a straight line over the navmesh is cut off before
            // it reaches the player.
            blocked = NavMesh.Raycast(transform.position, Player.position, out hit, NavMesh.AllAreas);
            if(!blocked){
                Debug.Log("Patrick can see the player");
                RunToPlayer = true;
                FailedChecks = 0;
                IsWalking = false;
                if(!WalkSound.isPlaying) WalkSound.Play();
            }
            if(blocked){
                Debug.Log("Patrick can't see the player");
                RunToPlayer = false;
                Anim.SetInteger("PatrickState", 1);
                FailedChecks ++;
                WalkSound.Stop();            
            }
            StartCoroutine(TimedCheck());
        }

        // Between AttackDistance - 0.5 and AttackDistance neither branch runs, so the agent keeps
        // its last state. With the default of 2.3, it chases above 2.3 and stops below 1.8.
        if(RunToPlayer){
            if(DistanceToPlayer > AttackDistance)
            {
                NavAgent.isStopped = false;
                Anim.SetInteger("PatrickState", 2);
                NavAgent.acceleration = 50;
                NavAgent.SetDestination(Player.position);
                NavAgent.speed = ChaseSpeed;
                Debug.Log("Patrick is chasing the player");
            }
            if(DistanceToPlayer < AttackDistance - 0.5f)
            {
                NavAgent.isStopped = true;
                Debug.Log("Patrick is attcking");
                NavAgent.acceleration = 150;
            }
        }
        else if(!RunToPlayer && !IsWalking){
            NavAgent.isStopped = true;
        }
    }
    /// <summary>
    /// Touching the player turns the chase on without waiting for the next check.
    /// </summary>
    void OnTriggerEnter (Collider other) {
        if (other.gameObject.CompareTag("Player"))
            {
                RunToPlayer = true;
            }
    }

    IEnumerator TimedCheck(){
        yield return new WaitForSeconds(CheckTime);
        IsChecking = true;
        // With MaxChecks at 3, the walk starts on the fourth blocked check with no clear check in
        // between. The walk target is the player's position at that moment and is not updated
        // afterwards.
        if(FailedChecks > MaxChecks){
            NavAgent.isStopped = false;
            NavAgent.speed = WalkSpeed;
            NavAgent.SetDestination(Player.position);
            IsWalking = true;
            FailedChecks = 0;
        }
    }
}
