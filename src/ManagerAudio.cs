/*
 * Plays the game's music and sound effects through a set of AudioSources that persists across
 * scene loads. Awake keeps the first instance as the shared Instance. Start groups the sources
 * into a music array and an effects array, then applies the stored volumes and mute flag from
 * ManagerStorage. Callers pick a track or an effect by enum, and each effect is routed to one of
 * four sources, so effects that share a source cut each other off.
 */
using UnityEngine;

public class ManagerAudio : MonoBehaviour {

	#region Enum
	/// <summary>
	/// TOTAL counts the tracks and is not playable; passing it to PlayMusic or PlayMusicWithFade
	/// reaches the default branch and throws.
	/// </summary>
	public enum MusicType {
		MainMenu,
		Game,

		TOTAL
	}

	public enum SoundEffectTypes {
		Logo,
		ButtonClick,
		SpendCash,
		ExplodeSpaceship,
		GettingCoin,
		Shoot01,
		ExplodeBox,
		GettingItem,
		TakingDamage,
		ShieldDisable,
		ShieldEnable,
		GameOver,
		GameWin,
		Counting,
        ShowingStars,
        ShowingMessage,

		TOTAL
	}
	#endregion

	#region Properties
	public static ManagerAudio Instance { get; private set; }
	#endregion

	[Header("Music")]
	public AudioSource audioMusic;
	public AudioClip MainMenu;
	public AudioClip Game;

	[Header("Sound Effects")]
	public AudioSource audioMain;
	public AudioSource audioExplosionSpaceship;
	public AudioSource audioExplosionBox;
	public AudioSource audioTakeDamage;
	public AudioClip Logo;
	public AudioClip ButtonClick;
	public AudioClip SpendCash;
	public AudioClip ExplodeSpaceship;
	public AudioClip GettingCoin;
	public AudioClip Shoot01;
	public AudioClip ExplodeBox;
	public AudioClip GettingItem;
	public AudioClip TakingDamage;
	public AudioClip ShieldDisable;
	public AudioClip ShielEnable;
	public AudioClip GameOver;
	public AudioClip GameWin;
	public AudioClip Counting;
	public AudioClip ShowingStars;
	public AudioClip ShowingMessage;

	/// <summary>
	/// Both arrays are built in Start and are null until then, so the volume setters below must not
	/// be called before Start has run.
	/// </summary>
	AudioSource[] arrayAudioSourceMusic;
	AudioSource[] arrayAudioSourceSoundEffects;

	/// <summary>
	/// The first instance registers itself and survives scene loads, and any later copy destroys
	/// its own GameObject, so only one set of audio sources plays.
	/// </summary>
	void Awake() {
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad(this);
		} else if (this != Instance) {
			Destroy(gameObject);
		}
	}

	void Start() {
		arrayAudioSourceMusic = new AudioSource[]{ 
			audioMusic
		};
		arrayAudioSourceSoundEffects = new AudioSource[] { 
			audioMain, 
			audioExplosionSpaceship,
			audioExplosionBox,
			audioTakeDamage,
		};

		SetVolumeSoundEffects(ManagerStorage.Instance.GetSoundVolume());
		SetVolumeMusic(ManagerStorage.Instance.GetMusicVolume());
        // The stored mute value is an integer, and any nonzero value mutes.
        SetMute(ManagerStorage.Instance.GetMute() != 0);
	}

	#region Music	
	/// <summary>
	/// Playback restarts only when the requested clip differs from the current one, so asking for
	/// the track that is already playing leaves it running where it is.
	/// </summary>
	public void PlayMusic(MusicType musicToPlay) {
		switch (musicToPlay) {
			case MusicType.MainMenu:
				if (audioMusic.clip != MainMenu) {
					audioMusic.clip = MainMenu;
					audioMusic.loop = true;
					audioMusic.Play();
				}
				break;
			case MusicType.Game:
				if (audioMusic.clip != Game) {
					audioMusic.clip = Game;
					audioMusic.loop = true;
					audioMusic.Play();
				}
				break;
			default:
				throw new System.Exception ("!!! ERRO !!! ManagerAudio - Som inexistente");
		}
	}

	public void PlayMusicWithFade(MusicType musicToPlay) {
		switch (musicToPlay) {
			case MusicType.MainMenu:
				if (audioMusic.clip != MainMenu) {
					StartCoroutine(InternalPlayMusicWithFade(MainMenu));
				}
				break;
			case MusicType.Game:
				if (audioMusic.clip != Game) {
					StartCoroutine(InternalPlayMusicWithFade(Game));
				}
				break;
			default:
				throw new System.Exception ("!!! ERRO !!! ManagerAudio - Som inexistente");
		}
	}

	/// <summary>
	/// Fades out in five 0.1 s steps, swaps the clip, then fades back in the same way, about one
	/// second in all. For example, a starting volume of 0.8 gives a step of 0.16, so the volume
	/// goes from 0.8 to 0 and back to 0.8.
	/// </summary>
	System.Collections.IEnumerator InternalPlayMusicWithFade(AudioClip musicToPlay) {
		float volumeOriginal = audioMusic.volume;
		float step = volumeOriginal/5f;
		for (int i = 0; i < 5; i ++) {
			audioMusic.volume -= step;
			yield return new WaitForSeconds(0.1f);
		}

		audioMusic.clip = musicToPlay;
		audioMusic.loop = true;
		audioMusic.Play();
		for (int i = 0; i < 5; i ++) {
			audioMusic.volume += step;
			yield return new WaitForSeconds(0.1f);
		}
	}
	#endregion

	#region Sound Effects
	/// <summary>
	/// Each case assigns a clip and calls Play, which stops whatever that source was playing. UI,
	/// coin, shot and end-of-game sounds share audioMain, so a ButtonClick during GameOver cuts
	/// GameOver off. Explosions and the damage and shield sounds use their own sources, so they can
	/// overlap those.
	/// </summary>
	public void PlaySound(SoundEffectTypes soundToPlay) {
		switch (soundToPlay) {
			case SoundEffectTypes.Logo:
				audioMain.clip = Logo;
				audioMain.Play();
				break;
			case SoundEffectTypes.ButtonClick:
				audioMain.clip = ButtonClick;
				audioMain.Play();
				break;
			case SoundEffectTypes.SpendCash:
				audioMain.clip = SpendCash;
				audioMain.Play();
				break;
			case SoundEffectTypes.ExplodeSpaceship:
				audioExplosionSpaceship.clip = ExplodeSpaceship;
				audioExplosionSpaceship.Play();
				break;
			case SoundEffectTypes.GettingCoin:
				audioMain.clip = GettingCoin;
				audioMain.Play();
				break;
			case SoundEffectTypes.Shoot01:
				audioMain.clip = Shoot01;
				audioMain.Play();
				break;
			case SoundEffectTypes.ExplodeBox:
				audioExplosionBox.clip = ExplodeBox;
				audioExplosionBox.Play();
				break;
			case SoundEffectTypes.GettingItem:
				audioMain.clip = GettingItem;
				audioMain.Play();
				break;
			case SoundEffectTypes.TakingDamage:
				audioTakeDamage.clip = TakingDamage;
				audioTakeDamage.Play();
				break;
			case SoundEffectTypes.ShieldDisable:
				audioTakeDamage.clip = ShieldDisable;
				audioTakeDamage.Play();
				break;
			case SoundEffectTypes.ShieldEnable:
				audioTakeDamage.clip = ShielEnable;
				audioTakeDamage.Play();
				break;
			case SoundEffectTypes.GameOver:
				audioMain.clip = GameOver;
				audioMain.Play();
				break;
			case SoundEffectTypes.GameWin:
				audioMain.clip = GameWin;
				audioMain.Play();
				break;
			case SoundEffectTypes.Counting:
				audioMain.clip = Counting;
				audioMain.Play();
				break;
            case SoundEffectTypes.ShowingStars:
                audioMain.clip = ShowingStars;
                audioMain.Play();
                break;
            case SoundEffectTypes.ShowingMessage:
                audioMain.clip = ShowingMessage;
                audioMain.Play();
                break;
			default:
				throw new System.Exception ("!!! ERRO !!! ManagerAudio - Som inexistente");
		}
	}
	#endregion

	#region AudioMethods	
	/// <summary>
	/// Flips each AudioSource component on this GameObject separately, so sources that start in
	/// different mute states stay out of step.
	/// </summary>
	public void SetMute() {
		foreach (var item in gameObject.GetComponents<AudioSource>()) {
			item.mute = !item.mute;
		}
	}
    
	public void SetMute(bool isActive) {
		foreach (var item in gameObject.GetComponents<AudioSource>()) {
			item.mute = isActive;
		}
	}

	/// <summary>
	/// Reports only the music source's mute flag as the state for all audio.
	/// </summary>
	public bool GetMute() {
		return audioMusic.mute;
	}

	/// <summary>
	/// Applies one volume to all four effect sources, while GetVolumeSoundEffects reads it back
	/// from audioMain alone.
	/// </summary>
	public void SetVolumeSoundEffects(float newVolume) {
		for (int i = 0; i < arrayAudioSourceSoundEffects.Length; i ++) {
			arrayAudioSourceSoundEffects[i].volume = newVolume;
		}
	}

	public float GetVolumeSoundEffects() {
		return audioMain.volume;
	}

	public void SetVolumeMusic(float newVolume) {
		for (int i = 0; i < arrayAudioSourceMusic.Length; i ++) {
			arrayAudioSourceMusic[i].volume = newVolume;
		}
	}

	public float GetVolumeMusic() {
		return audioMusic.volume;
	}
	#endregion
}
