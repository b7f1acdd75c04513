/*
 * Scrolls a vertical list of store rows in screen pixels, without DrawingSettings scaling, and
 * turns a tap into a row press. OnUpdate is not a Unity message, so its owner has to call it every
 * frame to turn press, drag and release into scrolling or a tap. Unity calls OnGUI, which draws
 * the rows that overlap the window through GUITouchScrollButton.OnDraw. Row rects are worked out
 * again from m_Scroll each time they are used, so taps and drawing agree on where rows are.
 * GUITouchScrollButton draws one row scaled to the row's height and runs its function when
 * pressed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's list: rows of rowSize, rowSpacing apart, inside the screen less windowMargin.
/// A vertical drag scrolls it; a tap on a row calls that row's function.
/// </summary>
public class GUITouchScroll : MonoBehaviour
{
    /// <summary>
    /// In pixels, tested on each axis and strictly less than.
    /// </summary>
    private const float TapDistance = 10f;

    public Vector2 rowSize;
    public Vector2 windowMargin;
    public float rowSpacing;
    /// <summary>
    /// The list order is the top-to-bottom row order.
    /// </summary>
    public List<GUITouchScrollButton> m_Buttons = new List<GUITouchScrollButton>();
    public GUIStyle TextStyle;

    private float m_Scroll;
    private bool m_Pressed;
    private Vector2 m_PressPoint;
    private float m_LastY;

    private Rect Window
    {
        // The screen inset by the margin on every side.
        get { return new Rect(windowMargin.x, windowMargin.y, Screen.width - 2f * windowMargin.x, Screen.height - 2f * windowMargin.y); }
    }

    private float ContentHeight
    {
        // Example: 3 rows 142 high with 10 spacing give 3*152 - 10 = 446. An empty list gives
        // -rowSpacing.
        get { return m_Buttons.Count * (rowSize.y + rowSpacing) - rowSpacing; }
    }

    private Rect RowRect(int row)
    {
        // Rows are centred across the whole screen, not the window; the first row's top is the
        // window top moved by the scroll.
        return new Rect((Screen.width - rowSize.x) / 2f, Window.y + m_Scroll + row * (rowSize.y + rowSpacing), rowSize.x, rowSize.y);
    }

    public void OnUpdate()
    {
        Vector2 point = GUIControl.MousePoint;

        if (Input.GetMouseButtonDown(0))
        {
            // A press outside the window starts neither a drag nor a tap.
            m_Pressed = Window.Contains(point);
            m_PressPoint = point;
            m_LastY = point.y;
        }
        else if (m_Pressed && Input.GetMouseButton(0))
        {
            float lowest = Window.height - ContentHeight;
            // Same clamp as the scroll view: content taller than the window can move up by the
            // difference; shorter content cannot move.
            m_Scroll = Mathf.Clamp(m_Scroll + point.y - m_LastY, lowest < 0f ? lowest : 0f, 0f);
            m_LastY = point.y;
        }
        else if (m_Pressed && Input.GetMouseButtonUp(0))
        {
            m_Pressed = false;
            // A release within 10 pixels of the press on both axes is a tap, tested against rows
            // at the current scroll; the first row holding the point is pressed. Longer moves only
            // scroll.
            if (Mathf.Abs(point.x - m_PressPoint.x) < TapDistance && Mathf.Abs(point.y - m_PressPoint.y) < TapDistance)
            {
                for (int i = 0; i < m_Buttons.Count; i++)
                {
                    if (RowRect(i).Contains(point))
                    {
                        m_Buttons[i].Press();
                        break;
                    }
                }
            }
        }
    }

    public bool CanShowUpArrow()
    {
        return m_Scroll < 0f;
    }

    /// <summary>
    /// True while the content's bottom lies below the window's bottom.
    /// </summary>
    public bool CanShowDownArrow()
    {
        return Window.y + m_Scroll + ContentHeight > Window.yMax;
    }

    void OnGUI()
    {
        for (int i = 0; i < m_Buttons.Count; i++)
        {
            // A row that overlaps the window is drawn whole, not clipped to it.
            if (RowRect(i).Overlaps(Window))
            {
                m_Buttons[i].OnDraw(RowRect(i), TextStyle);
            }
        }
    }
}

/// <summary>
/// One row of the store: its icon, the description for its level, then by type the level bar, price and
/// upgrade button (an upgrade, to level 5), the price, buy button and count (a quantity), or the price and
/// buy button until it is owned (a permanent ability).
/// </summary>
public class GUITouchScrollButton
{
    public enum TouchScrollButtonType
    {
        Upgrade,
        Quantity,
        PermanentAbility
    }

    /// <summary>
    /// Shared by every row and needed before any row draws; LevelBars is indexed by Level.
    /// </summary>
    public static Texture2D[] LevelBars;
    public static SmartTexture2D UpgradeTextButton;
    public static SmartTexture2D UpgradeMoneyIcon;
    public static SmartTexture2D FullyUpgradedTexture;
    public static SmartTexture2D BuyTextButton;
    public static SmartTexture2D QuantityTexture;
    public static SmartTexture2D StoreEquipTexture;
    public static SmartTexture2D StoreEquippedTexture;
    public static SmartTexture2D StoreGoToPack;

    /// <summary>
    /// Indexed by Level; when it is null or Level is past its end, the fixed description is shown.
    /// </summary>
    public string[] LevelDescriptions;
    /// <summary>
    /// The upgrade level, the count owned, or, for a permanent ability, 1 or more once owned.
    /// </summary>
    public int Level;
    public int MonetaryAmount;
    public Vector2 IconOffset;
    public TouchScrollButtonType type;

    private GUIButtonFunction m_Function;
    private string m_Description;
    private Texture2D m_Icon;

    public GUITouchScrollButton(GUIButtonFunction function, string description)
    {
        m_Function = function;
        m_Description = description;
    }

    public void SetIcon(Texture2D icon)
    {
        m_Icon = icon;
    }

    public void Press()
    {
        m_Function();
    }

    // The row's layout is drawn for a row 142 high.
    public void OnDraw(Rect row, GUIStyle style)
    {
        // A row 71 high gives 0.5, so the price part at layout x 440 lands 220 pixels into the
        // row.
        float scale = row.height / 142f;
        string description = LevelDescriptions != null && Level < LevelDescriptions.Length ? LevelDescriptions[Level] : m_Description;
        // An upgrade can be bought below level 5, a quantity always, a permanent ability only at
        // level 0.
        bool canBuy = type == TouchScrollButtonType.Upgrade ? Level < 5 : type == TouchScrollButtonType.Quantity || Level < 1;

        // The icon is drawn at its own pixel size times the scale; SetIcon has to be called before
        // the first draw.
        GUI.DrawTexture(Part(row, scale, 15f + IconOffset.x, 21f + IconOffset.y, m_Icon.width, m_Icon.height), m_Icon);
        GUI.Label(Part(row, scale, 130f, 10f, 300f, 80f), description, style);

        if (type == TouchScrollButtonType.Upgrade)
        {
            // Level must be a valid index into LevelBars, 0 to 5 for a six-texture array.
            GUI.DrawTexture(Part(row, scale, 130f, 95f, 200f, 30f), LevelBars[Level]);
        }
        if (type == TouchScrollButtonType.Quantity)
        {
            GUI.DrawTexture(Part(row, scale, 130f, 95f, 60f, 30f), QuantityTexture.Texture);
            GUI.Label(Part(row, scale, 200f, 95f, 100f, 30f), Level.ToString(), style);
        }
        if (canBuy)
        {
            GUI.DrawTexture(Part(row, scale, 440f, 20f, 30f, 30f), UpgradeMoneyIcon.Texture);
            GUI.Label(Part(row, scale, 475f, 20f, 90f, 40f), AVUtility.NumberWithCommas(MonetaryAmount), style);
            GUI.DrawTexture(Part(row, scale, 440f, 70f, 120f, 50f), type == TouchScrollButtonType.Upgrade ? UpgradeTextButton.Texture : BuyTextButton.Texture);
        }
        else if (type == TouchScrollButtonType.Upgrade)
        {
            // A maxed upgrade shows the fully upgraded art; an owned permanent ability shows
            // nothing in the buy area.
            GUI.DrawTexture(Part(row, scale, 440f, 40f, 120f, 60f), FullyUpgradedTexture.Texture);
        }
    }

    /// <summary>
    /// Turns a part's 142-high layout coordinates into screen coordinates inside the row.
    /// </summary>
    private static Rect Part(Rect row, float scale, float x, float y, float width, float height)
    {
        return new Rect(row.x + x * scale, row.y + y * scale, width * scale, height * scale);
    }
}
