/*
 * Places the enemy at a random x between -3 and 3 at the top spawn height. It then moves it
 * straight down at Velocity units per second and destroys it once y drops below -6.9.
 */
using UnityEngine;

public class EnemyBehaviourLine : MonoBehaviour
{

	private Transform myTransform;

	public float Velocity;


	void Awake()
	{
		this.myTransform = this.transform;
	}

	// Use this for initialization
	void Start ()
	{
		float Position = Random.Range(-3f, 3f);
		this.myTransform.position = new Vector3(Position, ManagerSpawn.Instance.spawnPointTop.position.y, 0f);
	}

	// Update is called once per frame
	void Update ()
	{
		float Speed = Velocity * Time.deltaTime;

		this.myTransform.Translate(Vector3.down * Speed);

		if(this.myTransform.position.y < -6.9f)
		{	
			Destroy(this.gameObject);
		}
	}
}
