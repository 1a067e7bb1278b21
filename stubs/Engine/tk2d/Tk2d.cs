// Stand-in for 2D Toolkit (tk2d), the sprite, text and UI library the game draws with. Nothing is
// drawn: sprites and texts keep their colour, scale, sprite and text, and the UI parts answer the
// pointer as the scripts expect.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    // The sprite collection: every name asked for gets the next id.
    static readonly System.Collections.Generic.List<string> spriteNames = new System.Collections.Generic.List<string>();

    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public int spriteId;

    public int GetSpriteIdByName(string name)
    {
        int id = spriteNames.IndexOf(name);
        if (id < 0) { spriteNames.Add(name); id = spriteNames.Count - 1; }
        return id;
    }

    public void SetSprite(int newSpriteId) => spriteId = newSpriteId;
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
    /// <summary>Size in pixels, at 100 pixels a unit.</summary>
    public Vector2 dimensions = new Vector2(100, 100);
    public float borderLeft;

    public Bounds GetBounds() => new Bounds(Vector3.zero, new Vector3(dimensions.x / Camera.PixelsPerUnit * scale.x, dimensions.y / Camera.PixelsPerUnit * scale.y, 0));
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = string.Empty;
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;

    public void Commit() { }
}

/// <summary>
/// A button, hit by tk2d's raycast on 3D colliders: the press over its collider sends SendMessageOnDownMethodName to sendMessageTarget, and
/// the release over it sends SendMessageOnReleaseMethodName.
/// </summary>
public class tk2dUIItem : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnDownMethodName = string.Empty;
    public string SendMessageOnReleaseMethodName = string.Empty;
    bool isPressed;

    public bool IsPressed => isPressed;

    bool PointerOver() => Engine.ColliderAt(Camera.main.ScreenToWorldPoint(Input.mousePosition), false, true)?.gameObject == gameObject;

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && PointerOver())
        {
            isPressed = true;
            Send(SendMessageOnDownMethodName);
        }
        if (Input.GetMouseButtonUp(0) && isPressed)
        {
            isPressed = false;
            if (PointerOver()) Send(SendMessageOnReleaseMethodName);
        }
    }

    void Send(string methodName)
    {
        if (sendMessageTarget != null && !string.IsNullOrEmpty(methodName)) sendMessageTarget.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>
/// Drags its object: while the tk2dUIItem on it is pressed, the object follows the pointer in x and y, keeping the offset it had
/// from the pointer at the press; z stays, and on release it stays where it is.
/// </summary>
public class tk2dUIDragItem : MonoBehaviour
{
    Vector3 offset;
    bool isDragging;

    void Update()
    {
        tk2dUIItem item = GetComponent<tk2dUIItem>();
        if (item == null || !item.IsPressed) { isDragging = false; return; }
        Vector3 pointer = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (!isDragging) { isDragging = true; offset = transform.position - pointer; }
        transform.position = new Vector3(pointer.x + offset.x, pointer.y + offset.y, transform.position.z);
    }
}

/// <summary>A slider from 0 to 1; a change sends SendMessageOnScrollMethodName to sendMessageTarget.</summary>
public class tk2dUIScrollbar : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnScrollMethodName = string.Empty;
    float percent;

    public float Value
    {
        get => percent;
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == percent) return;
            percent = v;
            if (sendMessageTarget != null && !string.IsNullOrEmpty(SendMessageOnScrollMethodName)) sendMessageTarget.SendMessage(SendMessageOnScrollMethodName, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
    public float ContentLength { get; set; }
}

public class tk2dUITextInput : MonoBehaviour
{
    public string Text { get; set; } = string.Empty;
}
