using UnityEngine;

/// <summary>
/// Singleton that keeps the player's data in PlayerPrefs: coins, shop items, ships, progress,
/// record, name, audio settings and the easter egg flag.
/// </summary>
public class ManagerStorage : MonoBehaviour {

	#region Chaves
	const string KEY_COINS = "Coins";
	const string KEY_ITEM_FAST_BULLETS = "ItemFastBullets";
	const string KEY_ITEM_MORE_BULLETS = "ItemMoreBullets";
	const string KEY_ITEM_SHIELD = "ItemShield";
	const string KEY_ITEM_ENERGY_BALL = "ItemEnergyBall";
	const string KEY_ITEM_MAGNETIC_FIELD = "ItemMagneticField";
	const string KEY_ITEM_STRONG_BULLETS = "ItemStrongBullets";
	const string KEY_PLAYER_SHIP = "PlayerShip";
	const string KEY_PLAYER_PROGRESS = "PlayerProgress";
	const string KEY_PLAYER_NAME = "PlayerName";
	const string KEY_RECORD_DISTANCE = "RecordDistance";
	const string KEY_MUSIC_VOLUME = "MusicVolume";
	const string KEY_SOUND_VOLUME = "SoundVolume";
	const string KEY_MUTE = "Mute";
	const string KEY_EASTER_EGG_LOGO = "EasterEggLogo";
	#endregion

	#region Properties
	public static ManagerStorage Instance { get; private set; }
	#endregion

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
	/// Wipes everything stored; every Get then gives its first value again.
	/// </summary>
	public void ResetData() {
		PlayerPrefs.DeleteAll();
	}

	#region Coins
	public int GetCoins() { return PlayerPrefs.GetInt(KEY_COINS, 0); }
	public void SetCoins(int value) { PlayerPrefs.SetInt(KEY_COINS, value); }
	#endregion

	#region Itens
	// Each item's level, 0 to 3 (the magnetic field 0 to 1).
	public int GetItemFastBullets() { return PlayerPrefs.GetInt(KEY_ITEM_FAST_BULLETS, 0); }
	public void SetItemFastBullets(int value) { PlayerPrefs.SetInt(KEY_ITEM_FAST_BULLETS, value); }

	public int GetItemMoreBullets() { return PlayerPrefs.GetInt(KEY_ITEM_MORE_BULLETS, 0); }
	public void SetItemMoreBullets(int value) { PlayerPrefs.SetInt(KEY_ITEM_MORE_BULLETS, value); }

	public int GetItemShield() { return PlayerPrefs.GetInt(KEY_ITEM_SHIELD, 0); }
	public void SetItemShield(int value) { PlayerPrefs.SetInt(KEY_ITEM_SHIELD, value); }

	public int GetItemEnergyBall() { return PlayerPrefs.GetInt(KEY_ITEM_ENERGY_BALL, 0); }
	public void SetItemEnergyBall(int value) { PlayerPrefs.SetInt(KEY_ITEM_ENERGY_BALL, value); }

	public int GetItemMagneticField() { return PlayerPrefs.GetInt(KEY_ITEM_MAGNETIC_FIELD, 0); }
	public void SetItemMagneticField(int value) { PlayerPrefs.SetInt(KEY_ITEM_MAGNETIC_FIELD, value); }

	public int GetItemStrongBullets() { return PlayerPrefs.GetInt(KEY_ITEM_STRONG_BULLETS, 0); }
	public void SetItemStrongBullets(int value) { PlayerPrefs.SetInt(KEY_ITEM_STRONG_BULLETS, value); }
	#endregion

	#region Naves
	// 1 once the ship is bought; ships 0 and 1 are never for sale.
	public int GetPlayerShip2() { return PlayerPrefs.GetInt(KEY_PLAYER_SHIP + 2, 0); }
	public void SetPlayerShip2(int value) { PlayerPrefs.SetInt(KEY_PLAYER_SHIP + 2, value); }

	public int GetPlayerShip3() { return PlayerPrefs.GetInt(KEY_PLAYER_SHIP + 3, 0); }
	public void SetPlayerShip3(int value) { PlayerPrefs.SetInt(KEY_PLAYER_SHIP + 3, value); }

	public int GetPlayerShip4() { return PlayerPrefs.GetInt(KEY_PLAYER_SHIP + 4, 0); }
	public void SetPlayerShip4(int value) { PlayerPrefs.SetInt(KEY_PLAYER_SHIP + 4, value); }
	#endregion

	#region Jogador
	/// <summary>
	/// The highest campaign level open; it starts at 1 so that Level01 can be played.
	/// </summary>
	public int GetPlayerProgress() { return PlayerPrefs.GetInt(KEY_PLAYER_PROGRESS, 1); }
	public void SetPlayerProgress(int value) { PlayerPrefs.SetInt(KEY_PLAYER_PROGRESS, value); }

	public string GetPlayerName() { return PlayerPrefs.GetString(KEY_PLAYER_NAME, string.Empty); }
	public void SetPlayerName(string value) { PlayerPrefs.SetString(KEY_PLAYER_NAME, value); }

	public int GetRecordDistance() { return PlayerPrefs.GetInt(KEY_RECORD_DISTANCE, 0); }
	public void SetRecordDistance(int value) { PlayerPrefs.SetInt(KEY_RECORD_DISTANCE, value); }

	public int GetEasterEggLogo() { return PlayerPrefs.GetInt(KEY_EASTER_EGG_LOGO, 0); }
	public void SetEasterEggLogo(int value) { PlayerPrefs.SetInt(KEY_EASTER_EGG_LOGO, value); }
	#endregion

	#region Audio
	// Volumes run from 0 to 1.
	public float GetMusicVolume() { return PlayerPrefs.GetFloat(KEY_MUSIC_VOLUME, 1f); }
	public void SetMusicVolume(float value) { PlayerPrefs.SetFloat(KEY_MUSIC_VOLUME, value); }

	public float GetSoundVolume() { return PlayerPrefs.GetFloat(KEY_SOUND_VOLUME, 1f); }
	public void SetSoundVolume(float value) { PlayerPrefs.SetFloat(KEY_SOUND_VOLUME, value); }

	/// <summary>
	/// Stored as an int; ManagerAudio treats any value other than 0 as muted.
	/// </summary>
	public int GetMute() { return PlayerPrefs.GetInt(KEY_MUTE, 0); }
	#endregion
}
