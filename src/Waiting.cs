/*
 * Start schedules SpinWaiting every 0.1 seconds from the start, and each call rotates the cached
 * transform -45 degrees about z, a full turn every 0.8 seconds.
 */
using UnityEngine;

public class Waiting : MonoBehaviour {
	#region Variables
	//private variables
	private Transform	myTransform;
	#endregion

	#region MonoBehaviour
	//mono functions
	private void Start () {
		myTransform = transform;
		InvokeRepeating("SpinWaiting", 0f, 0.1f);
	}
	
	private void Update () {

	}
	#endregion

	#region Private functions
	/// <summary>
	/// InvokeRepeating finds this by its name string, so renaming it stops the spin.
	/// </summary>
	private void SpinWaiting() {
		myTransform.Rotate(0, 0, -45);
	}
	#endregion
}
