using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Calls onLongPress once when the pointer is held down on its object for longPressTime seconds;
/// releasing or leaving earlier cancels it.
/// </summary>
public class LongPressButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public float longPressTime = 0.5f;
    public UnityEvent onLongPress = new UnityEvent();

    private bool m_Pressing;
    private float m_HeldTime;

    public void OnPointerDown(PointerEventData eventData)
    {
        m_Pressing = true;
        m_HeldTime = 0f;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        m_Pressing = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        m_Pressing = false;
    }

    void Update()
    {
        if (!m_Pressing)
        {
            return;
        }
        m_HeldTime += Time.unscaledDeltaTime;
        if (m_HeldTime >= longPressTime)
        {
            m_Pressing = false;
            onLongPress.Invoke();
        }
    }
}
