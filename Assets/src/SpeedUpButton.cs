/*
 * Exposes through the static pressed flag whether the pointer is held on this object: down sets
 * it, and up or leaving the object clears it. Because the flag is static, all instances share it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SpeedUpButton : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler
{
    public static bool pressed = false;

    public void OnPointerExit(PointerEventData eventData)
    {
        pressed = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pressed = false;
    }
}
