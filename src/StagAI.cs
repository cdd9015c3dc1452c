/*
 * Same waypoint patrol as the elephant script, plus an animation for each state and a death
 * handler. Update picks the direction and reverses it at either end. patrol walks toward the
 * current waypoint, plays idle while pausing there, and switches to the run clip and RunSpeed when
 * attack is set. ApplyDamageToEnemy marks the stag dead, which stops Update, and adds one to the
 * shared kill count that Complete compares against the level's target.
 */
using UnityEngine;

public class StagAI : MonoBehaviour {

//animation

public Transform[] waypoint;
public AnimationClip idleAnim;
public AnimationClip walkAnim;
public AnimationClip runAnim;
public AnimationClip deathAnim;
public AnimationClip hitAnim;

public float patrolSpeed = 0.3f;
public float RunSpeed = 0.1f; 
public float pauseDuration;
public bool loop = true;
public float dampingLook = 6.0f;

private float curTime;
private int currentWaypoint;
private float gravity = 20.0f;

private CharacterController character;
private CollisionFlags collisionFlags = CollisionFlags.None; 
private float verticalSpeed = 0.0f;

public bool forward = true; 

public bool attack;
private bool dead;
   
    void Start()
    {
        character = GetComponent<CharacterController>();
    }
    
    void Update()
    {
	
	
	// Once dead, the stag neither moves nor changes animation, leaving the death clip playing.
	if(dead)
	{ return; }

        if (currentWaypoint < waypoint.Length && forward)
        {

            patrol(forward); 

        }

        else if (currentWaypoint >= 0 && forward == false)
        {

            patrol(forward);

        }

        else
        {
            if (loop)
            {
                forward = !forward;
                if (forward == false)
                {

                    // Backward passes restart at the last index and forward passes at index 1.
                    currentWaypoint = waypoint.Length - 1;

                }
                else if (forward == true)
                {

                    currentWaypoint = 1;

                }
            }
        }


    
    }

    void patrol(bool forw)
    {

        //gravity
        if (IsGrounded())
        {
            verticalSpeed = 0.0f;
        }

        else
        {
            verticalSpeed -= gravity * Time.deltaTime;

        }

        Vector3 target = waypoint[currentWaypoint].position;
        target.y = transform.position.y;
        Vector3 direction = target - transform.position;

        if (direction.magnitude < 0.5f)
        {
            // Idle plays every frame the stag is within 0.5 units, both while waiting and on the
            // frame the index advances.
            animation.Play(idleAnim.name);

            if (curTime == 0)
            {
                curTime = Time.time;
            }

            //warte
            if (Time.time - curTime >= pauseDuration)
            {

                if (forw)
                {

                    currentWaypoint++; 

                }
                else
                {

                    currentWaypoint--;

                }

                curTime = 0;

            }
        }

        else if (attack == true)
        {
			
			animation.Play (runAnim.name);
			

            if (attack)
            {

                // RunSpeed replaces patrolSpeed permanently, so after attack is cleared the walk
                // uses RunSpeed, 0.1 by default.
                patrolSpeed = RunSpeed;

                pauseDuration = 0;

                print("working");

            }
        }

        else
        {
			animation.Play(walkAnim.name);
			
            Quaternion newRotation = Quaternion.LookRotation(target - transform.position);

            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * dampingLook);

            //Move

            collisionFlags = character.Move((direction.normalized  * patrolSpeed + new Vector3(0, verticalSpeed, 0)) * Time.deltaTime);
        }


    
    } 
	//Ende patrol


     void ApplyDamageToEnemy(int  damage)
     {
         // A dead stag that is shot again is not counted again.
         if (dead == false)
         {
             GameManager.Animals_KILLED++;
         }
         dead = true;
        // StopAll halts every other clip so the death animation is not mixed with walk or idle.
        animation.Play(deathAnim.name, PlayMode.StopAll);
     }

     bool IsGrounded()
     {

         // Grounded state comes from the last Move; only the walking branch calls Move, so the
         // flags stay as they were while pausing or attacking.
         return (collisionFlags & CollisionFlags.CollidedBelow) != 0;

     }
}
