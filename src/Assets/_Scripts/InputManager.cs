using UnityEngine;

/// <summary>
/// Reads the touches: a press that travels sideways past SwipeDistance before it is released raises
/// TouchSwipe once, Left when the finger moves left.
/// </summary>
public class InputManager : MonoBehaviour
{
    public enum Swipe
    {
        Left,
        Right
    }

    private const float SwipeDistance = 60f;

    public static InputManager Instance;

    public event TouchSwipeEventHandler TouchSwipe;

    private float m_PressX;
    private bool m_Swiped;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_PressX = Input.mousePosition.x;
            m_Swiped = false;
        }
        else if (Input.GetMouseButton(0) && !m_Swiped)
        {
            float travel = Input.mousePosition.x - m_PressX;
            if (Mathf.Abs(travel) > SwipeDistance * DrawingSettings.WidthMultiplier)
            {
                m_Swiped = true;
                if (TouchSwipe != null)
                {
                    TouchSwipe(this, travel < 0f ? Swipe.Left : Swipe.Right);
                }
            }
        }
    }
}
