/*
 * Makes a visual wheel follow a WheelCollider each frame: a downward raycast places it on the
 * ground or at full suspension drop, and the collider's rpm spins it.
 */
using UnityEngine;

public class wheelalign : MonoBehaviour
{
	//get access to the wheel collider
	public WheelCollider corresponding;
	
	private float rotationvalue;
	

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		
		Vector3 ColliderCenterPoint = corresponding.transform.TransformPoint(corresponding.center);
		
		if ( Physics.Raycast (ColliderCenterPoint, -corresponding.transform.up, out hit, corresponding.suspensionDistance+corresponding.radius) ) {
			transform.position = hit.point + (corresponding.transform.up * corresponding.radius);
		}
		else {
			transform.position = ColliderCenterPoint - (corresponding.transform.up * corresponding.suspensionDistance);
		}
		// rpm times 6 gives degrees per second (360/60), so 100 rpm turns the wheel 600 degrees
		// per second.
		rotationvalue += corresponding.rpm * 6 * Time.deltaTime;

		transform.rotation = corresponding.transform.rotation * Quaternion.Euler(rotationvalue, corresponding.steerAngle, 0);


	}
	void OnCollisionEnter (Collision col) {
		// Anything that collides with the wheel becomes its child and then moves with it.
		if(col.gameObject)
			col.transform.parent = gameObject.transform;
	}
	
}
