using UnityEngine;

public class ButtonColorTK2D : MonoBehaviour{
	
	/// <summary>
	/// the color for the sprite when mouse down over it
	/// </summary>
	public Color ColorOnPressed;
	private Color originalColor;
	private tk2dBaseSprite sprite;
	
	void Awake() {
		sprite = GetComponent<tk2dBaseSprite>();
	}
	
	void Start(){
		// Read once here; mouse up and leave restore this value, undoing any later colour change
		// to the sprite.
		originalColor = sprite.color;
	}
	
	void CustomMouseDown(){
		sprite.color = ColorOnPressed;
	}
		
	void CustomMouseUp(){
		sprite.color = originalColor;
	}
	
	void CustomMouseEnter(){
		sprite.color = ColorOnPressed;
	}
	
	void CustomMouseLeave(){
		sprite.color = originalColor;
	}
	
}
