/*
 * Moves the shot along its local down axis at 3 units per second, so the spawning rotation sets
 * its heading. It destroys the shot outside y ±6.9 or x ±4.1.
 */
using UnityEngine;

public class EnemyShotLine : MonoBehaviour
{
	private Transform myTransform;
	
	private float velocity = 3f;

	void Awake()
	{
		this.myTransform = this.transform;
		
	}
	
	// Update is called once per frame
	void Update ()
	{	
		float Speed = velocity * Time.deltaTime;
		
		this.myTransform.Translate(Vector3.down * Speed);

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
