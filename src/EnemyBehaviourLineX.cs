/*
 * Spawns the enemy at a random x on the top spawn line and picks a random exit x at y -6.9. It
 * turns the enemy once to face that exit, then flies it along its local down axis until it passes
 * below -6.9.
 */
using UnityEngine;
using System;

public class EnemyBehaviourLineX : MonoBehaviour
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
		float Position = UnityEngine.Random.Range(-3f, 3f);
		this.PositionStarting = new Vector3(Position, ManagerSpawn.Instance.spawnPointTop.position.y, 0f);

		Position = UnityEngine.Random.Range(-3f, 3f);
		this.PositionEnding = new Vector3(Position, -6.9f, 0f);

		this.myTransform.position = this.PositionStarting;

		// Slope of the path in degrees; a drop equal to the sideways distance gives -45.
		float angle = 180*Mathf.Atan((PositionEnding.y - PositionStarting.y)/(PositionEnding.x - PositionStarting.x))/Mathf.PI;

		if(PositionEnding.x >= PositionStarting.x && PositionEnding.y >= PositionStarting.y)
		{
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
			// Exit lower and to the right: with angle -45, z = 45 turns local down to (0.71,
			// -0.71), so the enemy moves right and down along the path.
			this.myTransform.eulerAngles = new Vector3(0f, 0f, 90 + angle);
		}
		else
		{
			throw new Exception("!!! ERRO !!! WaypointFollower - Quadrante não existe");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		float Speed = Velocity * Time.deltaTime;

		// Translate works in local space, so the rotation set in Start steers the enemy.
		this.myTransform.Translate(Vector3.down * Speed);

		if(this.myTransform.position.y < -6.9f)
		{	
			Destroy(this.gameObject);
		}
	}
}
