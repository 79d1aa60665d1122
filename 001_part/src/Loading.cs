using UnityEngine;

public class Loading : MonoBehaviour {
	
	public static string levelName; // the scene that the loading screen goes on to
	
	void Start () {
		Application.LoadLevel(levelName);
	}
}
