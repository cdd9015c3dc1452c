/*
 * Static counters and flags shared by every script: kills, the per-level kill target, and win and
 * fail state.
 */
using UnityEngine;

public class GameManager {
	
	public static int Birds_hit_level = 3;
	public static int Animals_KILLED = 0;
	public static int ENEMIES_TO_BE_KILLED = 0;
	
	public static bool Levelfaild = false;
    public static bool LEVEL_CLEARED = false;
	
}
