using UnityEngine;
using System.Collections;

/// <summary>
/// Singleton that pauses and resumes the game time, and waits on it.
/// </summary>
public class ManagerTime : MonoBehaviour {

	#region Properties
	public static ManagerTime Instance { get; private set; }
	#endregion

	public bool isPaused;

	void Awake() {
		// Singleton ==========
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad(this);
		}
		else if (this != Instance) {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Stops the scaled time: movement, tweens and every WaitSomeSeconds hold until Continue.
	/// </summary>
	public void Pause() {
		isPaused = true;
		Time.timeScale = 0f;
	}

	public void Continue() {
		isPaused = false;
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Runs callback after seconds of game time; the caller starts it with its own StartCoroutine,
	/// so it ends with the caller.
	/// </summary>
	public IEnumerator WaitSomeSeconds(float seconds, System.Action callback) {
		yield return new WaitForSeconds(seconds);
		callback();
	}
}
