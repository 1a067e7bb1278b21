/*
 * Spawns the enemy at x -4.1 at a random height and picks a random exit height at x 4.1. It
 * rotates the enemy once to face the exit, then moves it along its local down axis until x passes
 * 4.1.
 */
using UnityEngine;

public class EnemyBehaviourSideLeft : MonoBehaviour
{
	private Transform myTransform;

	public float Velocity;

	private Vector3 PositionStarting;
	private Vector3 PositionEnding;

	void Awake()
	{
		this.myTransform = this.transform;

	}

	// Use this for initialization
	void Start ()
	{
		float Position = Random.Range(-3.4f, 5.8f);
		this.PositionStarting = new Vector3(-4.1f, Position, 0f);

		Position = Random.Range(-3.4f, 5.8f);
		this.PositionEnding = new Vector3(4.1f, Position, 0f);

		this.myTransform.position = this.PositionStarting;

		// Path slope in degrees. The exit is always to the right, so only the first or fourth
		// branch runs, and both set z to angle + 90.
		float angle = 180*Mathf.Atan((PositionEnding.y - PositionStarting.y)/(PositionEnding.x - PositionStarting.x))/Mathf.PI;

		if(PositionEnding.x >= PositionStarting.x && PositionEnding.y >= PositionStarting.y)
		{
			// For a start of (-4.1, 0) and an end of (4.1, 0), angle is 0 and z is 90, which turns
			// local down into world right.
			this.myTransform.eulerAngles = new Vector3(0f, 0f, angle + 90);
		}
		else if(PositionEnding.x <= PositionStarting.x && PositionEnding.y >= PositionStarting.y)
		{
			this.myTransform.eulerAngles = new Vector3(0f, 0f, 270 + angle);
		}
		else if(PositionEnding.x <= PositionStarting.x && PositionEnding.y <= PositionStarting.y)
		{
			this.myTransform.eulerAngles = new Vector3(0f, 0f, 270 + angle);
		}
		else if(PositionEnding.x >= PositionStarting.x && PositionEnding.y <= PositionStarting.y)
		{
			this.myTransform.eulerAngles = new Vector3(0f, 0f, 90 + angle);
		}
		else
		{
			throw new System.Exception("!!! ERRO !!! WaypointFollower - Quadrante não existe");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		float Speed = Velocity * Time.deltaTime;
		
		// Translation is in local space, so the rotation set in Start carries the enemy toward the
		// exit.
		this.myTransform.Translate(Vector3.down * Speed);
		
		if(this.myTransform.position.x > 4.1f)
		{	
			Destroy(this.gameObject);
		}
	}
}
