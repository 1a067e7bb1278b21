using UnityEngine;

/// <summary>
/// Asteroid health; shots of tags PlayerShot to PlayerShot4 subtract 1 to 4 points, a friend or
/// player ship sets it to zero.
/// </summary>
public class StoneHP : MonoBehaviour
{
	public int HP;
	public GameObject prefabExplosion;
	public GameObject prefabCoin;
	private bool isDestroyed;
	private void OnTriggerEnter2D(Collider2D coll) {
		//Disparo
		if (coll.tag == "PlayerShot") {
			Destroy(coll.gameObject);
			HP -= 1;
			if (HP <= 0) {
				DestroyStone();
			}
		} else if (coll.tag == "PlayerShot2")
		{
			Destroy(coll.gameObject);
			HP -= 2;
			if(HP <= 0)
			{
				DestroyStone();
			}
		}
		else if (coll.tag == "PlayerShot3")
		{
			Destroy(coll.gameObject);
			HP -= 3;
			if(HP <= 0)
			{
				DestroyStone();
			}
		}
		else if (coll.tag == "FriendShip")
		{
			// Contact with a ship always destroys the stone, whatever HP was left.
			HP = 0;
			DestroyStone();
		}

		else if (coll.tag == "PlayerShip")
		{
			HP = 0;
			DestroyStone();
		}

		else if (coll.tag == "PlayerShot4")
		{
			Destroy(coll.gameObject);
			HP -= 4;
			if(HP <= 0)
			{
				DestroyStone();
			}
		}
	}

	public void DestroyStone()
	{
		// Spawns one explosion, sixteen coins and a sound once; Destroy takes effect at the end of
		// the frame, so a second call in the same frame stops here.
		if(isDestroyed) return;
		isDestroyed = true;
		Instantiate(prefabExplosion, this.gameObject.transform.position, Quaternion.identity);
		for(int i = 0; i < 16; i++)
		{
			GameObject coin = (GameObject)Instantiate(prefabCoin, transform.position, Quaternion.identity);
			coin.GetComponent<ItemBehaviour>().AddVelocity();
		}
		ManagerAudio.Instance.PlaySound (ManagerAudio.SoundEffectTypes.ExplodeSpaceship);
		Destroy(this.gameObject);
	}
}
