using UnityEngine;

public class JControlledCar : JCar {
   public bool automatic = true;
   public float shiftUpRPM = 6000f;
   public float shiftDownRPM = 2500f;

   protected override void Update()
   {
      base.Update();
      if (!automatic) {
         return; // the gear stays where the driver put it
      }
      if (wheelRPM < 0f) {
         CurrentGear = 0;
      } else if (CurrentGear == 0 && wheelRPM > 0f) {
         CurrentGear = 1;
      } else if (MotorRPM > shiftUpRPM && CurrentGear < gearRatios.Length - 1) {
         CurrentGear++;
      } else if (MotorRPM < shiftDownRPM && CurrentGear > 1) {
         CurrentGear--;
      }
   }
}
