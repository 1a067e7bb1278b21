using UnityEngine;
using System.Collections;

/// <summary>
/// Per-scene spawner of the Game scene: enemies, stones and items come in at the top. Infinity
/// spawns until game over; a campaign level spawns its set of enemies and is won once they are all
/// gone.
/// </summary>
public class ManagerSpawn : MonoBehaviour {

	public static ManagerSpawn Instance { get; private set; }

	public const float TIME_BETWEEN_ENEMIES_MIN = 0.8f, TIME_BETWEEN_ENEMIES_MAX = 2f;
	public const float CHANCE_STONE = 0.1f, CHANCE_ITEM = 0.1f;
	/// <summary>
	/// LevelNN has LEVEL_ENEMIES_BASE + LEVEL_ENEMIES_STEP * NN enemies: 7 in Level01, 45 in Level20.
	/// </summary>
	public const int LEVEL_ENEMIES_BASE = 5, LEVEL_ENEMIES_STEP = 2;

	public Transform spawnPointTop;
	public GameObject[] prefabEnemies;
	public GameObject prefabStone;
	public GameObject[] prefabItens;

	/// <summary>
	/// Enemies the player destroyed (EnemyHP.DestroyShip) and enemies gone for any reason
	/// (EnemyHP.OnDestroy), leaving at the bottom included.
	/// </summary>
	public int amountEnemiesPlayerDestroys;
	public int amountEnemiesDestroyed;

	void Awake() {
		Instance = this;
	}

	public void StartSpawn() {
		StartCoroutine(Spawning());
	}

	IEnumerator Spawning() {
		bool isInfinity = MyUtil.levelType == MyUtil.LevelType.Infinity;
		int amountEnemiesLevel = 0;
		if (!isInfinity) {
			amountEnemiesLevel = LEVEL_ENEMIES_BASE + LEVEL_ENEMIES_STEP * int.Parse(MyUtil.levelType.ToString().Substring("Level".Length));
		}

		int amountSpawned = 0;
		while (!ManagerGame.Instance.isGameOver && (isInfinity || amountSpawned < amountEnemiesLevel)) {
			// Each enemy and the stone place themselves at the top in their own Start.
			Instantiate(prefabEnemies[Random.Range(0, prefabEnemies.Length)], spawnPointTop.position, Quaternion.identity);
			amountSpawned++;

			if (Random.Range(0f, 1f) < CHANCE_STONE) {
				Instantiate(prefabStone, spawnPointTop.position, Quaternion.identity);
			}
			if (Random.Range(0f, 1f) < CHANCE_ITEM) {
				Instantiate(prefabItens[Random.Range(0, prefabItens.Length)], new Vector3(Random.Range(-3f, 3f), spawnPointTop.position.y, 0f), Quaternion.identity);
			}

			yield return new WaitForSeconds(Random.Range(TIME_BETWEEN_ENEMIES_MIN, TIME_BETWEEN_ENEMIES_MAX));
		}

		if (isInfinity) {
			yield break;
		}

		while (!ManagerGame.Instance.isGameOver && amountEnemiesDestroyed < amountEnemiesLevel) {
			yield return null;
		}

		// Level won: the ship flies off and the results scene follows.
		if (!ManagerGame.Instance.isGameOver) {
			MyUtil.hasDestroyAll = amountEnemiesPlayerDestroys >= amountEnemiesLevel;

			if (Starship.Instance != null) {
				Starship.Instance.LeaveScene();
			}
			else {
				StarshipTilt.Instance.LeaveScene();
			}

			ManagerGame.Instance.GameOverLevelWin();
		}
	}
}
