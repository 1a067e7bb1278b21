using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Moves localPosition, so coordinates are relative to the parent.
/// </summary>
public class TweenPosition : MonoBehaviour {

	// 1st phase: declaraçaões
	
	private Transform myTransform;
	public TweenStatic.TweenType TweenType;
	public Vector3 PosLocalInitial = Vector3.zero;
	public Vector3 PosLocalFinal = Vector3.zero;
	public float Duration = 0f;
	public bool IsPlaying = false;
	public float Delay = 0f;
	
	private Vector3 PosDelta = Vector3.zero;
	private float timeCurrent = 0f;
	private float timeStarted = 0f;
	private bool isOver = false; 
	
	public bool destroyOnEnd = false;
	
	private System.Action callbackFunction = null;
	
	
	
	// 2nd phase: inicialização
	
	private IEnumerator Start() 
	{
		// faz start dos objetos
		myTransform = transform;
		// Delta is cached here and in Configure, so changing the end points later needs Configure
		// to keep it in step.
		PosDelta = PosLocalFinal - PosLocalInitial;
		
		// With IsPlaying set beforehand, the move waits Delay seconds and its clock starts only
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
				myTransform.localPosition = PosLocalFinal;
				
				// call de funcao
				if (callbackFunction != null)
				{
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
				myTransform.localPosition = TweenStatic.ChangeVector (TweenType, (Time.time - timeStarted), Duration, PosLocalInitial, PosDelta);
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
	public void Configure(TweenStatic.TweenType type, Vector3 posLocalInitial, Vector3 posLocalFinal, 
	                      float duration, bool destroy, System.Action callback = null)
	{
		TweenType = type;
		PosLocalInitial = posLocalInitial;
		PosLocalFinal = posLocalFinal;
		Duration = duration;
		PosDelta = PosLocalFinal - PosLocalInitial;
		destroyOnEnd = destroy;
		callbackFunction = callback;
	}
	
}
