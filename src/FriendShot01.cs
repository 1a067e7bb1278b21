/*
 * Moves the shot up its local y axis at 5 units per second and destroys it once y reaches 6.9 or
 * -6.9.
 */
using UnityEngine;

public class FriendShot01 : MonoBehaviour
{
	private Transform myTransform;
	
	private float velocity = 5f;
	
	void Awake()
	{
		this.myTransform = this.transform;
		
	}
	
	// Update is called once per frame
	void Update ()
	{	
		float Speed = velocity * Time.deltaTime;
		
		this.myTransform.Translate(Vector3.up * Speed);
		
		if(myTransform.position.y >= 6.9f || myTransform.position.y <= -6.9f)
		{
			Destroy(this.gameObject);
		}
	}
}
