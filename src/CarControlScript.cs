using UnityEngine;

[System.Serializable]
public class CarControlScript : MonoBehaviour
{
	//References to the wheelColliders attached to the car
	public WheelCollider WheelFl;
	public WheelCollider WheelFr;
	public WheelCollider WheelRl;
	public WheelCollider WheelRr;
	
	//References to the wheelMeshes
	public Transform wheelFlTransf;
	public Transform wheelFrTransf;
	public Transform wheelRlTransf;
	public Transform wheelRrTransf;

	
	//Variable for adjusting the steering behavior.
	public float loweststeeratspeed = 50;
	public float lowspeedsteerangle = 10;
	public float highspeedsteerangle = 1;

	//Variables for adjusting the decelleration speed and top speed.
	public float decellerationspeed = 40;
	public float currentspeed;
	public float topspeed = 150;
	public float maxreversespeed = 50;
	
	//Variable for containing motor torque value
	public float maxtorque = 50;
	
	//Variable for containing light objects
	public GameObject backlightobject;
	public Material matbreak;
	public Material matidle;
	public Material matreverse;

	// Variables for handbreak
	private bool braked;
	public float maxbraketorque = 100;
	private float myforwardfriction;
	private float mysidewayfriction;
	private float slipforwardfriction;
	private float slipsidewayfriction;
	
	// Array for transmission
	public int[] gearRatio;
	
	// Speedometer's texture
	public Texture2D speedometerdial;
	public Texture2D speedometerpointer;
	
	// For Drift 
	public GameObject spark;
	
	//For Collision Sound
	public GameObject collisionsound;// collision sound object
	
	// Height of the center of mass
	public float centerOfMass;
	
	public virtual void Start () {

		// Sets the centre of mass height from the field, then forces z to 0.5; FixedUpdate keeps
		// reapplying the height each step.
		GetComponent<Rigidbody>().centerOfMass  = new Vector3(GetComponent<Rigidbody>().centerOfMass .x, centerOfMass, GetComponent<Rigidbody>().centerOfMass .z);
		GetComponent<Rigidbody>().centerOfMass  = new Vector3(GetComponent<Rigidbody>().centerOfMass .x, GetComponent<Rigidbody>().centerOfMass .y, 0.5f);
		// Must run after the wheels exist, since it snapshots the rear wheel's starting stiffness
		// to restore after drifting.
		setfrictionvalue();
	}
	
	//Set friction value
	public virtual void setfrictionvalue () {
		
		// set the initial friction value
		myforwardfriction = WheelRr.forwardFriction.stiffness;
		mysidewayfriction = WheelRr.sidewaysFriction.stiffness;

		// set the slip friction value
		slipforwardfriction = 0.04f;
		slipsidewayfriction = 0.08f;	
	}
	
	//SetStiffness for drifting
	public virtual void setstifness ( float newforwardfriction,
									float newsidewayfriction) {
		
		// set wheel stiffness with newforwardfriction amd newsidewayfriction
		WheelFrictionCurve rlforward = WheelRl.forwardFriction;
		// WheelFrictionCurve is a struct, so each curve is copied, edited and assigned back; only
		// the rear wheels are changed.
		rlforward.stiffness = newforwardfriction;
		WheelRl.forwardFriction = rlforward;
		WheelFrictionCurve rrforward = WheelRr.forwardFriction;
		rrforward.stiffness = newforwardfriction;
		WheelRr.forwardFriction = rrforward;
		WheelFrictionCurve rlsideways = WheelRl.sidewaysFriction;
		rlsideways.stiffness = newsidewayfriction;
		WheelRl.sidewaysFriction = rlsideways;
		WheelFrictionCurve rrsideways = WheelRr.sidewaysFriction;
		rrsideways.stiffness = newsidewayfriction;
		WheelRr.sidewaysFriction = rrsideways;

	}
	
	
	//Called on each physic update
	public virtual void FixedUpdate () {

		//update center of mass
		GetComponent<Rigidbody>().centerOfMass  = new Vector3(GetComponent<Rigidbody>().centerOfMass .x, centerOfMass, GetComponent<Rigidbody>().centerOfMass .z);
			
		// apply motor torque and brake torque due to control via
		control();
	}
	
	//Called on each frame
	public virtual void Update () {

		//Rotation of the wheelmeshes
		wheelFlTransf.Rotate(WheelFl.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		// rpm / 60 * 360 gives degrees per second; times deltaTime gives this frame's spin.
		wheelFrTransf.Rotate(WheelFr.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		wheelRlTransf.Rotate(WheelRl.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		wheelRrTransf.Rotate(WheelRr.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		
		//calculate the steering angle of the meshes
		float rotY_Flmesh = WheelFl.steerAngle - wheelFlTransf.localEulerAngles.z;
		Vector3 flangles = wheelFlTransf.localEulerAngles;
		flangles.y = rotY_Flmesh;
		wheelFlTransf.localEulerAngles = flangles;
		float rotY_Frmesh = WheelFr.steerAngle - wheelFrTransf.localEulerAngles.z;
		Vector3 frangles = wheelFrTransf.localEulerAngles;
		frangles.y = rotY_Frmesh;
		wheelFrTransf.localEulerAngles = frangles;
		
		//call backlight function
		backlight();
		
		//call wheelposition function
		wheelposition();
		
		//call handbrake function for drift 
		handbrake();
		
		//call enginesound function
		enginesound();
	}
	
	
	//Called over frames
	public virtual void control () {
		//get the current speed
		currentspeed = 6 * WheelRl.radius * WheelRl.rpm * 60 / 1000;
		// Rounded so the zero checks in the light and brake code see exact integers.
		currentspeed = Mathf.Round(currentspeed);
		
		//apply motor torque only below the speed limits and when not braked
		if(currentspeed < topspeed && currentspeed > -maxreversespeed && !braked)
		{
			// Drive is rear-wheel only; torque is cut at top speed, at max reverse speed, or while
			// the handbrake is held.
			WheelRr.motorTorque = maxtorque * Input.GetAxis("Vertical");
			WheelRl.motorTorque = maxtorque * Input.GetAxis("Vertical");
		}
		else
		{
			WheelRr.motorTorque = 0;
			WheelRl.motorTorque = 0;
		}
		
		//decellerate when there is no throttle input
		if(!Input.GetButton("Vertical"))
		{
			// With no throttle held, a constant brake torque makes the car coast to a stop.
			WheelRl.brakeTorque = decellerationspeed;
			WheelRr.brakeTorque = decellerationspeed;
		}
		else
		{
			WheelRl.brakeTorque = 0;
			WheelRr.brakeTorque = 0;
		}
		
		//steering angle depends on the speed
		float speedfactor = GetComponent<Rigidbody>().velocity.magnitude / loweststeeratspeed;
		float currentsteerangle = Mathf.Lerp(lowspeedsteerangle, highspeedsteerangle, speedfactor);
		currentsteerangle *= Input.GetAxis("Horizontal");
		WheelFr.steerAngle = currentsteerangle;
		WheelFl.steerAngle = currentsteerangle;
	}
	
	//Called over frames
	public virtual void backlight() {
	
		GameObject[] backlightobjects;
		//Light object is controlled here (breaking or reversing or idleing)
		if(currentspeed>0 && Input.GetAxis("Vertical")<0 && !braked)
		{		
		backlightobjects=GameObject.FindGameObjectsWithTag("backlight");
		for(int i=0; i<backlightobjects.Length; i++)
		{
		backlightobjects[i].GetComponent<Renderer>().material = matbreak;
		}
		}
		else if(currentspeed<0 && Input.GetAxis("Vertical")>0 && !braked)
		{
		backlightobjects=GameObject.FindGameObjectsWithTag("backlight");
		for(int j=0; j<backlightobjects.Length; j++)
		{
		backlightobjects[j].GetComponent<Renderer>().material = matbreak;
		}
		}
		else if(currentspeed<0 && Input.GetAxis("Vertical")<0 && !braked)	
		{
		backlightobjects=GameObject.FindGameObjectsWithTag("backlight");
		for(int k=0; k<backlightobjects.Length; k++)
		{
		backlightobjects[k].GetComponent<Renderer>().material = matreverse;
		}
		}
		else if(!braked)
		{
		backlightobjects=GameObject.FindGameObjectsWithTag("backlight");
		for(int l=0; l<backlightobjects.Length; l++)
		{
		backlightobjects[l].GetComponent<Renderer>().material = matidle;
		}
		}
	}
	
	//update wheel collider and mesh position;
	public virtual void wheelposition()
	{
	RaycastHit hit; // gets information back from the raycast
	Vector3 wheelpos; // wheel position
	// Ray length covers the wheel radius plus full suspension travel, so a miss means the wheel
	// hangs fully extended.
	if (Physics.Raycast (WheelFl.transform.position, - WheelFl.transform.up, out hit, WheelFl.radius + WheelFl.suspensionDistance)) // shooting the raycast
		wheelpos = hit.point + WheelFl.transform.up * WheelFl.radius; // when the raycast hit something, it gets the radius of the wheel and then adds it to the point that was hit by the raycast.
	else
		wheelpos = WheelFl.transform.position - WheelFl.transform.up * WheelFl.suspensionDistance; // updates the position of the wheel to the position which wheel suspension intrudes from the resting position
	wheelFlTransf.position = wheelpos; // wheel mesh position is set equal to the calculated wheel position
	
	//ForWheelFr
	if (Physics.Raycast (WheelFr.transform.position, - WheelFr.transform.up, out hit, WheelFr.radius + WheelFr.suspensionDistance))
		wheelpos = hit.point + WheelFr.transform.up * WheelFr.radius;
	else
		wheelpos = WheelFr.transform.position - WheelFr.transform.up * WheelFr.suspensionDistance;
	wheelFrTransf.position = wheelpos;
	
	//ForWheelRl
	if (Physics.Raycast (WheelRl.transform.position, - WheelRl.transform.up, out hit, WheelRl.radius + WheelRl.suspensionDistance))
		wheelpos = hit.point + WheelRl.transform.up * WheelRl.radius;
	else
		wheelpos = WheelRl.transform.position - WheelRl.transform.up * WheelRl.suspensionDistance;
	wheelRlTransf.position = wheelpos;
	
	//ForWheelRr
	if (Physics.Raycast (WheelRr.transform.position, - WheelRr.transform.up, out hit, WheelRr.radius + WheelRr.suspensionDistance))
		wheelpos = hit.point + WheelRr.transform.up * WheelRr.radius;
	else
		wheelpos = WheelRr.transform.position - WheelRr.transform.up * WheelRr.suspensionDistance;
	wheelRrTransf.position = wheelpos;
}


	//Called over frames
	public virtual void handbrake() {
	
	//Variables for containing number of objects
	int count;
	GameObject[] backlightobjects;
		
		// for drifting by handbrake
		if( Input.GetButton("Jump")) {braked = true;}
		else  { braked = false;}
		
		if (braked)
		{
			// Apply brake torque due to control if braked.
			WheelFl.brakeTorque = maxbraketorque;
			WheelFr.brakeTorque = maxbraketorque;
			WheelFl.motorTorque = 0; // set motor torge to zero
			WheelFr.motorTorque = 0; // set motor torge to zero
			
			// breaklight
			count = 0;
			// Below 1 km/h in either direction the lights show idle even while braked.
			if(currentspeed>=1 || currentspeed<=-1)
			{
			backlightobjects=GameObject.FindGameObjectsWithTag("backlight");
			for(count=0; count<backlightobjects.Length; count++)
			{
			backlightobjects[count].GetComponent<Renderer>().material = matbreak;
			}
			}
			else
			{
			backlightobjects=GameObject.FindGameObjectsWithTag("backlight");
			for(count=0; count<backlightobjects.Length; count++)
			{
			backlightobjects[count].GetComponent<Renderer>().material = matidle;
			}
			}
			
			// for drifting, slipstiffness of the wheels
			// if vehicle is too slow then wheels should be in normal stiffness
			// this technique is useful to start drifting
			if(GetComponent<Rigidbody>().velocity.magnitude>1)
			{
				setstifness(slipforwardfriction,slipsidewayfriction);
			}
			else
			{
				setstifness(1,1);
			}
		}	
		else
		{
			WheelFl.brakeTorque = 0;
			WheelFr.brakeTorque = 0;
			// Releasing the handbrake restores the stiffness captured at start.
			setstifness(myforwardfriction,mysidewayfriction);
		}	
		

	}
	
	//Called over frame
	public virtual void enginesound()
	{
		//engine sound relative  with gear
		int i;
		// gearRatio holds ascending speed thresholds; the first one above the current speed picks
		// the gear.
		for (i = 0; i < gearRatio.Length; i++) {
			if (gearRatio[i] > currentspeed) {
				float min; float max;
				if (i==0){min=0;}
				else{min = gearRatio[i-1];}
				max = gearRatio[i];
				
				// Pitch climbs from 1 to 2 across each gear band, e.g. band 40-80 at 60 km/h gives
				// 1.5; above the last threshold pitch stays unchanged.
				float pitch = ( currentspeed - min ) / ( max - min ) + 1;
				GetComponent<AudioSource>().pitch = pitch;

				break;
			}
		}
	} 
	
	//Display speedometer
	public virtual void OnGUI()
	{
	//location of texture
	GUI.DrawTexture(new Rect(Screen.width-300,Screen.height-150,300,150),speedometerdial);
	
	//calculate current speed in ratio to top speed for moving pointer
	float speedratio = currentspeed /  topspeed; //CURRENT SPEED/TOPSPEED
	
	//variable for rotating pointer
	float pointerangle;
	
	
	// The needle sweeps 0 to 180 degrees for 0 to topspeed, using the absolute speed so reversing
	// reads the same way; Lerp clamps beyond topspeed.
	if(currentspeed<0){ pointerangle= Mathf.Lerp(0, 180, -speedratio);}
		else{pointerangle = Mathf.Lerp(0, 180, speedratio);}
		
	// Pivot is the bottom centre of the 300-wide dial drawn at the screen corner.
	GUIUtility.RotateAroundPivot(pointerangle, new Vector2(Screen.width-150,Screen.height));

    GUI.DrawTexture(new Rect(Screen.width-300,Screen.height-150,300,300),speedometerpointer);

	}
	
	//Spark generation due to collision
	public virtual void  OnCollisionEnter( Collision other)
	{
			// Don't check collisions with self
			if(other.transform != transform)
			{
				if(other.contacts.Length != 0)
				{
				//Spark code
					int count;
					for(count=0; count<other.contacts.Length; count++)
					{
					// One spark and one sound object are spawned per contact point, so a
					// multi-contact hit spawns several of each.
					Instantiate(spark, other.contacts[count].point, Quaternion.identity);
					
					//Collision sound code
					GameObject new_sound_clip;
					new_sound_clip = Instantiate(collisionsound, other.contacts[count].point, Quaternion.identity) as GameObject;
					// The sound object is parented to the car so it moves with it.
					new_sound_clip.transform.parent = transform;
					}	   
				}
			}
	}
}
