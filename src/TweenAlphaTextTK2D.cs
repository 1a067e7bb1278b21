using UnityEngine;
using System.Collections;

public class TweenAlphaTextTK2D : MonoBehaviour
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
	private bool isOver = false; 
	
	private tk2dTextMesh textMesh;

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
		textMesh = myTransform.GetComponent<tk2dTextMesh>();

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
				textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, AlphaFinal);
				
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
				// The curve value is clamped to 0..1, for example 1.2 becomes 1; the final alpha
				// is written as given.
				alpha = Mathf.Max(0, alpha);
				alpha = Mathf.Min(1, alpha);
				textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, alpha);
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
