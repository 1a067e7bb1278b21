/*
 * Fades the logo in over 0.7 s and plays the logo sound, holds for 2.5 s, then fades out over 1 s
 * and loads the Intro scene. Each step is started by the previous tween's callback.
 */
using UnityEngine;
using System.Collections;

public class ConfigLogo : MonoBehaviour
{
	public TweenAlphaTK2D scriptTween;
				
	// Use this for initialization
	void Start () 
	{
		LogoFadeIn ();
	}
	
	
	public void LogoFadeIn()
	{
		scriptTween.Configure(TweenStatic.TweenType.EaseInOut, 0f, 1f, 0.7f, false, delegate {
			ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.Logo);
			StartCoroutine(Wait());
		});
			
		scriptTween.Play(0f);
	}
	
	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(2.5f);
		
		LogoFadeOut();
	}

	public void LogoFadeOut()
	{
		scriptTween.Configure(TweenStatic.TweenType.EaseIn, 1f, 0f, 1f, false, delegate {
			Application.LoadLevel("Intro");
		});
			
		scriptTween.Play(0f);
	}
}
