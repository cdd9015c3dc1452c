/*
 * Moves a CharacterController-driven bird along an array of waypoints, pausing at each one, and
 * can ping-pong back along the path. Update picks the direction and wraps the index, patrol
 * steers, animates and advances currentWaypoint, and ApplyDamageToEnemy sets dead, which makes
 * Update do nothing from then on. IsGrounded reads the flags left by the last Move call.
 */
using UnityEngine;

public class  Bird_Ai: MonoBehaviour {

    public Transform[] waypoint; //Patrol points
    private float gravity;

	public float patrolSpeed = 3f;
	public float RunSpeed = 0.1f;
    /// <summary>
    /// Time.time when the current pause began; 0 means no pause is running.
    /// </summary>
    private float curTime;
    public AnimationClip idleAnim;
	public AnimationClip flyAnim;
    public AnimationClip deathAnim;
	public AnimationClip hitAnim;

    public float pauseDuration;
    public bool loop = true;
    public float dampingLook = 6.0f;

    private int currentWaypoint = 0;
    private CharacterController character;

    private CollisionFlags collisionFlags = CollisionFlags.None;
    private float verticalSpeed = 0.0f;
	public bool attack = false;
    private bool dead = false;
	
	public bool forward = true;

    void Start()
    {
        character = GetComponent<CharacterController>();
    }

    void Update()
    {
		
        if (dead)
            return;
		
			//Mesh Forward Point
			if(currentWaypoint < waypoint.Length && forward == true)
        		patrol(forward);

			//Mesh Backward Point
			else if(currentWaypoint >= 0 && forward == false)
        		patrol(forward);
			
			//Loop
			else if(loop == true){
				// At an end of the path, reverse direction. With 4 waypoints, forward ends when
				// the index reaches 4 and restarts at 3, while backward ends at -1 and restarts at
				// 1.
				if(forward == true)
					forward  = false;
				else
					forward  = true;

					if(forward == false)
						currentWaypoint = waypoint.Length -1;
					else if (forward == true)
						currentWaypoint = 1; //start in 1
			
			}

    }

    void patrol(bool forw)
    {
        //calculate the gravity (for ex ground bump)
        if (IsGrounded() == true)
            verticalSpeed = 0.0f;
        else
            verticalSpeed -= gravity * Time.deltaTime;

        //Destination
        Vector3 dest = waypoint[currentWaypoint].position;
        //Only follow the X and Z coordinates, does  have a bump
        dest.y = transform.position.y;
        //Move to the front the Mesh
        Vector3 dir = dest - transform.position;
        // Within 0.5 units horizontally the bird idles, and the index moves on only after
        // pauseDuration seconds have passed.
        if (dir.magnitude < 0.5f)
        {
			animation.Play(idleAnim.name);
            if (curTime == 0)
                curTime = Time.time;

            if (Time.time - curTime >= pauseDuration)
            {
                if (forw == true)
                    currentWaypoint++;
                else
                    currentWaypoint--;

                curTime = 0;

            }
            return;
        }
		//Attacking
		else if (attack == true) {
			// This branch does not move the bird, and the overwritten speed and pause stay in
			// effect for later frames.
			patrolSpeed = RunSpeed;
			pauseDuration = 0f;
		}
        //Other point
        else
        {
			//Fly State
            animation.Play(flyAnim.name); 
            // Rotate
            Quaternion rot = Quaternion.LookRotation(dest - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * dampingLook);
            // Move Mesh
            collisionFlags = character.Move((dir.normalized * patrolSpeed + new Vector3(0, verticalSpeed, 0)) * Time.deltaTime);
        }
    }

    void ApplyDamageToEnemy(int damage)
    {
        // A dead bird that is shot again is not counted again.
        if (dead == false)
            GameManager.Animals_KILLED++;
        dead = true;
		animation.Play(deathAnim.name, PlayMode.StopAll);
    }

    bool IsGrounded()
    {
        // The flags come from the last character.Move, which only runs in the flying branch of
        // patrol.
        return (collisionFlags & CollisionFlags.CollidedBelow) != 0;
    }
}
