/*
 * Eases a value from inital toward inital plus delta as currentTime runs from 0 to duration.
 * ChangeFloat and ChangeVector are the only public entry points, and each picks a private curve by
 * TweenType. ChangeVector runs the same curve separately on x, y and z. The curves keep no state
 * between calls, so the caller supplies the elapsed time on every call. Several curves reassign
 * currentTime inside an expression, which works because C# evaluates left to right and later
 * factors read the normalized value.
 */
using UnityEngine;

public static class TweenStatic {
	public enum TweenType {
		EaseIn,
		EaseOut,
		EaseInOut,
		BounceIn,
		BounceOut,
		BounceInOut,
		ElasticIn,
		ElasticOut,
		ElasticInOut,
		BackIn,
		BackOut,
		BackInOut,
		/// <summary>
		/// TOTAL is handled by neither switch and falls to the exception in the default case.
		/// </summary>
		TOTAL
	};

	/// <summary>
	/// Each axis is eased independently with the same time and duration, so all three components
	/// start at inital and reach inital plus delta together, and a component whose delta is zero
	/// stays put.
	/// </summary>
	public static Vector3 ChangeVector(TweenType tweenType, float currentTime, float duration, Vector3 inital, Vector3 delta) {
		Vector3 value = new Vector3();

		switch(tweenType) {
		case TweenType.EaseIn:
			value.x = EaseIn(currentTime, duration, inital.x, delta.x);
			value.y = EaseIn(currentTime, duration, inital.y, delta.y);
			value.z = EaseIn(currentTime, duration, inital.z, delta.z);
			break;

		case TweenType.EaseOut:
			value.x = EaseOut(currentTime, duration, inital.x, delta.x);
			value.y = EaseOut(currentTime, duration, inital.y, delta.y);
			value.z = EaseOut(currentTime, duration, inital.z, delta.z);
			break;

		case TweenType.EaseInOut:
			value.x = EaseInOut(currentTime, duration, inital.x, delta.x);
			value.y = EaseInOut(currentTime, duration, inital.y, delta.y);
			value.z = EaseInOut(currentTime, duration, inital.z, delta.z);
			break;

		case TweenType.BounceIn:
			value.x = BounceIn(currentTime, duration, inital.x, delta.x);
			value.y = BounceIn(currentTime, duration, inital.y, delta.y);
			value.z = BounceIn(currentTime, duration, inital.z, delta.z);
			break;

		case TweenType.BounceOut:
			value.x = BounceOut(currentTime, duration, inital.x, delta.x);
			value.y = BounceOut(currentTime, duration, inital.y, delta.y);
			value.z = BounceOut(currentTime, duration, inital.z, delta.z);
			break;

		case TweenType.BounceInOut:
			value.x = BounceInOut(currentTime, duration, inital.x, delta.x);
			value.y = BounceInOut(currentTime, duration, inital.y, delta.y);
			value.z = BounceInOut(currentTime, duration, inital.z, delta.z);
			break;

		case TweenType.ElasticIn:
			value.x = ElasticIn(currentTime, duration, inital.x, delta.x);
			value.y = ElasticIn(currentTime, duration, inital.y, delta.y);
			value.z = ElasticIn(currentTime, duration, inital.z, delta.z);
			break;

		case TweenType.ElasticOut:
			value.x = ElasticOut(currentTime, duration, inital.x, delta.x);
			value.y = ElasticOut(currentTime, duration, inital.y, delta.y);
			value.z = ElasticOut(currentTime, duration, inital.z, delta.z);
			break;

		case TweenType.ElasticInOut:
			value.x = ElasticInOut(currentTime, duration, inital.x, delta.x);
			value.y = ElasticInOut(currentTime, duration, inital.y, delta.y);
			value.z = ElasticInOut(currentTime, duration, inital.z, delta.z);
			break;

		case TweenType.BackIn:
			value.x = BackIn(currentTime, duration, inital.x, delta.x);
			value.y = BackIn(currentTime, duration, inital.y, delta.y);
			value.z = BackIn(currentTime, duration, inital.z, delta.z);
			break;

		case TweenType.BackOut:
			value.x = BackOut(currentTime, duration, inital.x, delta.x);
			value.y = BackOut(currentTime, duration, inital.y, delta.y);
			value.z = BackOut(currentTime, duration, inital.z, delta.z);
			break;

		case TweenType.BackInOut:
			value.x = BackInOut(currentTime, duration, inital.x, delta.x);
			value.y = BackInOut(currentTime, duration, inital.y, delta.y);
			value.z = BackInOut(currentTime, duration, inital.z, delta.z);
			break;

		// Reached for TOTAL or for any integer cast to TweenType that names no curve.
		default:
			throw new System.Exception("!!! ERRO !!! TweenStatic - Tipo de tween inexistente");
		}

		return value;
	}

	/// <summary>
	/// Scalar form of ChangeVector. currentTime is not clamped, so times outside 0..duration
	/// extrapolate the curve, and a zero duration divides floats by zero, giving infinity or NaN
	/// rather than an exception.
	/// </summary>
	public static float ChangeFloat(TweenType tweenType, float currentTime, float duration, float inital, float delta) {
		float value = 0f;

		switch(tweenType) {
		case TweenType.EaseIn:
			value = EaseIn(currentTime, duration, inital, delta);
			break;

		case TweenType.EaseOut:
			value = EaseOut(currentTime, duration, inital, delta);
			break;

		case TweenType.EaseInOut:
			value = EaseInOut(currentTime, duration, inital, delta);
			break;

		case TweenType.BounceIn:
			value = BounceIn(currentTime, duration, inital, delta);
			break;

		case TweenType.BounceOut:
			value = BounceOut(currentTime, duration, inital, delta);
			break;

		case TweenType.BounceInOut:
			value = BounceInOut(currentTime, duration, inital, delta);
			break;

		case TweenType.ElasticIn:
			value = ElasticIn(currentTime, duration, inital, delta);
			break;

		case TweenType.ElasticOut:
			value = ElasticOut(currentTime, duration, inital, delta);
			break;

		case TweenType.ElasticInOut:
			value = ElasticInOut(currentTime, duration, inital, delta);
			break;

		case TweenType.BackIn:
			value = BackIn(currentTime, duration, inital, delta);
			break;

		case TweenType.BackOut:
			value = BackOut(currentTime, duration, inital, delta);
			break;

		case TweenType.BackInOut:
			value = BackInOut(currentTime, duration, inital, delta);
			break;

		default:
			throw new System.Exception("!!! ERRO !!! TweenStatic - Tipo de tween inexistente");
		}

		return value;
	}

	#region Tween
	/// <summary>
	/// Cubic curve. With currentTime 1, duration 2, inital 0 and delta 10, t becomes 0.5 and the
	/// result is 10 * 0.125 = 1.25.
	/// </summary>
	private static float EaseIn(float currentTime, float duration, float inital, float delta) {
		return inital + delta * (currentTime /= duration) * currentTime * currentTime;
	}

	/// <summary>
	/// Shifts normalized time to t-1 so the cubic runs from -1 to 0. The same inputs give t = -0.5
	/// and 10 * (-0.125 + 1) = 8.75.
	/// </summary>
	private static float EaseOut(float currentTime, float duration, float inital, float delta) {
		return inital + delta * ((currentTime = currentTime / duration - 1) * currentTime * currentTime + 1);
	}

	/// <summary>
	/// Time is normalized against half the duration, so t runs 0..2. Below 1 it is a half-height
	/// ease-in; above, t-2 gives a half-height ease-out lifted by half of delta. With currentTime
	/// 0.5, duration 2 and delta 10, t = 0.5 and the result is 5 * 0.125 = 0.625.
	/// </summary>
	private static float EaseInOut(float currentTime, float duration, float inital, float delta) {
		if ((currentTime = currentTime / (duration / 2)) < 1) return inital + delta / 2 * currentTime * currentTime * currentTime;
		return inital + delta / 2 * ((currentTime = currentTime - 2) * currentTime * currentTime + 2);
	}

	/// <summary>
	/// Mirrors BounceOut in both time and value. At currentTime 0, BounceOut(duration) returns
	/// delta, giving inital; at duration, BounceOut(0) returns 0, giving inital + delta.
	/// </summary>
	private static float BounceIn(float currentTime, float duration, float inital, float delta) {
		return inital + delta - BounceOut(duration - currentTime, duration, 0, delta);
	}

	/// <summary>
	/// Four parabola segments split at 1/2.75, 2/2.75 and 2.5/2.75 of normalized time. Each later
	/// segment is re-centred and lifted to 0.75, 0.9375 and 0.984375 of delta, so the bounces
	/// shrink. At t = 1 the last gives 7.5625 * (0.125/2.75)^2 + 0.984375 = 0.015625 + 0.984375 =
	/// 1, ending at inital + delta.
	/// </summary>
	private static float BounceOut(float currentTime, float duration, float inital, float delta) {
		if ((currentTime /= duration) < ( 1 / 2.75f))
			return inital + delta * (7.5625f * currentTime * currentTime);
		else if (currentTime < (2 / 2.75f))
			return inital + delta * (7.5625f*(currentTime -= (1.5f / 2.75f)) * currentTime + 0.75f);
		else if (currentTime < (2.5f / 2.75f))
			return inital + delta * (7.5625f*(currentTime -= (2.25f / 2.75f)) * currentTime + 0.9375f);
		else
			return inital + delta * (7.5625f * (currentTime -= (2.625f / 2.75f)) * currentTime + 0.984375f);
	}

	/// <summary>
	/// Doubles time so each half plays a full bounce curve over the same duration, scaled to half
	/// of delta. The second half adds delta/2, so both halves meet at the midpoint.
	/// </summary>
	private static float BounceInOut(float currentTime, float duration, float inital, float delta) {
		if (currentTime < duration / 2)
			return inital + BounceIn(currentTime * 2, duration, 0, delta) * 0.5f;

		return inital + BounceOut(currentTime * 2 - duration, duration, 0, delta) * 0.5f + delta * 0.5f;
	}

	/// <summary>
	/// The zero check returns the start exactly. After normalizing, t equal to 1 returns the end
	/// exactly, so the last frame shows no leftover oscillation.
	/// </summary>
	private static float ElasticIn(float currentTime, float duration, float inital, float delta) {
		if (currentTime == 0)
			return inital;
		
		if ((currentTime /= duration) == 1)
			return inital + delta;

		float period = duration * 0.3f;
		var amplitude = 0f;
		var overshoot = 0f;
		
		// amplitude starts at 0, so this branch sets it to delta and the phase offset to a quarter
		// period.
		if (amplitude == 0 || amplitude < Mathf.Abs(delta)) {
			amplitude = delta;
			overshoot = period / 4;
		} else {
			overshoot = period / (2 * Mathf.PI) * Mathf.Asin(delta/amplitude);
		}
		// Subtracting 1 makes the exponential factor grow from 2^-10 to 1 toward the end. Just
		// before t = 1 the sine argument is -π/2, so the result approaches inital + delta.
		return inital - (amplitude*Mathf.Pow(2,10*(currentTime-=1)) * Mathf.Sin((currentTime*duration-overshoot)*(2*Mathf.PI)/period));
	}

	/// <summary>
	/// Same setup as ElasticIn, but the oscillation decays. Near t = 0 the factor is 1 and the sine
	/// is -1, so delta cancels and the value starts at inital.
	/// </summary>
	private static float ElasticOut(float currentTime, float duration, float inital, float delta) {
		if (currentTime == 0)
			return inital;
		
		if ((currentTime /= duration) == 1)
			return inital + delta;

		var period = duration * 0.3f;
		var amplitude = 0f;
		var overshoot = 0f;

		if (amplitude == 0 || amplitude < Mathf.Abs(delta)) {
			amplitude = delta;
			overshoot = period / 4;
		} else {
			overshoot = period / (2 * Mathf.PI) * Mathf.Asin(delta / amplitude);
		}
		return (amplitude * Mathf.Pow(2, -10 * currentTime) * Mathf.Sin((currentTime * duration - overshoot) * (2 * Mathf.PI) / period) + delta + inital);
	}

	private static float ElasticInOut(float currentTime, float duration, float inital, float delta) {
		if (currentTime == 0)
			return inital;
		
		// Normalizes against half the duration, so t spans 0..2 and 2 marks the end.
		if ((currentTime /= duration / 2) == 2)
			return inital + delta;

		var period = duration * 0.45f;
		var amplitude = 0f;
		var overshoot = 0f;

		if (amplitude == 0 || amplitude < Mathf.Abs(delta)) {
			amplitude = delta;
			overshoot = period / 4;
		} else {
			overshoot = period / (2 * Mathf.PI) * Mathf.Asin(delta / amplitude);
		}
		// The first half is ElasticIn at half weight; the second half is a decaying ElasticOut at
		// half weight added on top of delta.
		if (currentTime < 1)
			return -0.5f * (amplitude * Mathf.Pow(2, 10 * (currentTime -= 1)) * Mathf.Sin((currentTime * duration - overshoot) * (2 * Mathf.PI) / period)) + inital;
		
		return amplitude * Mathf.Pow(2, -10 * (currentTime -= 1)) * Mathf.Sin((currentTime * duration - overshoot) * (2 * Mathf.PI) / period) * 0.5f + delta + inital;
	}

	/// <summary>
	/// With s = 1.70158, the curve t²((s+1)t - s) is negative until t = s/(s+1), about 0.63. The
	/// value first backs away from inital, then reaches inital + delta at t = 1, where the bracket
	/// equals 1.
	/// </summary>
	private static float BackIn(float currentTime, float duration, float inital, float delta) {		
		var overshoot = 1.70158f;
		return inital + delta * (currentTime /= duration) * currentTime * ((overshoot + 1) * currentTime - overshoot);
	}

	/// <summary>
	/// Uses t-1. At t = 0 the term is -1 + 1 = 0, and at t = 1 it is 1; in between it passes above
	/// 1, for example about 1.088 at t = 0.5.
	/// </summary>
	private static float BackOut(float currentTime, float duration, float inital, float delta) {
		var overshoot = 1.70158f;
		return inital + delta * ((currentTime = currentTime / duration - 1) * currentTime * ((overshoot + 1) * currentTime + overshoot) + 1);
	}

	/// <summary>
	/// overshoot is local and only one return runs, so the *= 1.525 scales it once per call, to
	/// about 2.595, deepening the dip and overshoot of the half-length curves.
	/// </summary>
	private static float BackInOut(float currentTime, float duration, float inital, float delta) {
		var overshoot = 1.70158f;
		if ((currentTime = currentTime / (duration/2)) < 1)
			return inital + delta / 2 * (currentTime * currentTime * (((overshoot *= (1.525f)) + 1) * currentTime - overshoot));
		return inital + delta / 2 * ((currentTime = currentTime - 2) * currentTime * (((overshoot *= (1.525f)) + 1) * currentTime + overshoot) + 2);
	}
	#endregion
}
