/*
 * Tracks an enemy's hit points from 2D trigger contacts. Player shots tagged PlayerShot through
 * PlayerShot4 remove one to four points and are destroyed, while touching the player or a friend
 * ship kills outright. A hit that leaves points flashes the sprite red for 0.1 seconds. A kill
 * spawns explosion, sparks and coins, updates the ManagerSpawn counters, plays a sound and
 * destroys the object.
 */
using UnityEngine;
using System.Collections;
 
public class EnemyHP : MonoBehaviour {
 
  public int HP;
  public GameObject prefabExplosion;
  public GameObject prefabSparks;
  public GameObject prefabCoin;
  public int amountCoinsSpawn;
  /// <summary>
  /// Set on the first DestroyShip call so repeated triggers do not spawn a second explosion or
  /// batch of coins.
  /// </summary>
  private bool isDestroyed;
  private void OnTriggerEnter2D(Collider2D coll) {

    if (coll.tag == "PlayerShot") {

      Destroy(coll.gameObject);
      HP-=1;
      if (HP <= 0) {

        DestroyShip();
      }
      else {

        StartCoroutine(BlinkShip());
      }
    }
    else if (coll.tag == "PlayerShot2") {

      Destroy(coll.gameObject);
      HP-=2;
      if (HP <= 0) {

        DestroyShip();
      }
      else {

        StartCoroutine(BlinkShip());
      }
    }
    else if (coll.tag == "PlayerShot3") {

      Destroy(coll.gameObject);
      HP-=3;
      if (HP <= 0) {

        DestroyShip();
      }
      else {

        StartCoroutine(BlinkShip());
      }
    }
    else if (coll.tag == "FriendShip") {

      HP = 0;
      DestroyShip();
    }
    else if (coll.tag == "PlayerShip") {

      HP = 0;
      DestroyShip();
    }
    else if (coll.tag == "PlayerShot4") {

      Destroy(coll.gameObject);
      HP-=4;
      if (HP <= 0) {

        DestroyShip();
      }
      else {

        StartCoroutine(BlinkShip());
      }
    }
  }
 
  public void DestroyShip() {
 
    // Destroy takes effect at the end of the frame, so later hits in the same frame stop here.
    if (isDestroyed) return;
    isDestroyed = true;
    Instantiate(prefabExplosion, gameObject.transform.position, Quaternion.identity);
    Instantiate(prefabSparks, gameObject.transform.position, Quaternion.identity);
    for (int i=0; i<amountCoinsSpawn; i+=1) {
      GameObject coin = (GameObject)Instantiate(prefabCoin, transform.position, Quaternion.identity);
      // prefabCoin needs an ItemBehaviour component, because the GetComponent result is used
      // without a check.
      coin.GetComponent<ItemBehaviour>().AddVelocity();
    }
    // Only kills through DestroyShip bump this, and OnDestroy also runs afterwards, so a kill
    // raises both counters.
    ManagerSpawn.Instance.amountEnemiesPlayerDestroys+=1;
    ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ExplodeSpaceship);
    Destroy(gameObject);
  }
 
  public void OnDestroy() {

 
    ManagerSpawn.Instance.amountEnemiesDestroyed+= 1;
  }
 
 
  private IEnumerator BlinkShip() {
 
    tk2dSprite ship = GetComponent<tk2dSprite>();
    ship.color = Color.red;
    yield return new WaitForSeconds(.1f);
    ship.color = Color.white;
  }
}
