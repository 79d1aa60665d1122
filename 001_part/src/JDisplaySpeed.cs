/*
 * Points a speedometer needle from the car's speed and rolls odometer wheels from its total
 * distance.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour {
   public JCar car;
   public Transform[] dials;
   public float factor = 1.2f; // needle moves 108 degrees per 90 MPH

   void Start()
   {
   }

   void Update()
   {
      transform.localRotation = Quaternion.Euler(0f, car.CurrentSpeed * factor, 0f);

      // odometer reading
      int data = (int) car.TotalDistance;
      if (data < 0) {
         // Negative distances wrap into an eight-digit range.
         data = 100000000 + data;
      }
      int p = data % 100;
      data /= 100; // we want to display in 1/10s
      for (int i = 0; i < dials.Length ; i++) {
         int q = data % 10;
         float angle = (q + p * 0.01f) * 36f;
         // The fraction carries on only past a 9, so data 19950 gives p 50 and dials 9.5, 9.5,
         // 1.5.
         if (q < 9) {
            p = 0;
         }
         data /= 10;
         dials[i].localRotation = Quaternion.Euler(-angle, 0f, 0f);
      }
   }
}
