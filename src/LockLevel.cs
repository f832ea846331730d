using UnityEngine;

/// <summary>
/// How many worlds, and levels in each, the game has: LevelW.K for W from 1 and K from 1 to levels.
/// </summary>
[System.Serializable]
public class LockLevel : MonoBehaviour {

	public static int worlds = 1;
	public static int levels = 4;
}
