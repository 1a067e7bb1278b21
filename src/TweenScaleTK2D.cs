/*
 * Same scale tween as the transform version, but it writes to the scale of the tk2dBaseSprite on
 * this GameObject, which Start looks up. Configure sets the parameters from code. Play or the
 * inspector's IsPlaying starts the run, and Update applies ChangeVector output until Duration has
 * passed, then applies the final scale and the end actions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TweenScaleTK2D : MonoBehaviour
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
	private tk2dBaseSprite 	sprite;
	
	public bool 			destroyOnEnd;
	
	private Action 			callbackFunction;


	private IEnumerator Start ()
	{
		myTransform = transform;
		ScaleDelta = (ScaleFinal - ScaleInitial);
		// Fetched in Start, so Update needs Start to have run and a tk2dBaseSprite on the same
		// object.
		sprite = myTransform.GetComponent<tk2dBaseSprite>();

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
			// The comparison is strict, so with Duration 1 an elapsed time of exactly 1 is still
			// eased and the final branch waits for a later frame.
			if (Time.time - timeStarted > Duration)
			{
				isOver = true;
				// The final value is set exactly rather than eased, so the tween ends precisely on
				// ScaleFinal.
				sprite.scale = ScaleFinal;
				
				if(callbackFunction != null)
				{
					callbackFunction();
				}
				
				if(destroyOnEnd)
				{
					Destroy(this.gameObject);
				}
			}
			else
			{
				Vector3 value = TweenStatic.ChangeVector(TweenType, Time.time - timeStarted, Duration, ScaleInitial, ScaleDelta);

						
				value.x = Mathf.Max (0, value.x);
				value.y = Mathf.Max (0, value.y);
				value.z = Mathf.Max (0, value.z);

				sprite.scale = value;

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
			// A nonzero delay hands InternalPlay to ManagerTime's coroutine as the callback; zero
			// starts playback this frame.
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
		ScaleDelta = (ScaleFinal - ScaleInitial);
		destroyOnEnd = destroy;
		callbackFunction = callback;
	}

}
