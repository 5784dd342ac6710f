// The project's start: builds the scene, calls Start, drives the car through the frames Unity would
// run and prints what the scripts computed.
using System;
using UnityEngine;

Scene scene = new Scene();
scene.Start();
CarControlScript car = scene.car;
// Start has already run, so the boards hold the places it gave them, and the boosters object shows
// whether it was switched off.
Console.WriteLine($"boards: left {V(scene.leftBoard.transform.position)}, right {V(scene.rightBoard.transform.position)}; boosters active: {scene.blur.boosters.active}");

// Each step gives the phase name, then the held Vertical axis, Horizontal axis and handbrake, then
// what physics reports: wheel rpm, speed along the car's z in m/s, and yaw in degrees.
Step("throttle, steering right", 1, 0.5f, false, 300, 15, 10);
Step("throttle at top speed", 1, 0, false, 900, 45, 10);
Step("brake against the motion", -1, 0, false, 300, 15, 10);
Step("coasting", 0, 0, false, 200, 10, 10);
Step("handbrake", 0, 1, true, 300, 15, 30);
Step("handbrake released", 0, 0, false, 100, 5, 30);
Step("reverse", -1, 0, false, -111, -5.5f, 30);

// Input and the reported physics are set once, then 25 frames of 0.04 s run, one simulated second,
// before the wheels, lights, audio, needle and camera are printed.
void Step(string name, float vertical, float horizontal, bool handbrake, float rpm, float speed, float yaw)
{
	scene.Hold(vertical, horizontal, handbrake);
	scene.Report(rpm, speed, yaw);
	for (int i = 0; i < 25; i++)
		scene.Frame(0.04f);
	Console.WriteLine($"{name}: speed {car.currentspeed} km/h, rear motor {car.WheelRl.motorTorque} brake {car.WheelRl.brakeTorque}, " +
		$"front brake {car.WheelFl.brakeTorque}, steer {car.WheelFl.steerAngle:0.##}, back lights {scene.lights[0].material.name}, " +
		$"rear stiffness {car.WheelRl.forwardFriction.stiffness}/{car.WheelRl.sidewaysFriction.stiffness}, " +
		$"engine pitch {car.GetComponent<AudioSource>().pitch:0.##}, needle {GUI.draws[1].angle:0.#}, " +
		$"camera {V(scene.chase.transform.position)} fov {scene.chase.GetComponent<Camera>().fieldOfView:0.#}");
}

GameObject wall = new GameObject("wall");
// The wall is a separate object and two contact points are given, so the printout shows how many
// sparks and sounds one collision spawns.
car.OnCollisionEnter(new Collision { transform = wall.transform, contacts = new[] { new ContactPoint { point = new Vector3(0.9f, 0.5f, 2) }, new ContactPoint { point = new Vector3(0.9f, 0.5f, 1.5f) } } });
GameObject[] sounds = GameObject.FindGameObjectsWithTag("collisionsound");
Console.WriteLine($"collision with two contacts: {GameObject.FindGameObjectsWithTag("spark").Length} sparks, {sounds.Length} sounds, " +
	$"parented to the car: {Array.TrueForAll(sounds, s => s.transform.parent == car.transform)}");

scene.emitter.maxEnergy = 5;
// The array is assigned back whole because the particles getter hands out a copy; the second
// particle's energy 6 exceeds maxEnergy 5.
scene.emitter.particles = new[] { new Particle { energy = 3, position = new Vector3(1, 0, 4) }, new Particle { energy = 6, position = new Vector3(2, 0, 5) } };
scene.Frame(0.04f);
GameObject[] splashes = GameObject.FindGameObjectsWithTag("splash");
Console.WriteLine($"rain, energies 3 and 6 over maxEnergy 5: {splashes.Length} splash at {V(splashes[0].transform.position)}, " +
	$"energies now {scene.emitter.particles[0].energy} and {scene.emitter.particles[1].energy}");
// 13 more frames of 0.04 s add 0.52 s, past the half second the splash is expected to last.
for (int i = 0; i < 13; i++)
	scene.Frame(0.04f);
Console.WriteLine($"splashes 0.52 s later: {GameObject.FindGameObjectsWithTag("splash").Length}");

static string V(Vector3 v) => $"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})";
