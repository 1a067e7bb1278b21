using UnityEngine;

/// <summary>
/// A background star: blinks its sprite and drifts down, and goes away below the playfield.
/// </summary>
public class StarBackground : MonoBehaviour {
	#region Fields
	private Transform myTransform;
	private tk2dBaseSprite sprite;

	private float blinkSpeed;
	private float blinkTime;
	private float velocity;
	#endregion

	#region Cycle Life
	void Awake() {
		myTransform = transform;
		sprite = GetComponent<tk2dBaseSprite>();
	}

	void Update() {
		// The alpha follows a wave between 0 and 1; blinkStart only shifts where the wave begins.
		blinkTime += Time.deltaTime * blinkSpeed;
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (Mathf.Sin(blinkTime * Mathf.PI) + 1f) / 2f);

		myTransform.Translate(Vector3.down * velocity * Time.deltaTime);

		// Same bottom edge as the enemies and items.
		if (myTransform.position.y < -6.9f) {
			Destroy(gameObject);
		}
	}
	#endregion

	#region Custom Functions
	/// <summary>
	/// blinkSpeed in blinks a second, blinkStart from 0 to 1, velocity in units a second (0 keeps the
	/// star still).
	/// </summary>
	public void Configure(float blinkSpeed, float blinkStart, float velocity) {
		this.blinkSpeed = blinkSpeed;
		this.blinkTime = blinkStart * 2f;
		this.velocity = velocity;
	}
	#endregion
}
