/*
 * Hides the boosters object once, when this component starts on its GameObject.
 */
using UnityEngine;

[System.Serializable]
public class BlurEffect : MonoBehaviour
{
	public GameObject boosters;
	public GameObject PlayerCar; 

	public virtual void Start ()
	{
		// Start runs once before the first frame update, so boosters begins hidden.
		boosters.active = false;
	}
}
