/*
 * Tweens the transform's localScale from ScaleInitial to ScaleFinal over Duration seconds, with
 * TweenStatic.ChangeVector shaping the curve by TweenType. Playback starts either automatically
 * after Delay (when IsPlaying is already set) or through Play. Update advances the tween each
 * frame from timeStarted and, past Duration, snaps to ScaleFinal, runs the callback and can
 * destroy the GameObject.
 */
using System;
using System.Collections;
using UnityEngine;

public class TweenScale : MonoBehaviour
{
	Transform myTransform;
	public TweenStatic.TweenType TweenType;
	public Vector3 ScaleInitial;
	public Vector3 ScaleFinal;
	public float Duration;
	public bool IsPlaying;
	public float Delay;

	Vector3 ScaleDelta;
	float timeCurrent;
	float timeStarted;
	bool isOver = false;

	public bool destroyOnEnd;

	private Action callbackFunction;


	private IEnumerator Start ()
	{
		myTransform = transform;
		ScaleDelta = (ScaleFinal - ScaleInitial);

		if (IsPlaying)
		{
			// Update stays idle during the Delay wait, and timeStarted is taken only afterwards,
			// so elapsed time counts from zero.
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
				myTransform.localScale = ScaleFinal;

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
				// A computed -0.2 on any axis becomes 0, so the scale never turns negative.
				value.x = Mathf.Max (0,value.x);
				value.y = Mathf.Max (0,value.y);
				value.z = Mathf.Max (0,value.z);
				myTransform.localScale = value;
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
		// Recomputed because Start's delta reflects only the values present when it ran.
		ScaleDelta = (ScaleFinal - ScaleInitial);
		destroyOnEnd = destroy;
		callbackFunction = callback;
	}
}
