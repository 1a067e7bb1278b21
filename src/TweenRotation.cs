using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Euler angles are interpolated per axis, so 0 to 360 degrees turns a full circle instead of
/// staying still.
/// </summary>
public class TweenRotation : MonoBehaviour {

	// 1st phase: declaraçaões
	
	private Transform myTransform;
	public TweenStatic.TweenType TweenType;
	public Vector3 RotLocalInitial = Vector3.zero;
	public Vector3 RotLocalFinal = Vector3.zero;
	public float Duration = 0f;
	public bool IsPlaying = false;
	public float Delay = 0f;
	
	private Vector3 RotDelta = Vector3.zero;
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
		// Delta is cached here and in Configure, so changing the angles later needs Configure to
		// keep it in step.
		RotDelta = RotLocalFinal - RotLocalInitial;
		
		// With IsPlaying set beforehand, the turn waits Delay seconds and its clock starts only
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
				myTransform.localRotation = Quaternion.Euler(RotLocalFinal);
				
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
				// Interpolation is on the angles before they become a quaternion, so a large delta
				// spins through every angle between.
				myTransform.localRotation = Quaternion.Euler(TweenStatic.ChangeVector (TweenType, (Time.time - timeStarted), Duration, RotLocalInitial, RotDelta));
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
	public void Configure(TweenStatic.TweenType type, Vector3 rotLocalInitial, Vector3 rotLocalFinal, 
	                      float duration, bool destroy, System.Action callback = null)
	{
		TweenType = type;
		RotLocalInitial = rotLocalInitial;
		RotLocalFinal = rotLocalFinal;
		Duration = duration;
		RotDelta = RotLocalFinal - RotLocalInitial;
		destroyOnEnd = destroy;
		callbackFunction = callback;
	}
	
}
