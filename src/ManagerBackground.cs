/*
 * Fills the scene with background star objects made from a prefab. In the Game scene the stars get
 * a random drift speed, and a coroutine keeps spawning new ones above the visible band. In any
 * other scene only the initial stars are created, each with zero velocity.
 */
using UnityEngine;

public class ManagerBackground : MonoBehaviour {

	public static ManagerBackground Instance { get; private set; }

	public const float VELOCITY_STAR_MIN = 0.05f, VELOCITY_STAR_MAX = 0.30f;
	public const float VELOCITY_STAR_BLINK_MIN = 1f, VELOCITY_STAR_BLINK_MAX = 3f;
	public const float TIME_BETWEEN_STARS_MIN = 0.3f, TIME_BETWEEN_STARS_MAX = 4f;
	public const int AMOUNT_STAR_MIN = 10, AMOUNT_STAR_MAX = 20;

	public GameObject prefabStarBackground;

	void Awake() {
		// Set without a duplicate check, so the most recently awakened instance wins.
		Instance = this;
	}

	void Start() {
		// The int overload of Random.Range excludes its maximum, so this yields 10 to 19 stars.
		int amountStars = Random.Range(AMOUNT_STAR_MIN, AMOUNT_STAR_MAX);
	
		if (ManagerScene.Instance.actualScene == ManagerScene.SceneType.Game) {
			
			StartCoroutine(CreatingStars());
			for (int i = 0; i < amountStars; i++) {
				CreateStar(Random.Range(-3f,3f), Random.Range(-3.4f,5.8f),Random.Range(VELOCITY_STAR_MIN, VELOCITY_STAR_MAX));
			}
		
		} else {

			for (int i = 0; i < amountStars; i++) {
				CreateStar(Random.Range(-3f,3f), Random.Range(-3.4f,5.8f), 0);
			}

		}
	}

	void CreateStar(float posX, float posY, float velocity) {
		GameObject star = GameObject.Instantiate(prefabStarBackground, new Vector3(posX, posY, -0.5f), Quaternion.identity) as GameObject;
		star.GetComponent<StarBackground>().Configure(Random.Range(VELOCITY_STAR_BLINK_MIN, VELOCITY_STAR_BLINK_MAX), Random.Range(0f, 1f), velocity);
	}

	/// <summary>
	/// Runs until the component is disabled or destroyed, spawning a star at y 6.9, above the 5.8
	/// top of the initial spread, every 0.3 to 4 seconds.
	/// </summary>
	System.Collections.IEnumerator CreatingStars() {
		while (true) {
			CreateStar(Random.Range(-3f,3f), 6.9f, Random.Range(VELOCITY_STAR_MIN, VELOCITY_STAR_MAX));
			yield return new WaitForSeconds(Random.Range(TIME_BETWEEN_STARS_MIN, TIME_BETWEEN_STARS_MAX));
		}	
	}
}
