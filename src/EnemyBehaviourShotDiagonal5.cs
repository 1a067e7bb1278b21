/*
 * Every CountBetweenShots frames, fires a five-shot fan from five muzzle objects. One shot goes
 * straight along the enemy's facing, two are turned 45 degrees and two 90 degrees either side
 * about z.
 */
using UnityEngine;

public class EnemyBehaviourShotDiagonal5 : MonoBehaviour
{	
	private Transform myTransform;
	
	public GameObject prefabShot;

	public GameObject positionShot1;
	public GameObject positionShot2;
	public GameObject positionShot3;
	public GameObject positionShot4;
	public GameObject positionShot5;

	public int CountBetweenShots;
	
	private int CountsToShot;
	
	void Awake()
	{
		this.myTransform = this.transform;
		
	}
	
	// Update is called once per frame
	void Update ()
	{	
		// Frame counter; CountBetweenShots 30 fires on every 30th frame, and 0 or 1 fires each
		// frame.
		CountsToShot++;
		if(CountsToShot >= CountBetweenShots)
		{
			CountsToShot = 0;
			
			Shot();
		}
	}
	
	public void Shot()
	{
		// While paused the counter still advances and resets, so a volley falling in a pause is
		// skipped.
		if(!ManagerTime.Instance.isPaused)
		{
			Instantiate(this.prefabShot, this.positionShot1.transform.position, this.myTransform.rotation);
			// Offsets are added to the enemy's current z, so the fan turns with it; at z 180 the
			// shots face 180, 135, 225, 90 and 270.
			Instantiate(this.prefabShot, this.positionShot2.transform.position, Quaternion.Euler(this.myTransform.rotation.eulerAngles.x, this.myTransform.rotation.eulerAngles.y, this.myTransform.rotation.eulerAngles.z - 45f));
			Instantiate(this.prefabShot, this.positionShot3.transform.position, Quaternion.Euler(this.myTransform.rotation.eulerAngles.x, this.myTransform.rotation.eulerAngles.y, this.myTransform.rotation.eulerAngles.z + 45f));
			Instantiate(this.prefabShot, this.positionShot4.transform.position, Quaternion.Euler(this.myTransform.rotation.eulerAngles.x, this.myTransform.rotation.eulerAngles.y, this.myTransform.rotation.eulerAngles.z - 90f));
			Instantiate(this.prefabShot, this.positionShot5.transform.position, Quaternion.Euler(this.myTransform.rotation.eulerAngles.x, this.myTransform.rotation.eulerAngles.y, this.myTransform.rotation.eulerAngles.z + 90f));

		}	
	}
}
