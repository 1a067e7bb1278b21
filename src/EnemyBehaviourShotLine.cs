/*
 * Every CountBetweenShots frames, spawns one shot at positionShot with the enemy's rotation. A
 * shot due while the game is paused is skipped, because the counter still resets.
 */
using UnityEngine;

public class EnemyBehaviourShotLine : MonoBehaviour
{
	private Transform myTransform;

	public GameObject prefabShot;
	
	public GameObject positionShot;

	public int CountBetweenShots;
	
	private int CountsToShot;

	void Awake()
	{
		this.myTransform = this.transform;
		
	}
	
	// Update is called once per frame
	void Update ()
	{	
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
			Instantiate(this.prefabShot, this.positionShot.transform.position, this.myTransform.rotation);
		}	
	}
}
