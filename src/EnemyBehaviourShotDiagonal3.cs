/*
 * Every CountBetweenShots frames, fires a three-shot spread from three muzzle objects. One shot
 * goes along the enemy's facing and two are turned 30 degrees either side about z.
 */
using UnityEngine;

public class EnemyBehaviourShotDiagonal3 : MonoBehaviour
{	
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
		// Counts frames; with CountBetweenShots 60 a volley leaves every 60th frame, and 0 or 1
		// fires every frame.
		CountsToShot++;
		if(CountsToShot >= CountBetweenShots)
		{
			CountsToShot = 0;
			
			Shot();
		}
	}
	
	public void Shot()
	{
		// The counter keeps running while paused, so a volley due during a pause is dropped, not
		// delayed.
		if(!ManagerTime.Instance.isPaused)
		{
			Instantiate(this.prefabShot, this.positionShot1.transform.position, this.myTransform.rotation);
			Instantiate(this.prefabShot, this.positionShot2.transform.position, Quaternion.Euler(this.myTransform.rotation.eulerAngles.x, this.myTransform.rotation.eulerAngles.y, this.myTransform.rotation.eulerAngles.z + 30f));
			Instantiate(this.prefabShot, this.positionShot3.transform.position, Quaternion.Euler(this.myTransform.rotation.eulerAngles.x, this.myTransform.rotation.eulerAngles.y, this.myTransform.rotation.eulerAngles.z - 30f));
		}	
	}
}
