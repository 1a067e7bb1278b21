/*
 * Moves the shot at 3 units per second in a straight line toward where the player ship stood when
 * the shot spawned. It never re-aims, and it is destroyed at y ±6.9 or x ±4.1.
 */
using UnityEngine;

public class EnemyShotFollow : MonoBehaviour
{
	private Transform myTransform;

	private Vector3 PositionStarting;
	private Vector3 PositionEnding;

	private float velocity = 3f;

	void Awake()
	{
		this.myTransform = this.transform;
		
	}
	
	// Use this for initialization
	void Start ()
	{
		this.PositionStarting = this.transform.position;
		// Starship is checked first; if neither ship exists, PositionEnding keeps its default
		// origin.
		if(Starship.Instance != null)
		{
			this.PositionEnding = Starship.Instance.transform.position;
		}
		else if(StarshipTilt.Instance != null)
		{
			this.PositionEnding = StarshipTilt.Instance.transform.position;
		}	
	}
	
	// Update is called once per frame
	void Update ()
	{	
		float Speed = velocity * Time.deltaTime;
		
		// The direction is applied in local space, so it matches world space only with identity
		// rotation.
		this.myTransform.Translate(new Vector3(PositionEnding.x - PositionStarting.x, PositionEnding.y - PositionStarting.y, PositionEnding.z - PositionStarting.z).normalized * Speed);
		
		if(myTransform.position.y >= 6.9f || myTransform.position.y <= -6.9f)
		{
			Destroy(this.gameObject);
		}
		
		if(myTransform.position.x >= 4.1f || myTransform.position.x <= -4.1f)
		{	
			Destroy(this.gameObject);
		}
	}
}
