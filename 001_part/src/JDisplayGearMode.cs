/*
 * Tilts a mode indicator to 0 degrees in automatic and to factor degrees in manual, eased each
 * frame.
 */
using UnityEngine;

public class JDisplayGearMode : MonoBehaviour {
    public JControlledCar car;
    private float reading;
    public float factor = 35f;

    void Start() {
    }

    void Update() {
        reading = 0.8f * reading + 0.2f * (car.automatic ? 0 : 1) * factor;
        transform.localRotation = Quaternion.Euler(reading, 0f, 0f);
    }
}
