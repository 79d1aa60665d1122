/*
 * Turns a tachometer needle about Y in proportion to engine RPM, falling back to zero when the
 * motor stops.
 */
using UnityEngine;

public class JDisplayRPM : MonoBehaviour {

   public JCar car;
   private float reading;
   public float factor = 0.0372f; // needle moves 333 degrees for 8950 rpm

   void Start()
   {
   }

   void Update()
   {
      // At 5000 rpm the needle settles near 186 degrees.
      reading = 0.8f * reading + 0.2f * (car.MotorRunning ? car.MotorRPM * factor : 0f);
      transform.localRotation = Quaternion.Euler(0f, reading, 0f);
   }
}
