using UnityEngine;
using System.Collections;

public class TweenAlphaTK2D : MonoBehaviour
{
	// 1st phase: declaraçaões

	private Transform myTransform;
	public TweenStatic.TweenType TweenType;
	public float AlphaInitial = 0f;
	public float AlphaFinal;
	public float Duration = 0f;
	public bool IsPlaying = false;
	public float Delay = 0f;
	
	private float AlphaDelta = 0f;
	private float timeCurrent = 0f;
	private float timeStarted = 0f;
	public bool isOver = false; 
	
	private tk2dBaseSprite sprite;

	public bool destroyOnEnd = false;

	private System.Action callbackFunction = null;
	



	// 2nd phase: inicialização

	private IEnumerator Start() 
	{
		// faz start dos objetos
		myTransform = transform;
		// Delta is cached here and in Configure, so changing AlphaInitial or AlphaFinal later
		// needs Configure to keep it in step.
		AlphaDelta = AlphaFinal - AlphaInitial;

		// faz start nas variaveis 
		sprite = myTransform.GetComponent<tk2dBaseSprite>();

		// With IsPlaying set beforehand, the tween waits Delay seconds and its clock starts only
		// after that wait.
		if (IsPlaying) 
		{
			IsPlaying = false;
			yield return new WaitForSeconds(Delay);
			timeStarted = Time.time;
			IsPlaying = true;
		}
	}
	
	
	
	
	// 3rd phase: update


	private void Update () 
	{
		// verifica se esta ligado
		if (IsPlaying && !isOver) 
		{
			// tempo acabu, termina o update
			if ((Time.time - timeStarted) > Duration) 
			{
				// Set before the callback so Update skips this object from now on, even if the
				// callback runs Play again.
				isOver = true;
				
				// afixa numero de fim, sem precisar pensar em interpolacoes malucas
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, AlphaFinal);
				
				// call de funcao
				if (callbackFunction != null)
				{
					// The callback runs before any Destroy, so it still sees the object.
					callbackFunction();
				}

				// destroi se é o caso
				if (destroyOnEnd)
				{
					Destroy(this.gameObject);
				}
			}
			else // aplica o tween
			{
				float alpha = TweenStatic.ChangeFloat(TweenType, (Time.time - timeStarted), Duration, AlphaInitial, AlphaDelta);
				// TweenStatic may return values outside 0..1 for some curve types, so alpha is
				// clamped; the final alpha is not clamped.
				alpha = Mathf.Max(0, alpha);
				alpha = Mathf.Min(1, alpha);
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
			}
		}
	}
	
	
	
	
	// 4rd phase: funcoes internas e de uso externo


	private void InternalPlay()
	{
		isOver = false;
		timeStarted = Time.time;
		IsPlaying = true;
	}



	public void Play(float timeDelay = 0)
	{
		// A zero delay starts on this frame; any other value waits on ManagerTime before
		// restarting the clock.
		if (timeDelay != 0)
		{
			StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(timeDelay, InternalPlay));
		}
		else 
		{
			InternalPlay();
		}
	}

	
	/// <summary>
	/// Does not start playback; call Play afterwards.
	/// </summary>
	public void Configure(TweenStatic.TweenType type, float alphaInitial, float alphaFinal, 
	                      float duration, bool destroy, System.Action callback = null)
	{
		TweenType = type;
		AlphaInitial = alphaInitial;
		AlphaFinal = alphaFinal;
		Duration = duration;
		AlphaDelta = AlphaFinal - AlphaInitial;
		destroyOnEnd = destroy;
		callbackFunction = callback;
	}

}
