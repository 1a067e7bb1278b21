/*
 * Every CountBetweenShots frames, spawns three shots, one per muzzle object. All three use the
 * enemy's rotation, so they fly in parallel.
 */
using UnityEngine;

public class EnemyBehaviourShotLine3 : MonoBehaviour {
	private Transform myTransform;
	
	public GameObject prefabShot;
	
	public GameObject positionShot1;
	public GameObject positionShot2;
	public GameObject positionShot3;
	
	public int CountBetweenShots;
	
	private int CountsToShot;
	
	void Awake()
	{
		this.myTransform = this.transform;
		
	}
	
	// Update is called once per frame
	void Update ()
	{	
		// With CountBetweenShots 45, volleys fire on frames 45, 90 and 135; the count runs on
		// during a pause, so volleys due then are dropped.
		CountsToShot++;
		if(CountsToShot >= CountBetweenShots)
		{
			CountsToShot = 0;
			
			Shot();
		}
	}
	
	public void Shot()
	{
		if(!ManagerTime.Instance.isPaused)
		{
			Instantiate(this.prefabShot, this.positionShot1.transform.position, this.myTransform.rotation);
			Instantiate(this.prefabShot, this.positionShot2.transform.position, this.myTransform.rotation);
			Instantiate(this.prefabShot, this.positionShot3.transform.position, this.myTransform.rotation);
		}	
	}
}
