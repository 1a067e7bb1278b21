/*
 * Toggles a sprite between two named frames on mouse release, resolving both names to sprite IDs
 * once in Awake.
 */
using UnityEngine;

public class ButtonSwitchTK2D : MonoBehaviour {
    #region Fields
    public string spriteNameOn;
    public string spriteNameOff;
    
    protected tk2dBaseSprite sprite;
    protected int spriteIdOn;
    protected int SpriteIdOff;
    #endregion

    #region Cycle Life
    private void Awake() {
        sprite = GetComponent<tk2dBaseSprite>();
        spriteIdOn = sprite.GetSpriteIdByName(spriteNameOn);
        SpriteIdOff = sprite.GetSpriteIdByName(spriteNameOff);
    }

    private void OnMouseUp() {
        // Any frame other than the on frame, including one that matches neither name, switches to
        // on.
        if (sprite.spriteId == spriteIdOn) {
            sprite.spriteId = SpriteIdOff;
        }
        else {
            sprite.spriteId = spriteIdOn;
        }
    }
    #endregion
}
