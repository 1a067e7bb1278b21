using UnityEngine;

public class BackgroundStars : MonoBehaviour {
	
	/// <summary>
    /// factor applied to the spaceship's x position to shift the background stars the opposite way
    /// </summary>
    
	public float parallax;
	
	/// <summary>
    /// spaceship to defines the view window and position of background stars
    /// </summary>
	
	public GameObject spaceship;
	private Transform myTransform;
	
	void Start() {
		myTransform = transform;
	}
	
	void Update() {
		
		// Only x follows the ship, reversed: ship x 10 with parallax 0.1 puts stars at x -1; y and
		// z stay fixed.
		Vector3 newPosition = new Vector3(spaceship.transform.position.x * (-parallax), myTransform.position.y, myTransform.position.z);
		
		myTransform.position = newPosition;
		
	}
	
}
