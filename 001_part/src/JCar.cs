using UnityEngine;

public class JCar : MonoBehaviour {
   public WheelCollider[] drivenWheels;
   public float[] gearRatios = { 3.2f, 3.5f, 2.1f, 1.4f, 1.0f, 0.8f }; // gear 0 is reverse, 1 first
   public float finalDriveRatio = 3.4f;
   public float idleRPM = 800f;
   public bool MotorRunning = true;

   public int CurrentGear = 1;
   public float MotorRPM;
   public float CurrentSpeed; // MPH
   public float TotalDistance; // metres, shrinking in reverse
   protected float wheelRPM; // average of the driven wheels, negative backwards

   protected virtual void Update()
   {
      wheelRPM = 0f;
      float radius = 0f;
      foreach (WheelCollider wheel in drivenWheels) {
         wheelRPM += wheel.rpm / drivenWheels.Length;
         radius += wheel.radius / drivenWheels.Length;
      }
      float metresPerSecond = wheelRPM * 2f * Mathf.PI * radius / 60f;
      CurrentSpeed = Mathf.Abs(metresPerSecond) * 2.23694f;
      TotalDistance += metresPerSecond * Time.deltaTime;
      MotorRPM = MotorRunning ? Mathf.Max(idleRPM, Mathf.Abs(wheelRPM) * gearRatios[CurrentGear] * finalDriveRatio) : 0f;
   }
}
