/*
 * Reports whether the fire button is held through the static pressed flag. Pointer down sets the
 * flag, and pointer up or exit clears it. updateCD fills a child cooldown image. When
 * GameData.AUTO_FIRE is set, Update also sets pressed every 0.2 seconds of elapsed time without
 * any touch.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FireButton : MonoBehaviour, IPointerDownHandler, IPointerExitHandler,IPointerUpHandler
{
    public static FireButton Instance;

    public static bool pressed = false;

    private Image m_fireCDImage;

    private float m_time;

    void Awake() {
        Instance = this;
        // A child named FireCDImage with an Image component must exist.
        m_fireCDImage = transform.Find("FireCDImage").gameObject.GetComponent<Image>();
    }

    void Start() {
        m_fireCDImage.fillAmount = 1;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        pressed = false;
    }

    //更新CD显示
    public void updateCD(float percent)
    {
        if(m_fireCDImage!=null)
            m_fireCDImage.fillAmount = percent;
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pressed = false;
    }

    void Update() {
        if (GameData.AUTO_FIRE)
        {
            m_time = m_time + Time.deltaTime;
            // Subtracting 0.2 instead of zeroing keeps the leftover time: a 0.25 s frame leaves
            // 0.05 toward the next pulse.
            if (m_time >= 0.2f)
            {
                m_time = m_time - 0.2f;
                pressed = true;
            }
        }
    }
}
