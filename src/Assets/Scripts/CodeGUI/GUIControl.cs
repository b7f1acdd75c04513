/*
 * Lays out, takes input for and draws a tree of GUI controls in two passes each frame. OnUpdate
 * turns each control's rect from the 640x960 layout into a screen rect: it scales the rect by the
 * DrawingSettings multipliers, offsets it from the anchor point in the parent's screen rect and
 * stores the result in m_DrawRect. It then lets an active control handle input and passes that
 * rect on as the parent of its children. OnDraw only reads the stored m_DrawRect, so OnUpdate has
 * to run before OnDraw in a frame, or controls draw at last frame's place. Subclasses override
 * HandleInput and Draw; the scroll view overrides both passes to shift and cull its children.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A piece of the code-built GUI. Its layout rect is drawn for a 640x960 screen: OnUpdate scales it,
/// puts it at the Anchor point of its parent, handles input and places its children inside it;
/// OnDraw draws it where the last OnUpdate put it, then its children.
/// Active hides the control itself, not its children.
/// </summary>
public class GUIControl
{
    public static bool IsMouseOverLink;

    /// <summary>
    /// False skips this control's HandleInput and Draw only; OnUpdate still places it and its
    /// children.
    /// </summary>
    public bool Active = true;
    /// <summary>
    /// The tint alpha used during this control's own Draw; children get their own Alpha, not this
    /// one.
    /// </summary>
    public float Alpha = 1f;
    /// <summary>
    /// Fractions of the parent's spare room: (0,0) puts the rect at the parent's top-left, (1,1) at
    /// its bottom-right, before the scaled offset is added.
    /// </summary>
    public Vector2 Anchor;
    public List<GUIControl> Children = new List<GUIControl>();

    /// <summary>
    /// Position and size in 640x960 layout units, with x and y as offsets from the anchor point.
    /// </summary>
    protected Rect m_Rect;
    protected AVScaleType m_ScaleType;
    /// <summary>
    /// The screen rect from the last Place; protected internal so the scroll view can test its
    /// children's rects.
    /// </summary>
    protected internal Rect m_DrawRect;

    /// <summary>
    /// Returns the child so the caller can keep a reference to it while building the tree.
    /// </summary>
    public GUIControl AddChild(GUIControl child)
    {
        Children.Add(child);
        return child;
    }

    /// <summary>
    /// Stores the anchor in the field, so it also holds for later calls of the one-argument
    /// overload.
    /// </summary>
    public void OnUpdate(Rect parentRect, Vector2 anchor)
    {
        Anchor = anchor;
        OnUpdate(parentRect);
    }

    public virtual void OnUpdate(Rect parentRect)
    {
        // Placing comes first because HandleInput tests the mouse against the new m_DrawRect.
        Place(parentRect);
        if (Active)
        {
            HandleInput();
        }
        for (int i = 0; i < Children.Count; i++)
        {
            Children[i].OnUpdate(m_DrawRect);
        }
    }

    protected void Place(Rect parentRect)
    {
        // NoScale gives 1 on both axes, Height gives HeightMultiplier on both, Both gives
        // WidthMultiplier across and HeightMultiplier down, and any other type gives
        // WidthMultiplier on both.
        float scaleX = m_ScaleType == AVScaleType.NoScale ? 1f : m_ScaleType == AVScaleType.Height ? DrawingSettings.HeightMultiplier : DrawingSettings.WidthMultiplier;
        float scaleY = m_ScaleType == AVScaleType.Both ? DrawingSettings.HeightMultiplier : scaleX;
        float width = m_Rect.width * scaleX;
        float height = m_Rect.height * scaleY;

        // On a 1280x1920 screen with Width scaling (2), a rect (10,20,100,50) anchored at (0.5,1)
        // in a parent (0,0,1280,1920) becomes x = (1280-200)*0.5 + 20 = 560, y = (1920-100)*1 + 40
        // = 1860, 200 wide and 100 high. At anchor 1, offsets need to be negative to move inward.
        m_DrawRect = new Rect(
            parentRect.x + (parentRect.width - width) * Anchor.x + m_Rect.x * scaleX,
            parentRect.y + (parentRect.height - height) * Anchor.y + m_Rect.y * scaleY,
            width,
            height);
    }

    public virtual void OnDraw(Rect parentRect)
    {
        if (Active)
        {
            // GUI.color is set back to white afterwards, not to what it was before, so a caller's
            // tint does not last past this control.
            GUI.color = new Color(1f, 1f, 1f, Alpha);
            Draw();
            GUI.color = Color.white;
        }
        for (int i = 0; i < Children.Count; i++)
        {
            Children[i].OnDraw(m_DrawRect);
        }
    }

    /// <summary>
    /// Unlike setting Active, this also shows or hides every descendant.
    /// </summary>
    public void SetActiveRecursively(bool active)
    {
        Active = active;
        foreach (GUIControl child in Children)
        {
            child.SetActiveRecursively(active);
        }
    }

    protected virtual void HandleInput()
    {
    }

    protected virtual void Draw()
    {
    }

    // The mouse in GUI coordinates, origin top-left.
    internal static Vector2 MousePoint
    {
        // Input.mousePosition counts y up from the bottom; with a screen 960 high, a mouse y of
        // 900 becomes 60.
        get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }
    }
}

public class GUITextureControl : GUIControl
{
    private Texture2D m_Texture;
    private SmartTexture2D m_SmartTexture;

    /// <summary>
    /// The anchor defaults to the parent's top-left corner.
    /// </summary>
    public GUITextureControl(Texture2D texture, Rect rect, AVScaleType scaleType) : this(texture, rect, scaleType, new Vector2(0f, 0f))
    {
    }

    public GUITextureControl(Texture2D texture, Rect rect, AVScaleType scaleType, Vector2 anchor)
    {
        m_Texture = texture;
        m_Rect = rect;
        m_ScaleType = scaleType;
        Anchor = anchor;
    }

    public GUITextureControl(SmartTexture2D texture, Rect rect, AVScaleType scaleType) : this(texture, rect, scaleType, new Vector2(0f, 0f))
    {
    }

    /// <summary>
    /// The cast picks the Texture2D constructor for the shared setup; only then is the smart
    /// texture stored.
    /// </summary>
    public GUITextureControl(SmartTexture2D texture, Rect rect, AVScaleType scaleType, Vector2 anchor) : this((Texture2D)null, rect, scaleType, anchor)
    {
        m_SmartTexture = texture;
    }

    // A smart texture is asked for its texture at draw time, so unloaded art loads again.
    public Texture2D DrawTexture
    {
        get { return m_SmartTexture != null ? m_SmartTexture.Texture : m_Texture; }
        set
        {
            // Setting a plain texture drops the smart one, because the getter prefers the smart
            // texture whenever it is set.
            m_Texture = value;
            m_SmartTexture = null;
        }
    }

    protected override void Draw()
    {
        GUI.DrawTexture(m_DrawRect, DrawTexture);
    }
}

public class GUILabelControl : GUIControl
{
    public string DrawText;
    private GUIStyle m_Style;

    public GUILabelControl(string text, Rect rect, GUIStyle style, AVScaleType scaleType)
    {
        DrawText = text;
        m_Rect = rect;
        m_Style = style;
        m_ScaleType = scaleType;
    }

    protected override void Draw()
    {
        GUI.Label(m_DrawRect, DrawText, m_Style);
    }
}

public class GUIButtonControl : GUIControl
{
    private GUIStyle m_Style;
    private string m_Text;
    private GUIButtonFunction m_Function;

    /// <summary>
    /// This button has no function, a zero rect and a null style, so it never fires and Draw falls
    /// back to the skin's button style.
    /// </summary>
    public GUIButtonControl()
    {
        m_Text = string.Empty;
    }

    public GUIButtonControl(GUIStyle style, string text, Rect rect, GUIButtonFunction function, AVScaleType scaleType) : this(style, text, rect, function, scaleType, new Vector2(0f, 0f))
    {
    }

    public GUIButtonControl(GUIStyle style, string text, Rect rect, GUIButtonFunction function, AVScaleType scaleType, Vector2 anchor)
    {
        m_Style = style;
        m_Text = text;
        m_Rect = rect;
        m_Function = function;
        m_ScaleType = scaleType;
        Anchor = anchor;
    }

    // A press that lands in the button calls its function once.
    protected override void HandleInput()
    {
        // GetMouseButtonDown is true only on the frame of the press, so a held button fires once.
        // HandleInput runs only while Active.
        if (m_Function != null && Input.GetMouseButtonDown(0) && m_DrawRect.Contains(MousePoint))
        {
            m_Function();
        }
    }

    protected override void Draw()
    {
        // The result of GUI.Button is not used; presses are handled in HandleInput.
        GUI.Button(m_DrawRect, m_Text, m_Style ?? GUI.skin.button);
    }
}

/// <summary>
/// Shows its children in the view rect; a vertical drag inside the view scrolls the content rect.
/// </summary>
public class GUIScrollViewControl : GUIControl
{
    private Rect m_ContentRect;
    /// <summary>
    /// How far the content is moved up, between the lowest scroll and 0.
    /// </summary>
    private float m_Scroll;
    private bool m_Dragging;
    private float m_LastY;

    public GUIScrollViewControl(Rect viewRect, Rect contentRect, AVScaleType scaleType)
    {
        m_Rect = viewRect;
        m_ContentRect = contentRect;
        m_ScaleType = scaleType;
    }

    /// <summary>
    /// This override neither calls HandleInput nor checks Active, so an inactive view still scrolls
    /// and updates its children.
    /// </summary>
    public override void OnUpdate(Rect parentRect)
    {
        Place(parentRect);

        // The content scales by the view's vertical scale: a view 400 high in layout drawn 800
        // high gives 2 on both axes.
        float scale = m_DrawRect.height / m_Rect.height;
        // Content is centred across the view, then moved by its own scaled x; its y starts at the
        // view's top.
        Rect content = new Rect(
            m_DrawRect.x + (m_DrawRect.width - m_ContentRect.width * scale) / 2f + m_ContentRect.x * scale,
            m_DrawRect.y + m_ContentRect.y * scale,
            m_ContentRect.width * scale,
            m_ContentRect.height * scale);

        if (Input.GetMouseButtonDown(0))
        {
            // A drag only starts from a press inside the view; the start y is recorded either way.
            m_Dragging = m_DrawRect.Contains(MousePoint);
            m_LastY = MousePoint.y;
        }
        else if (m_Dragging && Input.GetMouseButton(0))
        {
            // Example: a view 800 high with content 1200 high gives -400, so the scroll stays in
            // [-400, 0]; content shorter than the view clamps to [0, 0] and cannot scroll.
            float lowest = m_DrawRect.height - content.height;
            m_Scroll = Mathf.Clamp(m_Scroll + MousePoint.y - m_LastY, lowest < 0f ? lowest : 0f, 0f);
            m_LastY = MousePoint.y;
        }
        else
        {
            m_Dragging = false;
        }

        // The scroll is applied after clamping, so children see the content rect already moved.
        content.y += m_Scroll;
        foreach (GUIControl child in Children)
        {
            child.OnUpdate(content);
        }
    }

    /// <summary>
    /// The view draws nothing of its own and ignores its Active and Alpha. It draws only children
    /// whose last rect overlaps it, whole and unclipped.
    /// </summary>
    public override void OnDraw(Rect parentRect)
    {
        foreach (GUIControl child in Children)
        {
            if (child.m_DrawRect.Overlaps(m_DrawRect))
            {
                child.OnDraw(m_DrawRect);
            }
        }
    }
}

/// <summary>
/// A horizontal slider: sliderPos runs from 0 at the left of its rect to 1 at the right.
/// </summary>
public class GUISlider
{
    public float sliderPos;
    private SmartTexture2D m_SliderTexture;
    private SmartTexture2D m_ThumbTexture;
    private Rect m_Rect;

    public GUISlider(SmartTexture2D sliderTexture, SmartTexture2D thumbTexture, Rect rect)
    {
        m_SliderTexture = sliderTexture;
        m_ThumbTexture = thumbTexture;
        m_Rect = rect;
    }

    // A touch on the slider (or within its height of it) moves the thumb under the finger.
    public void UpdateSlider(Vector2 touchPosition)
    {
        // Touches count up to one rect height beyond each edge.
        float reach = m_Rect.height;
        if (touchPosition.x >= m_Rect.x - reach && touchPosition.x <= m_Rect.xMax + reach &&
            touchPosition.y >= m_Rect.y - reach && touchPosition.y <= m_Rect.yMax + reach)
        {
            // With a rect at x 100 and 200 wide, a touch at x 150 gives 0.25; a touch at x 90,
            // inside the reach, clamps to 0.
            sliderPos = Mathf.Clamp01((touchPosition.x - m_Rect.x) / m_Rect.width);
        }
    }

    /// <summary>
    /// The offset moves the drawing only across; UpdateSlider still tests touches against the
    /// unshifted rect.
    /// </summary>
    public void OnGUI(float offset)
    {
        GUI.DrawTexture(new Rect(m_Rect.x + offset, m_Rect.y, m_Rect.width, m_Rect.height), m_SliderTexture.Texture);
        // The thumb is a square as wide as the track is high, centred on the sliderPos point.
        GUI.DrawTexture(new Rect(m_Rect.x + offset + sliderPos * m_Rect.width - m_Rect.height / 2f, m_Rect.y, m_Rect.height, m_Rect.height), m_ThumbTexture.Texture);
    }
}
