using UnityEngine;

// the browse arrows of the flight selection screen
public class SelectCar : MonoBehaviour {
	
	public static int clickCount; // the flight being browsed: 0 = flight 1 ... 4 = flight 5
	public int step = 1; // +1 on the next arrow, -1 on the previous
	
	void Update () {
		if(Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition)){
			clickCount = Mathf.Clamp(clickCount + step, 0, 4);
		}
	}
}
