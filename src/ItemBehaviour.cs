/*
 * Each frame, pulls a coin toward the player ship while the magnet is active. Otherwise the item
 * drifts down and sideways and is destroyed once y drops below -6.9.
 */
using UnityEngine;

public class ItemBehaviour : MonoBehaviour {
	
	private Transform myTransform;
	
	public float VelocityY;
	private float VelocityX;
	
	void Awake()
	{
		this.myTransform = this.transform;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		float Speed = 0f;
		float SpeedX = 0f;
		
		if(ManagerGame.Instance.hasMagnetic == true && this.tag == "ItemCoin")
		{	
			Vector3 itemPosition;

			Vector3 playerPosition = Vector3.zero;

			itemPosition = transform.position;

			if(Starship.Instance != null)
			{
				playerPosition = Starship.Instance.transform.position;
			}
			else if(StarshipTilt.Instance != null)
			{
				playerPosition = StarshipTilt.Instance.transform.position;
			}

			// Five times the normal fall speed: VelocityY 2 gives 10 units per second toward the
			// ship, with no off-screen removal in this mode.
			Speed = VelocityY * Time.deltaTime * 5;

			this.myTransform.Translate(new Vector3(playerPosition.x - itemPosition.x, playerPosition.y - itemPosition.y, playerPosition.z - itemPosition.z).normalized * Speed);
		}
		
		else
		{		
			Speed = VelocityY * Time.deltaTime;
			// VelocityX starts at 0 and changes only through AddVelocity.
			SpeedX = this.VelocityX * Time.deltaTime;
			
			this.myTransform.Translate(Vector3.down * Speed + Vector3.right * SpeedX);
			
			if(this.myTransform.position.y < -6.9f)
			{	
				Destroy(this.gameObject);
			}
		}
	}	
	
	public void AddVelocity()
	{
		// Each call adds up to ±0.5 to both speeds, so repeated calls accumulate.
		this.VelocityX += UnityEngine.Random.Range(-0.5f,0.5f);
		this.VelocityY += UnityEngine.Random.Range(-0.5f,0.5f);
	}
}
