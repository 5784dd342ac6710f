/*
 * Drives the car script through single half-second frames of a freshly built scene and checks what
 * it writes back: torques, brakes, steering, friction stiffness, wheel meshes, back lights, engine
 * pitch, speedometer draws and collision effects. Each test sets input and reported physics with
 * Scene.Hold and Scene.Report, runs Scene.Frame, which calls the scripts in engine order, and then
 * reads the wheels, renderers and GUI records.
 */
using UnityEngine;
using Xunit;

// The scripts share the engine's static state (scene, input, time), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CarTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, and the Scene constructor empties the static
	/// scene, so each test starts from its own objects.
	/// </summary>
	readonly Scene scene = new Scene();
	CarControlScript car => scene.car;

	public CarTests()
	{
		// These are set before scene.Start so that the script's start-up reads them; only the
		// rear-right wheel gets stiffness 2 and 3.
		car.centerOfMass = -0.3f;
		car.WheelRr.forwardFriction = new WheelFrictionCurve { stiffness = 2 };
		car.WheelRr.sidewaysFriction = new WheelFrictionCurve { stiffness = 3 };
		scene.Start();
	}

	// One frame of half a second; speed is the car's along its z in m/s.
	void Frame(float vertical, float rpm, float speed = 0, bool handbrake = false, float horizontal = 0)
	{
		scene.Hold(vertical, horizontal, handbrake);
		// Yaw 0 keeps the car facing world z, so the speed given is also its world velocity along
		// z.
		scene.Report(rpm, speed, 0);
		scene.Frame(0.5f);
	}

	[Fact]
	public void DriveGivesRearTorqueAndSteering()
	{
		Frame(1, 300, horizontal: 1);
		Assert.Equal(54, car.currentspeed);
		Assert.Equal(new[] { 50f, 50f, 0, 0 }, new[] { car.WheelRl.motorTorque, car.WheelRr.motorTorque, car.WheelRl.brakeTorque, car.WheelRr.brakeTorque });
		Assert.Equal(new[] { 10f, 10f }, new[] { car.WheelFl.steerAngle, car.WheelFr.steerAngle });
		Assert.Equal(new Vector3(0, -0.3f, 0.5f), scene.body.centerOfMass);
	}

	[Theory]
	[InlineData(900, false)]
	[InlineData(-400, false)]
	[InlineData(300, true)]
	public void TorqueIsCutAtTheSpeedLimitsAndWhileBraked(float rpm, bool handbrake)
	{
		// The cases are rpm above the forward limit, rpm in reverse, and the handbrake held;
		// torque is read after the second of two identical frames.
		Frame(1, rpm, handbrake: handbrake);
		Frame(1, rpm, handbrake: handbrake);
		Assert.Equal(0, car.WheelRl.motorTorque);
		Assert.Equal(0, car.WheelRr.motorTorque);
	}

	[Fact]
	public void CoastingBrakesAndSteeringNarrowsWithSpeed()
	{
		Frame(0, 300, speed: 25, horizontal: 1);
		Assert.Equal(new[] { 40f, 40f }, new[] { car.WheelRl.brakeTorque, car.WheelRr.brakeTorque });
		Assert.Equal(5.5f, car.WheelFl.steerAngle, 4);
	}

	[Fact]
	public void WheelMeshesSpinSteerAndSitOnTheGroundOrHang()
	{
		// Raised to y 2 so this wheel hangs. The expected 1.7 is that height less the suspension
		// distance 0.3, while a grounded wheel sits at the ground, 0, plus the radius 0.5.
		scene.wheels[1].transform.position = new Vector3(0.8f, 2, 1.3f);
		Frame(1, 10, horizontal: 0.5f);
		// 10 rpm is 60 degrees a second, so half a second turns each mesh 30 degrees; the front
		// mesh also steers 5 degrees for half-right input.
		Assert.Equal(30, scene.meshes[2].localEulerAngles.x, 3);
		Assert.Equal(30, scene.meshes[0].localEulerAngles.x, 3);
		Assert.Equal(5, scene.meshes[0].localEulerAngles.y, 3);
		Assert.Equal(0.5f, scene.meshes[0].position.y, 4);
		Assert.Equal(1.7f, scene.meshes[1].position.y, 4);
	}

	[Theory]
	[InlineData(300, -1, "break")]
	[InlineData(-111, 1, "break")]
	[InlineData(-111, -1, "reverse")]
	[InlineData(300, 1, "idle")]
	public void BackLightsShowBrakingReversingOrIdle(float rpm, float vertical, string material)
	{
		Frame(vertical, rpm);
		Assert.All(scene.lights, light => Assert.Equal(material, light.material.name));
	}

	[Fact]
	public void HandbrakeDriftsAndReleaseRestoresTheStartingStiffness()
	{
		car.WheelFl.motorTorque = 20;
		Frame(1, 300, speed: 15, handbrake: true);
		Assert.Equal(new[] { 100f, 100f, 0 }, new[] { car.WheelFl.brakeTorque, car.WheelFr.brakeTorque, car.WheelFl.motorTorque });
		Assert.All(scene.lights, light => Assert.Equal("break", light.material.name));
		Assert.Equal(new[] { 0.04f, 0.04f, 0.08f, 0.08f }, Stiffness());
		Frame(1, 300, speed: 15);
		Assert.Equal(new[] { 0f, 0f }, new[] { car.WheelFl.brakeTorque, car.WheelFr.brakeTorque });
		// Only the rear-right wheel started at 2 and 3, yet both rear wheels are expected to end
		// with those values.
		Assert.Equal(new[] { 2f, 2f, 3f, 3f }, Stiffness());
	}

	[Fact]
	public void HandbrakeWhenSlowKeepsFullStiffnessAndIdleLights()
	{
		// At 0.5 m/s the handbrake is expected to leave full stiffness 1 and idle lights, even
		// though the rear-right wheel started at 2 and 3.
		Frame(-1, 0, speed: 0.5f, handbrake: true);
		Assert.Equal(new[] { 1f, 1f, 1f, 1f }, Stiffness());
		Assert.All(scene.lights, light => Assert.Equal("idle", light.material.name));
	}

	float[] Stiffness() => new[] { car.WheelRl.forwardFriction.stiffness, car.WheelRr.forwardFriction.stiffness, car.WheelRl.sidewaysFriction.stiffness, car.WheelRr.sidewaysFriction.stiffness };

	[Theory]
	[InlineData(1000 / 3f, 4, 1.5f)]
	[InlineData(1000 / 9f, 4, 1.5f)]
	[InlineData(1000, 4, 0.7f)]
	[InlineData(1000 / 3f, 0, 0.7f)]
	public void EnginePitchFollowsTheGearBand(float rpm, int gears, float pitch)
	{
		// The slice keeps the first gears ratios, and none for 0. Cases that expect 0.7 match the
		// pitch preset on the next line.
		car.gearRatio = car.gearRatio[..gears];
		car.GetComponent<AudioSource>().pitch = 0.7f;
		Frame(1, rpm);
		Assert.Equal(pitch, car.GetComponent<AudioSource>().pitch, 4);
	}

	[Theory]
	[InlineData(1250 / 3f)]
	[InlineData(-1250 / 3f)]
	public void SpeedometerNeedleTurnsWithTheAbsoluteSpeed(float rpm)
	{
		Frame(1, rpm);
		// Scene.Frame clears the draws before OnGUI, so draws[0] is this frame's dial and draws[1]
		// its needle; (650, 600) is the centre of the needle's rectangle.
		Assert.Equal(new Rect(500, 450, 300, 150), GUI.draws[0].position);
		Assert.Equal(new Rect(500, 450, 300, 300), GUI.draws[1].position);
		Assert.Equal(90, GUI.draws[1].angle, 3);
		Assert.Equal(new Vector2(650, 600), GUI.draws[1].pivot);
	}

	[Fact]
	public void CollisionSpawnsASparkAndASoundPerContact()
	{
		car.OnCollisionEnter(Hit(new GameObject("wall").transform));
		GameObject[] sparks = GameObject.FindGameObjectsWithTag("spark");
		GameObject[] sounds = GameObject.FindGameObjectsWithTag("collisionsound");
		Assert.Equal(new[] { new Vector3(1, 0.5f, 2), new Vector3(-1, 0.5f, 2) }, new[] { sparks[0].transform.position, sparks[1].transform.position });
		Assert.Equal(2, sounds.Length);
		Assert.All(sounds, sound => Assert.Same(car.transform, sound.transform.parent));
	}

	[Fact]
	public void CollisionWithTheCarItselfSpawnsNothing()
	{
		car.OnCollisionEnter(Hit(car.transform));
		Assert.Empty(GameObject.FindGameObjectsWithTag("spark"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("collisionsound"));
	}

	static Collision Hit(Transform other) => new Collision { transform = other, contacts = new[] { new ContactPoint { point = new Vector3(1, 0.5f, 2) }, new ContactPoint { point = new Vector3(-1, 0.5f, 2) } } };
}
