/*
 * Runs one match. Start spawns the starship chosen in MyUtil.shipType, hands it to both background
 * star layers and fades in the game music. StartGame begins spawning and, on Infinity levels, a
 * distance counter. The three game-over methods record the match results in MyUtil and then load
 * the GameOver scene after a delay. The distance and coin properties update their on-screen text
 * meshes on every assignment.
 */
using UnityEngine;
using System.Collections;

public class ManagerGame : MonoBehaviour {

	public static ManagerGame Instance { get; private set; }

	public bool isGameStarted;
	public GameObject prefabTextGameOver;

	[Header("Starships")]
	public GameObject prefabStarship0;
	public GameObject prefabStarship1;
	public GameObject prefabStarship2;
	public GameObject prefabStarship3;
	public GameObject prefabStarship4;

	public tk2dTextMesh textDistance;
	public tk2dTextMesh textDistanceBack;
	int _distance;
	/// <summary>
	/// Each assignment rewrites the label with an LY suffix and commits the mesh, so 42 shows as
	/// "42 LY".
	/// </summary>
	public int distance {
		get {
			return _distance;
		}
		set {
			_distance = value;
			textDistance.text = _distance + " LY";
			textDistance.Commit();
		}
	}

	public bool isGameOver;

	int _amountCoins;
	public int amountCoins {
		get {
			return _amountCoins;
		}
		set {
			_amountCoins = value;
			textMeshAmountCoins.text = _amountCoins.ToString();
			textMeshAmountCoins.Commit();
		}
	}
	public tk2dTextMesh textMeshAmountCoins;
	public bool hasMagnetic;

	public BackgroundStars backgroundStars;
	public BackgroundStars backgroundStars2;
	public GameObject pointToStart;


	void Awake() {
		Instance = this;
	}

	void Start() {
		// Only Infinity levels show the distance counter, and other level types blank both labels.
		if (MyUtil.levelType != MyUtil.LevelType.Infinity) {
			textDistance.text = string.Empty;
			textDistanceBack.text = string.Empty;
		}

		// Clears the per-match flags in MyUtil so values from an earlier match do not carry into
		// this one.
		MyUtil.hasBeenHit = false;
		MyUtil.hasDestroyAll = false;

		GameObject starShipCreated = null;
		switch (MyUtil.shipType) {
			case MyUtil.ShipType.Ship0:
				starShipCreated = Instantiate(prefabStarship0) as GameObject;
				break;
			case MyUtil.ShipType.Ship1:
				starShipCreated = Instantiate(prefabStarship1) as GameObject;
				// Ship1 and Ship3 also show the pointToStart object, which StartGame later
				// destroys.
				pointToStart.SetActive(true);
				break;
			case MyUtil.ShipType.Ship2:
				starShipCreated = Instantiate(prefabStarship2) as GameObject;
				break;
			case MyUtil.ShipType.Ship3:
				starShipCreated = Instantiate(prefabStarship3) as GameObject;
				pointToStart.SetActive(true);
				break;
			case MyUtil.ShipType.Ship4:
				starShipCreated = Instantiate(prefabStarship4) as GameObject;
				break;
			default:
				throw new System.Exception ("!!! ERRO !!! ManagerGame - Tipo de nave inexistente");
		}

		backgroundStars.spaceship = starShipCreated;
		backgroundStars2.spaceship = starShipCreated;

		ManagerAudio.Instance.PlayMusicWithFade(ManagerAudio.MusicType.Game);

	}

	public void StartGame() {
		isGameStarted = true;

		ManagerSpawn.Instance.StartSpawn();
		if (MyUtil.levelType == MyUtil.LevelType.Infinity) {
			StartCoroutine(StartCountDistance());
		}

		Destroy(pointToStart);
	}

	/// <summary>
	/// Adds 1 every 0.2 s, which is about 5 LY per second. The flag is checked after each wait, so
	/// the count stops within 0.2 s of game over.
	/// </summary>
	public IEnumerator StartCountDistance() {
		while (!isGameOver) {
			distance += 1;
			yield return new WaitForSeconds(0.2f);
		}
	}

	/// <summary>
	/// The isGameOver guard lets only the first game-over call of a match take effect. The Infinity
	/// path stores coins and distance, scales a game-over text in over 1 s, then waits 2 s more
	/// before loading the GameOver scene.
	/// </summary>
	public void GameOverInfinity() {
		if (!isGameOver) {
			isGameOver = true;

			MyUtil.alreadyGotCoins = false;
			MyUtil.matchAmountCoins = amountCoins;
			MyUtil.matchDistance = distance;

			var textGameOver = (Instantiate(prefabTextGameOver) as GameObject).GetComponent<TweenScaleTextTK2D>();
			textGameOver.Configure(TweenStatic.TweenType.BackOut, Vector3.zero, Vector3.one, 1f, false, delegate {
				StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(2f, delegate { ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.GameOver); }));
			});
			textGameOver.Play(0f);
		}
	}

	/// <summary>
	/// Level endings store the coins and a win flag but not the distance, and switch scenes 2 s
	/// later without the text animation.
	/// </summary>
	public void GameOverLevelWin() {
		if (!isGameOver) {
			isGameOver = true;

			MyUtil.alreadyGotCoins = false;
			MyUtil.matchAmountCoins = amountCoins;
			MyUtil.levelWin = true;

			StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(2f, delegate { ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.GameOver); }));
		}
	}

	public void GameOverLevelLose() {
		if (!isGameOver) {
			isGameOver = true;

			MyUtil.alreadyGotCoins = false;
			MyUtil.matchAmountCoins = amountCoins;
			MyUtil.levelWin = false;

			StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(2f, delegate { ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.GameOver); }));
		}
	}
}
