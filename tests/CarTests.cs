/*
 * Drives a CarScene through text commands and checks the car's figures, its gear logic, its gauge
 * transforms and its wheels after each command. The xUnit constructor builds a fresh scene for
 * every test, and it runs after the SceneTest base constructor has emptied the engine state. The
 * figures in the wheel test fit a "wheels" command that turns the wheels at the given rpm, with
 * the given steer angle, for one second.
 */
using UnityEngine;
using Xunit;

public class CarTests : SceneTest
{
    readonly CarScene scene;

    /// <summary>
    /// The base constructor runs first, so each scene is built on an emptied engine.
    /// </summary>
    public CarTests() => scene = new CarScene();

    [Fact]
    public void GearDrumTurnsToTheGear()
    {
        Assert.False(Quaternion.Euler(-36f, 0f, 0f) == scene.gear.transform.localRotation); // smoothed: not there after one frame
        // At 300 wheel rpm the drum sits at -36 degrees. At -100, which the automatic test shows
        // as gear 0 (reverse), it rests at identity.
        scene.Command("wheels 300 0");
        Assert.True(Quaternion.Euler(-36f, 0f, 0f) == scene.gear.transform.localRotation);
        scene.Command("wheels -100 0");
        Assert.True(Quaternion.identity == scene.gear.transform.localRotation);
    }

    [Fact]
    public void ModeFlagShowsManualOrAutomatic()
    {
        scene.Command("manual");
        // Manual tips the flag 35 degrees about x, and automatic returns it to rest.
        Assert.True(Quaternion.Euler(35f, 0f, 0f) == scene.mode.transform.localRotation);
        scene.Command("automatic");
        Assert.True(Quaternion.identity == scene.mode.transform.localRotation);
    }

    [Fact]
    public void RpmNeedleFollowsTheMotorAndFallsToZeroWhenItStops()
    {
        Assert.Equal(scene.car.idleRPM, scene.car.MotorRPM);
        scene.Command("wheels 300 0");
        // 300 wheel rpm × 3.5 × 3.4 gives 3570 motor rpm. The needle then turns 3570 × 0.0372 ≈
        // 132.8 degrees about y.
        Assert.Equal(300f * 3.5f * 3.4f, scene.car.MotorRPM, 1f);
        Assert.True(Quaternion.Euler(0f, scene.car.MotorRPM * 0.0372f, 0f) == scene.rpm.transform.localRotation);
        // With the motor off, the rpm drops to 0 rather than to idle.
        scene.Command("motor off");
        Assert.Equal(0f, scene.car.MotorRPM);
        Assert.True(Quaternion.identity == scene.rpm.transform.localRotation);
    }

    [Fact]
    public void SpeedometerAndOdometerFollowTheCar()
    {
        scene.Command("wheels 300 0"); // wheels of 0.35 m: 11.0 m/s, 24.6 MPH
        Assert.Equal(24.6f, scene.car.CurrentSpeed, 0.1f);
        // One second at 11.0 m/s adds 11.0 to the distance. The needle turns 1.2 degrees per MPH,
        // about 29.5 here.
        Assert.Equal(11.0f, scene.car.TotalDistance, 0.1f);
        Assert.True(Quaternion.Euler(0f, 24.6f * 1.2f, 0f) == scene.speed.transform.localRotation);
        // Turning backwards winds the distance back to 0 while the speed stays positive.
        scene.Command("wheels -300 0");
        Assert.Equal(24.6f, scene.car.CurrentSpeed, 0.1f);
        Assert.Equal(0f, scene.car.TotalDistance, 0.1f);

        // 123490 reads as 1234.9 at 36 degrees per digit. Dial 0 carries the fraction (4.9 × 36 =
        // 176.4), and dials 1 to 4 show 3, 2, 1 and 0.
        AssertDials(123490f, 176.4f, 108f, 72f, 36f, 0f);
        AssertDials(-50f, 342f, 342f, 342f, 342f, 342f); // wound back below zero, rolling over every dial
    }

    /// <summary>
    /// Sets the distance directly and runs a still command so the gauges redraw. It then checks
    /// each dial's x angle, with dial 0 the lowest.
    /// </summary>
    void AssertDials(float totalDistance, params float[] angles)
    {
        scene.car.TotalDistance = totalDistance;
        scene.Command("wheels 0 0");
        for (int i = 0; i < angles.Length; i++) Assert.True(Quaternion.Euler(-angles[i], 0f, 0f) == scene.speed.dials[i].localRotation, "dial " + i);
    }

    [Fact]
    public void AutomaticShiftsUpDownAndIntoReverse()
    {
        scene.Command("wheels 1000 0"); // up until below the shift-up rpm: 1000 * 1.4 * 3.4 in third
        Assert.Equal(3, scene.car.CurrentGear);
        // 150 wheel rpm shifts down to gear 1, turning backwards selects gear 0, and turning
        // forward again returns to gear 1.
        scene.Command("wheels 150 0");
        Assert.Equal(1, scene.car.CurrentGear);
        scene.Command("wheels -100 0");
        Assert.Equal(0, scene.car.CurrentGear);
        scene.Command("wheels 100 0");
        Assert.Equal(1, scene.car.CurrentGear);
    }

    [Fact]
    public void ManualGearStaysWhereTheDriverPutIt()
    {
        scene.Command("manual");
        // With manual on, neither high rpm nor turning backwards moves the gear off 1.
        scene.Command("wheels 1000 0");
        scene.Command("wheels -100 0");
        Assert.Equal(1, scene.car.CurrentGear);
    }

    [Fact]
    public void WheelSitsOnTheGroundOrHangsInTheAirSpunAndSteered()
    {
        scene.Command("wheels 100 30"); // 600 degrees in the second
        Assert.Equal(0.35f, scene.wheels[0].transform.position.y, 0.001f); // its radius above the ground
        // Wheel 0 takes the 30 degree steer and wheel 2 does not. Both spin 600 degrees about x.
        Assert.True(Quaternion.Euler(600f, 30f, 0f) == scene.wheels[0].transform.rotation);
        Assert.True(Quaternion.Euler(600f, 0f, 0f) == scene.wheels[2].transform.rotation);
        scene.Command("lift 10");
        Assert.Equal(10.2f, scene.wheels[0].transform.position.y, 0.001f); // full suspension under the collider's centre
    }

    [Fact]
    public void CrateThatHitsAWheelBecomesItsChild()
    {
        scene.Command("crate");
        Assert.Same(scene.wheels[0].transform, scene.crate.transform.parent);
    }
}
