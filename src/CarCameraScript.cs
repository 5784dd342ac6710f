using UnityEngine;

[System.Serializable]
public class CarCameraScript : MonoBehaviour
{
	
	public Transform car;
	public float distance = 6.4f;
	public float height = 1.4f;
	public float rotationDamping = 3.0f;
	public float heightDamping = 2.0f;
	public float zoomratio = 0.5f;
	public int defaultFOV = 60;
	public Vector3 rotationvector;

	public virtual void Start () {

	}
	
	
	public virtual void LateUpdate ()
	{
		//Variable for containing the wanted angle for the rotation
		float wantedRotationAngle = rotationvector.y;
		//Variable for containing the wanted height for the camera
		float wantedHeight = car.position.y + height;
      
		//Variable for containing the current angle for the rotation
		float currentRotationAngle = transform.eulerAngles.y;
		//Variable for containing the current height for the camera
		float currentHeight = transform.position.y;
		 
		//Smoothley rotate towards the target point
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		//Smoothley adjust the height towards the target height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		//Convert the angle into a rotation, by which we then reposition the camera
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the car
		transform.position = car.position;
		// Places the camera distance units behind the car along the damped yaw, e.g. distance 6.4
		// puts it 6.4 units back.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		// Position is a struct copy, so y is edited on a local and assigned back.
		Vector3 tempVector = transform.position;
		tempVector.y=  currentHeight;
		transform.position=tempVector;
		
		
		// Always look at the car
		transform.LookAt (car);
		
		
	}
	
	public virtual void FixedUpdate ()
	{

	// Forward or nearly stopped (local z velocity at least -0.5) keeps the camera behind the car;
	// faster reversing swings it 180 degrees to face the car's rear.
	if(car.InverseTransformDirection(car.GetComponent<Rigidbody>().velocity).z >=-0.5)
	{
	rotationvector.y = car.eulerAngles.y;
	}
	else
	{
	rotationvector.y = car.eulerAngles.y+180;
	}
	
	float speed;
	speed = car.GetComponent<Rigidbody>().velocity.magnitude;
	
	// Field of view widens with speed, e.g. 60 + 20 m/s * 0.5 = 70 degrees.
	GetComponent<Camera>().fieldOfView = defaultFOV + speed*zoomratio ;
	
	}
}
