/*
 * Moves a CharacterController back and forth along a list of waypoints, pausing at each and
 * falling under gravity when off the ground. Update chooses the direction and flips it at either
 * end when loop is set; patrol steers toward the current waypoint and advances the index once the
 * pause has passed.
 */
using UnityEngine;

public class Elephant : MonoBehaviour {

//animation

public Transform[] waypoint;
public AnimationClip idleAnim;
public AnimationClip walkAnim;
public AnimationClip deathAnim;

public float patrolSpeed = 3f;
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


        if (dead)
        { return; }

        // The index runs up to waypoint.Length going forward and down to -1 going back; reaching
        // either bound falls through to the reversal below.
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
                // Backward passes restart at the last index, forward passes at index 1; with loop
                // off, neither branch runs and the object stays put.
                if (forward == false)
                {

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
        // The target is flattened to the object's height so arrival is judged on horizontal
        // distance only, within 0.5 units.
        target.y = transform.position.y;
        Vector3 direction = target - transform.position;

        if (direction.magnitude < 0.5f)
        {
            // A curTime of 0 means no pause is running; the first arriving frame stamps the time,
            // and the index moves after pauseDuration seconds.
            if (curTime == 0)
            {
                curTime = Time.time;
            }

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

            if (attack)
            {

                // While attack is set, this branch only switches to RunSpeed and drops the pause;
                // it calls no Move that frame.
                patrolSpeed = RunSpeed;

                pauseDuration = 0;

            }
        }

        else
        {
            animation.Play(walkAnim.name);

            Quaternion newRotation = Quaternion.LookRotation(target - transform.position);

            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * dampingLook);

            //Move

            collisionFlags = character.Move((direction.normalized * patrolSpeed + new Vector3(0, verticalSpeed, 0)) * Time.deltaTime);
        }


    }

    bool IsGrounded()
    {

        return (collisionFlags & CollisionFlags.CollidedBelow) != 0;

    }
}
