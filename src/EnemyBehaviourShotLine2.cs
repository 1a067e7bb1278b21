/*
 * Every CountBetweenShots frames, fires two shots, one from each muzzle object. Both use the
 * enemy's rotation, so they travel side by side in parallel.
 */
using UnityEngine;

public class EnemyBehaviourShotLine2 : MonoBehaviour
{
	private Transform myTransform;
	
	public GameObject prefabShot;
	
	public GameObject positionShot1;
	public GameObject positionShot2;
	
	public int CountBetweenShots;
	
	private int CountsToShot;
	
	void Awake()
	{
		this.myTransform = this.transform;
		
	}
	
	// Update is called once per frame
	void Update ()
	{	
		// Frame-based timer; a shot due while paused is skipped because the counter still resets.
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
		}	
	}
}
