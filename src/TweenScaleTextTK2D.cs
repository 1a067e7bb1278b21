/*
 * Tweens the scale of the tk2dTextMesh on this GameObject from ScaleInitial to ScaleFinal in the
 * same way as the sprite and transform variants. Start caches the text mesh and can autoplay after
 * Delay, while Play restarts from now, optionally delayed through ManagerTime. Each frame, Update
 * feeds the elapsed time to ChangeVector until Duration is exceeded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TweenScaleTextTK2D : MonoBehaviour
{
	Transform 				myTransform;
	public TweenStatic.TweenType 	TweenType;
	public Vector3 			ScaleInitial;
	public Vector3 			ScaleFinal;
	public float 			Duration;
	public bool 			IsPlaying;
	public float 			Delay;
	
	Vector3 				ScaleDelta;
	float 					timeCurrent;
	float 					timeStarted;
	bool 					isOver = false;
	private tk2dTextMesh 	textMesh;
	
	public bool 			destroyOnEnd;
	
	private Action 			callbackFunction;
	
	
	private IEnumerator Start ()
	{
		myTransform = transform;
		ScaleDelta = (ScaleFinal - ScaleInitial);
		// Looked up once, so Update writes to whichever tk2dTextMesh was present when Start ran.
		textMesh = myTransform.GetComponent<tk2dTextMesh>();
		
		if (IsPlaying)
		{
			IsPlaying = false;
			yield return new WaitForSeconds (Delay);
			timeStarted = Time.time;
			IsPlaying = true;
		}
		
	}
	
	private void Update ()
	{
		if (IsPlaying && !isOver)
		{
			if (Time.time - timeStarted > Duration)
			{
				isOver = true;
				// After this, isOver blocks further updates until InternalPlay clears it.
				textMesh.scale = ScaleFinal;
				
				if(callbackFunction != null)
				{
					callbackFunction();
				}
				
				if(destroyOnEnd)
				{
					// Destroying the GameObject also removes this component, so the callback above
					// is the last chance to act on the finished tween.
					Destroy(this.gameObject);
				}
			}
			else
			{
				Vector3 value = TweenStatic.ChangeVector(TweenType, Time.time - timeStarted, Duration, ScaleInitial, ScaleDelta);
				
				
				value.x = Mathf.Max (0, value.x);
				value.y = Mathf.Max (0, value.y);
				value.z = Mathf.Max (0, value.z);
				
				textMesh.scale = value;
				
			}
		}
	}
	
	private void InternalPlay()
	{
		isOver = false;
		timeStarted = Time.time;
		IsPlaying = true;
		
	}
	
	public void Play(float timeDelay = 0)
	{
		if(timeDelay != 0)
		{
			StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(timeDelay, InternalPlay));
		}
		else
		{
			
			InternalPlay();
		}
		
	}
	
	public void Configure(TweenStatic.TweenType type, Vector3 scaleInitial, Vector3 scaleFinal, float duration, bool destroy, Action callback = null)
	{
		TweenType = type;
		ScaleInitial = scaleInitial;
		ScaleFinal = scaleFinal;
		Duration = duration;
		// For example, an initial scale of (1,1,1) and a final scale of (3,2,1) give a delta of
		// (2,1,0), which ChangeVector scales along the curve.
		ScaleDelta = (ScaleFinal - ScaleInitial);
		destroyOnEnd = destroy;
		callbackFunction = callback;
	}
	
}
