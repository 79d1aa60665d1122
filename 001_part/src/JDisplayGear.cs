/*
 * Tilts a gear indicator to follow the car's current gear, easing toward it each frame.
 */
using UnityEngine;

public class JDisplayGear : MonoBehaviour
{

   public JCar car;
   private float reading;
   public float factor = -36f;

   void Start()
   {
   }

   void Update()
   {
      // Each frame closes 20% of the gap, so gear 2 with factor -36 settles at -72 degrees.
      reading = 0.8f * reading + 0.2f * car.CurrentGear * factor;
      transform.localRotation = Quaternion.Euler(reading, 0f, 0f);
   }
}
