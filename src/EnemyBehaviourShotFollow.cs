/*
 * Fires prefabShot from positionShot's position once every CountBetweenShots Update calls, so the
 * rate is in frames; while paused, the counter keeps running but the shot is skipped.
 */
using UnityEngine;
 
public class EnemyBehaviourShotFollow : MonoBehaviour {
 
  public GameObject prefabShot;
  public GameObject positionShot;
  public int CountBetweenShots;
  private int CountsToShot;
  void Update() {
 
    CountsToShot +=1;
    if (CountsToShot >= CountBetweenShots) {
 
      CountsToShot = 0;
      Shot();
    }
  }
  public void Shot() {
 
    if (!ManagerTime.Instance.isPaused) {
      Instantiate(prefabShot, positionShot.transform.position, Quaternion.identity);
    }
  }
}
