// The engine's part, done by hand since Unity does not run here: builds the one scene in code, calls
// Start, runs frames in Unity's order and puts in the input and what physics would report.
using UnityEngine;

public class Scene
{
	public CarControlScript car;
	public Rigidbody body;
	public WheelCollider[] wheels = new WheelCollider[4];
	public Transform[] meshes = new Transform[4];
	public Renderer[] lights = new Renderer[2];
	public CarCameraScript chase;
	public bord leftBoard, rightBoard;
	public BlurEffect blur;
	public ParticleEmitter emitter;
	public SplashScript_Legacy rain;

	public Scene()
	{
		GameObject.ClearScene();
		Time.time = 0;
		Screen.width = 800;
		Screen.height = 600;
		Hold(0, 0, false);

		GameObject carObject = new GameObject("car");
		body = carObject.AddComponent<Rigidbody>();
		carObject.AddComponent<AudioSource>();
		car = carObject.AddComponent<CarControlScript>();
		for (int i = 0; i < 4; i++)
		{
			GameObject wheel = new GameObject("wheel " + i);
			wheel.transform.position = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0.4f, i < 2 ? 1.3f : -1.3f);
			wheels[i] = wheel.AddComponent<WheelCollider>();
			wheels[i].radius = 0.5f;
			wheels[i].suspensionDistance = 0.3f;
			meshes[i] = new GameObject("wheel mesh " + i).transform;
		}
		car.WheelFl = wheels[0];
		car.WheelFr = wheels[1];
		car.WheelRl = wheels[2];
		car.WheelRr = wheels[3];
		car.wheelFlTransf = meshes[0];
		car.wheelFrTransf = meshes[1];
		car.wheelRlTransf = meshes[2];
		car.wheelRrTransf = meshes[3];
		car.gearRatio = new[] { 40, 80, 120, 150 };
		car.matbreak = new Material { name = "break" };
		car.matidle = new Material { name = "idle" };
		car.matreverse = new Material { name = "reverse" };
		car.speedometerdial = new Texture2D { name = "dial" };
		car.speedometerpointer = new Texture2D { name = "pointer" };
		car.spark = Prefab("spark");
		car.collisionsound = Prefab("collisionsound");
		for (int i = 0; i < 2; i++)
			lights[i] = new GameObject("back light " + i) { tag = "backlight" }.AddComponent<Renderer>();

		GameObject cameraObject = new GameObject("camera") { tag = "MainCamera" };
		cameraObject.AddComponent<Camera>();
		chase = cameraObject.AddComponent<CarCameraScript>();
		chase.car = carObject.transform;

		leftBoard = new GameObject("left board").AddComponent<bord>();
		leftBoard.type = 1;
		rightBoard = new GameObject("right board").AddComponent<bord>();
		rightBoard.type = 2;
		blur = new GameObject("blur").AddComponent<BlurEffect>();
		blur.boosters = new GameObject("boosters");
		blur.PlayerCar = carObject;

		GameObject rainObject = new GameObject("rain");
		emitter = rainObject.AddComponent<ParticleEmitter>();
		rain = rainObject.AddComponent<SplashScript_Legacy>();
		rain.splash = Prefab("splash").transform;

		GameObject touch = new GameObject("touch controls");
		touch.AddComponent<J_EasyButtonTemplate>();
		touch.AddComponent<J_EasyJoystickTemplate>();
		touch.AddComponent<J_EasyTouchTemplate>();
	}

	// A prefab is an inactive object, so the scene's finds see only its copies; its tag is its name.
	static GameObject Prefab(string name)
	{
		return new GameObject(name) { tag = name, active = false };
	}

	public void Start()
	{
		car.Start();
		chase.Start();
		leftBoard.Start();
		rightBoard.Start();
		blur.Start();
	}

	// The player's input: Vertical is held whenever it is not 0; "Jump" is the handbrake.
	public void Hold(float vertical, float horizontal, bool handbrake)
	{
		Input.SetAxis("Vertical", vertical);
		Input.SetButton("Vertical", vertical != 0);
		Input.SetAxis("Horizontal", horizontal);
		Input.SetButton("Jump", handbrake);
	}

	// What physics would report: every wheel's rpm, and the car's yaw and its speed along its own z in m/s.
	public void Report(float rpm, float speed, float yaw)
	{
		foreach (WheelCollider wheel in wheels)
			wheel.rpm = rpm;
		car.transform.rotation = Quaternion.Euler(0, yaw, 0);
		body.velocity = car.transform.rotation * new Vector3(0, 0, speed);
	}

	public void Frame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		car.FixedUpdate();
		chase.FixedUpdate();
		car.Update();
		chase.LateUpdate();
		rain.LateUpdate();
		GUI.Clear();
		car.OnGUI();
	}
}
