/*
 * Gives a button a squeeze effect on its sprite and a text mesh. Start records the original x
 * scale of each, sets a floor at 90 percent of it and splits the gap into four equal steps. Each
 * CustomMousePressed call shrinks both by one step, down to the floor. While the pointer is
 * neither over the button nor pressing it, Update grows them back by one step per frame.
 */
using UnityEngine;

public class ButtonScaleTK2D : MonoBehaviour {
    #region Fields

    /// <summary>
    /// Example: an original scale of 1.0 gives a floor of 0.9 and a step of 0.025, so four presses
    /// or four frames cover the whole range.
    /// </summary>
    public const float SCALE_MAX_DOWN = 0.9f;
    public const int SCALE_STEPS = 4;
    private tk2dBaseSprite sprite;
    private bool isMouseOver;
    public tk2dTextMesh textMesh;

    private float scaleSpriteOriginal;
    private float scaleTextMeshOriginal;

    private float scaleSpriteMin;
    private float scaleTextMeshMin;

    private float scaleSpriteStep;
    private float scaleTextMeshStep;

    #endregion

    #region Cycle Life 
    private void Start () {
        sprite = GetComponent<tk2dBaseSprite>();

        scaleSpriteOriginal = sprite.scale.x;
        scaleTextMeshOriginal = textMesh.scale.x;

        scaleSpriteMin = scaleSpriteOriginal * SCALE_MAX_DOWN;
        scaleTextMeshMin = scaleTextMeshOriginal * SCALE_MAX_DOWN;

        scaleSpriteStep = (scaleSpriteOriginal - scaleSpriteMin) / SCALE_STEPS;
        scaleTextMeshStep = (scaleTextMeshOriginal - scaleTextMeshMin) / SCALE_STEPS;
    }
	
	private void Update () {
        if (!isMouseOver) {
            if (sprite.scale.x < scaleSpriteOriginal) {
                // Only x is compared, but the same step is added to y and z, so axes that start at
                // different scales change by the same absolute amount rather than the same
                // proportion.
                sprite.scale = new Vector3(sprite.scale.x + scaleSpriteStep, sprite.scale.y + scaleSpriteStep, sprite.scale.z + scaleSpriteStep);
            }
            if (textMesh.scale.x < scaleTextMeshOriginal) {
                textMesh.scale = new Vector3(textMesh.scale.x + scaleTextMeshStep, textMesh.scale.y + scaleTextMeshStep, textMesh.scale.z + scaleTextMeshStep);
            }
        }
    }
    #endregion
    #region Custom Functions
    public void CustomMousePressed() {
        isMouseOver = true;

        if(sprite.scale.x > scaleSpriteMin){
            sprite.scale = new Vector3(sprite.scale.x - scaleSpriteStep, sprite.scale.y - scaleSpriteStep, sprite.scale.z - scaleSpriteStep);
        }
        if (textMesh.scale.x > scaleTextMeshMin) {
            textMesh.scale = new Vector3(textMesh.scale.x - scaleTextMeshStep, textMesh.scale.y - scaleTextMeshStep, textMesh.scale.z - scaleTextMeshStep);
        }
    }

    public void CustomMouseEnter() {
        isMouseOver = true;
    }

    public void CustomMouseLeave() {
        isMouseOver = false;
    }

    public void CustomMouseUp() {
        isMouseOver = false;
    }

    #endregion
}
