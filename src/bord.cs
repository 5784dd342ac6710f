using UnityEngine;

[System.Serializable]
public class bord : MonoBehaviour
{
	
	// type = 1 for the board at the screen's left edge
	//       2 for the board at the screen's right edge

	public int type; 
	private Camera cam;
	public virtual void Start ()
	{ 
		// ScreenToWorldPoint treats z as distance in front of the camera, so the board sits 8
		// units out at the bottom screen corner.
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		if(type == 1)
			transform.position = cam.ScreenToWorldPoint(new Vector3(0, 0, 8));
		else if(type == 2)
			transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 8));
	}
}
