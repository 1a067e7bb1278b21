/*
 * While canShot is set, fires a shot every 40 frames: with Starship only while isHolding is true,
 * with StarshipTilt always. Any collider tagged EnemyShot that touches it is destroyed.
 */
using UnityEngine;

public class Friend : MonoBehaviour
{
	private Transform myTransform;

	public GameObject prefabShot;

	private int CountBetweenShots = 40;
	private int CountsToShot;

	public bool canShot;

	void Awake()
	{
		this.myTransform = this.transform;

	}

	// Update is called once per frame
	void Update ()
	{	
		if(canShot)
		{
			if(Starship.Instance != null)
			{
				if(Starship.Instance.isHolding)
				{
					// The count holds, not resets, while not holding, so firing resumes from where
					// it stopped.
					CountsToShot++;
					if(CountsToShot >= CountBetweenShots)
					{
						CountsToShot = 0;
						
						Shot();
					}
				}	
			}			
			else if(StarshipTilt.Instance != null)
			{
				CountsToShot++;
				if(CountsToShot >= CountBetweenShots)
				{
					CountsToShot = 0;
					
					Shot();
				}
			}
		}		
	}
	
	public void Shot()
	{
		Instantiate(this.prefabShot, this.myTransform.position, Quaternion.identity);
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag == "EnemyShot")
		{
			Destroy(coll.gameObject);
		}


	}

}
