/*
 * From one muzzle, fires a straight shot at the halfway frame of each cycle and an aimed shot when
 * the count completes.
 */
using UnityEngine;

public class EnemyBehaviourShotLineFollow : MonoBehaviour
{	
	private Transform myTransform;
	
	public GameObject prefabShotLine;
	public GameObject prefabShotFollow;

	public GameObject positionShot1;
	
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
		// Integer half: with CountBetweenShots 61, the straight shot fires on frame 30 and the
		// aimed shot on frame 61.
		if(CountsToShot == CountBetweenShots/2)
		{
			ShotLine();
		}
		if(CountsToShot >= CountBetweenShots)
		{
			CountsToShot = 0;
			
			ShotFollow();
		}
	}
	
	public void ShotLine()
	{
		if(!ManagerTime.Instance.isPaused)
		{
			Instantiate(this.prefabShotLine, this.positionShot1.transform.position, this.myTransform.rotation);
		}	
	}

	public void ShotFollow()
	{
		if(!ManagerTime.Instance.isPaused)
		{
			// Identity rotation keeps the aimed shot's local axes equal to the world axes.
			Instantiate(this.prefabShotFollow, this.positionShot1.transform.position, Quaternion.identity);
		}	
	}
}
