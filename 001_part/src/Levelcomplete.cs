using UnityEngine;

// The level-complete screen is not in this project: whoever sets selectedBikeData.cameFromLevelCompeter sets nextlevel.
public class Levelcomplete : MonoBehaviour {
	
	public static int nextlevel;
}
