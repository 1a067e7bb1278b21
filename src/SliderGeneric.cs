/*
 * Horizontal volume slider for music or sound effects. Start places the handle and sizes the
 * status bar from the current volume. A mouse-down starts a drag, during which Update makes the
 * handle follow the pointer. Drag clamps the handle to PosXMin..PosXMax, maps that range to
 * 0..100, resizes the bar and writes the volume, and any release of mouse button 0 ends the drag.
 */
using System;
using UnityEngine;

public class SliderGeneric : MonoBehaviour {
    #region Fields

    public ManagerInput.SliderType type;
    private Transform myTransform;

    public float PosXMin;
    public float PosXMax;
    private float deltaSliderX;

    private BoxCollider2D myBoxCollider;
    private Vector3 myBoxColliderSize;

    private bool _isDrag;
    /// <summary>
    /// While dragging, the collider is widened five times on each axis so the pointer can stray off
    /// the handle; clearing the flag restores the size saved in Start.
    /// </summary>
    public bool isDrag {
        get { return _isDrag; }
        set {
            _isDrag = value;
            if (_isDrag) {
                myBoxCollider.size = new Vector2(myBoxCollider.size.x * 5, myBoxCollider.size.y * 5);
            }
            else {
                myBoxCollider.size = myBoxColliderSize;
            }

        }
    }

    public GameObject StatusBarGameObj;
    private tk2dSlicedSprite statusBarSprite;
    private float statusBarMinSize;
    private float statusBarMaxSize;
    private float deltaBarX;

    #endregion

    #region Cycle Life

    private void Awake() {
        myTransform = transform;
        myBoxCollider = GetComponent<BoxCollider2D>();
        statusBarSprite = StatusBarGameObj.GetComponent<tk2dSlicedSprite>();
    }

    private void Start() {
        myBoxColliderSize = myBoxCollider.size;

        // The bar's smallest width, taken from the sprite's bounds scaled by 100 and by twice its
        // left border.
        statusBarMinSize = (statusBarSprite.GetBounds().size.x * 100) * statusBarSprite.borderLeft * 2;
        statusBarMaxSize = statusBarSprite.dimensions.x;

        // PosXMax must be greater than PosXMin; equal values make deltaSliderX zero, and the
        // division in Drag then gives infinity or NaN.
        deltaSliderX = PosXMax - PosXMin;
        deltaBarX = statusBarMaxSize - statusBarMinSize;

        switch (type) {
            case ManagerInput.SliderType.Music:
                ConfigSlider(ManagerAudio.Instance.GetVolumeMusic() * 100);
                break;
            case ManagerInput.SliderType.SoundEffects:
                ConfigSlider(ManagerAudio.Instance.GetVolumeSoundEffects() * 100);
                break;
            default:
                throw new Exception("!!! ERRO !!! SliderGeneric - Tipo de slider não existe - " + type.ToString());
        }
    }

    private void Update() {
        // Checked before the drag step, so the handle already stops moving on the frame the button
        // is released.
        if (Input.GetMouseButtonUp(0)) {
            isDrag = false;
        }

        if (isDrag) {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Drag(new Vector2(mousePos.x, mousePos.y));
        }
    }

    private void CustomMouseDown() {
        isDrag = true;
    }
    #endregion
    #region Custom Functions
    private void Drag(Vector2 mousePos) {
        float targetPosX = Mathf.Min(PosXMax, mousePos.x);
        targetPosX = Mathf.Max(PosXMin, targetPosX);
        myTransform.position = new Vector3(targetPosX, myTransform.position.y, myTransform.position.z);

        // Example: PosXMin -1 and PosXMax 1 give deltaSliderX 2, so a pointer at x 0.5 gives (0.5
        // - -1) / 0.02 = 75. With bar widths from 20 to 120, the bar becomes 1 * 75 + 20 = 95.
        float variation = (targetPosX - PosXMin) / (deltaSliderX / 100);
        float statusBarTargetSize = ((deltaBarX / 100) * variation) + statusBarMinSize;
        statusBarSprite.dimensions = new Vector2(statusBarTargetSize, statusBarSprite.dimensions.y);

        ChangeVariation(variation);
    }

    /// <summary>
    /// Slider types with no case are ignored here, unlike Start, which throws for them.
    /// </summary>
    private void ChangeVariation(float variation) {
        // The slider's 0 to 100 is the 0 to 1 volume that Start reads back.
        switch (type) {
            case ManagerInput.SliderType.Music:
                ManagerAudio.Instance.SetVolumeMusic(variation / 100);
                break;
            case ManagerInput.SliderType.SoundEffects:
                ManagerAudio.Instance.SetVolumeSoundEffects(variation / 100);
                break;
        }
    }

    /// <summary>
    /// Inverse of Drag's mapping: turns 0..100 back into a handle position and a bar width, without
    /// writing the volume.
    /// </summary>
    private void ConfigSlider(float variation) {
        float targetPosX = PosXMin + ((deltaSliderX / 100) * variation);
        myTransform.position = new Vector3(targetPosX, myTransform.position.y, myTransform.position.z);

        float statusBarTargetSize = ((deltaBarX / 100) * variation) + statusBarMinSize;
        statusBarSprite.dimensions = new Vector2(statusBarTargetSize, statusBarSprite.dimensions.y);
    }
    #endregion
}
