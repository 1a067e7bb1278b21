using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Counts a tk2d text mesh from NumberInitial to NumberFinal, shown as time, integer or plain
/// float.
/// </summary>
public class TweenNumber : MonoBehaviour {

	// 1st phase: declaraçaões
	
	private Transform myTransform;
	public TweenStatic.TweenType TweenType;
	public float NumberInitial = 0f;
	public float NumberFinal;
	public float Duration = 0f;
	public bool IsPlaying = false;
	public float Delay = 0f;
	
	private float NumberDelta = 0f;
	private float timeCurrent = 0f;
	private float timeStarted = 0f;
	private bool isOver = false; 
	
	private tk2dTextMesh textMesh;

	public bool IsInteger;
	
	public bool IsTime = false;	// tempo

	public bool destroyOnEnd = false;
	
	private System.Action callbackFunction = null;

	
	
	// 2nd phase: inicialização
	
	private IEnumerator Start() 
	{
		// faz start dos objetos
		myTransform = transform;
		// Delta is cached here and in Configure, so changing NumberInitial or NumberFinal later
		// needs Configure to keep it in step.
		NumberDelta = NumberFinal - NumberInitial;
		
		// faz start nas variaveis 
		textMesh = myTransform.GetComponent<tk2dTextMesh>();
		
		// With IsPlaying set beforehand, the count waits Delay seconds and its clock starts only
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
				isOver = true;
				
				// afixa numero de fim, sem precisar pensar em interpolacoes malucas
				if (IsTime)
				{
					// The cast truncates toward zero, so 59.9 becomes 59 before formatting.
					textMesh.text = MyUtil.ChangeTimeString((int)NumberFinal); 
				}
				else if (IsInteger)
				{
					textMesh.text = ((int)NumberFinal).ToString(); 
				}
				else
				{
					textMesh.text = NumberFinal.ToString(); 
				}
				// tk2d needs Commit for the new text to be shown.
				textMesh.Commit();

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
				// Counting from 0 to 100 over 2 seconds, linear, shows 50 after 1 second.
				float number = TweenStatic.ChangeFloat(TweenType, (Time.time - timeStarted), Duration, NumberInitial, NumberDelta);
				if (IsTime)
				{
					textMesh.text = MyUtil.ChangeTimeString((int)number); 
				}
				else if (IsInteger)
				{
					// Truncation means an upward count shows its final integer only in the end
					// frame.
					textMesh.text = ((int)number).ToString(); 
				}
				else
				{
					textMesh.text = number.ToString(); 
				}
				textMesh.Commit();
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
	public void Configure(TweenStatic.TweenType type, float numberInitial, float numberFinal, 
	                      float duration, bool isInt, bool isTime, bool destroy, System.Action callback = null)
	{
		TweenType = type;
		NumberInitial = numberInitial;
		NumberFinal = numberFinal;
		Duration = duration;
		NumberDelta = NumberFinal - NumberInitial;
		IsInteger = isInt;
		IsTime = isTime;
		destroyOnEnd = destroy;
		callbackFunction = callback;
	}
	
}
