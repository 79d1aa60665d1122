// The car scene: a car with a JControlledCar on a box of ground, four WheelColliders (the rear two driven),
// a visual wheel with wheelalign for each, a crate, and the dashboard's gauges.
using System.Linq;
using UnityEngine;

public class CarScene : IScene
{
    public JControlledCar car;
    public WheelCollider[] colliders = new WheelCollider[4];
    public wheelalign[] wheels = new wheelalign[4];
    public JDisplayGear gear;
    public JDisplayGearMode mode;
    public JDisplayRPM rpm;
    public JDisplaySpeed speed;
    public GameObject crate;

    public CarScene()
    {
        BoxCollider ground = new GameObject("ground").AddComponent<BoxCollider>();
        ground.center = new Vector3(0f, -0.5f, 0f);
        ground.size = new Vector3(100f, 1f, 100f);
        car = new GameObject("car").AddComponent<JControlledCar>();
        car.transform.position = new Vector3(0f, 0.5f, 0f);
        string[] names = { "FL", "FR", "RL", "RR" };
        for (int i = 0; i < 4; i++)
        {
            colliders[i] = new GameObject("collider" + names[i]).AddComponent<WheelCollider>();
            colliders[i].transform.parent = car.transform;
            colliders[i].transform.position = car.transform.TransformPoint(new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0f, i < 2 ? 1.3f : -1.3f));
            colliders[i].radius = 0.35f;
            colliders[i].suspensionDistance = 0.3f;
            wheels[i] = new GameObject("wheel" + names[i]).AddComponent<wheelalign>();
            wheels[i].transform.parent = car.transform;
            wheels[i].corresponding = colliders[i];
        }
        car.drivenWheels = new[] { colliders[2], colliders[3] };
        crate = new GameObject("crate");
        crate.transform.position = new Vector3(-2f, 0.35f, 1.3f);
        gear = new GameObject("gear").AddComponent<JDisplayGear>();
        gear.car = car;
        mode = new GameObject("gearmode").AddComponent<JDisplayGearMode>();
        mode.car = car;
        rpm = new GameObject("rpm").AddComponent<JDisplayRPM>();
        rpm.car = car;
        speed = new GameObject("speed").AddComponent<JDisplaySpeed>();
        speed.car = car;
        speed.dials = Enumerable.Range(1, 5).Select(i => new GameObject("dial" + i).transform).ToArray();
        Engine.Frame();
    }

    // Each command but the crate's is followed by one second of frames.
    public void Command(string line)
    {
        string[] words = line.Split(' ');
        switch (words[0])
        {
            case "wheels": // as Unity's physics would turn them
                foreach (WheelCollider collider in colliders) collider.rpm = float.Parse(words[1]);
                colliders[0].steerAngle = colliders[1].steerAngle = float.Parse(words[2]);
                break;
            case "lift":
                car.transform.position = car.transform.position + car.transform.up * float.Parse(words[1]);
                break;
            case "manual":
            case "automatic":
                car.automatic = words[0] == "automatic";
                break;
            case "motor":
                car.MotorRunning = words[1] == "on";
                break;
            case "crate": // the engine's message for a crate that hits the front-left wheel
                wheels[0].gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = crate });
                return;
        }
        Engine.Run(1f);
    }

    public string Show() =>
        $"gear {car.CurrentGear} automatic {car.automatic} MotorRPM {car.MotorRPM:F0} CurrentSpeed {car.CurrentSpeed:F1} TotalDistance {car.TotalDistance:F1}\n" +
        $"gear drum {gear.transform.localRotation.eulerAngles} mode flag {mode.transform.localRotation.eulerAngles}\n" +
        $"rpm needle {rpm.transform.localRotation.eulerAngles} speed needle {speed.transform.localRotation.eulerAngles}\n" +
        "odometer dials " + string.Join(" ", speed.dials.Select(d => d.localRotation.eulerAngles)) + "\n" +
        string.Join("\n", wheels.Select(w => $"{w.name} at {w.transform.position} rotation {w.transform.rotation.eulerAngles}")) + "\n" +
        "crate parent " + (crate.transform.parent == null ? "none" : crate.transform.parent.name);
}
