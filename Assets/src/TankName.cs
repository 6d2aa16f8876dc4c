/*
 * Keeps a world-space name label above a tank. Start creates the label under the UI world root.
 * Update fills in the text once after each reset, then moves and scales the label every frame to
 * follow the tank. TankFire sends charge progress to the label's CD fill image. When the tank is
 * pooled, the label is hidden and shown again rather than destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankName : MonoBehaviour {
    TankData m_td;
    Transform m_nameTrans;
    Image m_imageBulletFill;
    /// <summary>
    /// This starts true so the first checkInitName sets the text, and beforeReuse sets it again so
    /// a reused tank shows its current name.
    /// </summary>
    private bool m_nameHasBeenReset = true;
    private Vector3 m_initScale = new Vector3(0.01875f, 0.01875f, 1);

    GameObject goTankName = null;

    void Awake () {
        m_td = gameObject.GetComponent<TankData>();
    }

    void Start()
    {
        goTankName = GameObject.Instantiate(GameManager.Instance.uiManager.prefab_tankName);
        m_imageBulletFill = goTankName.transform.Find("fireCD/bulletFillImage").GetComponent<Image>();
        m_nameTrans = goTankName.transform;
        m_nameTrans.SetParent(GameManager.Instance.ui_world);
        checkInitName();
    }
	
	void Update () {
        checkInitName();
        updateNamePosition();
    }

    public void updateFireCD(float percent)
    {
        if (m_imageBulletFill != null)
            m_imageBulletFill.fillAmount = percent;
    }

    void checkInitName()
    {
        if (m_nameHasBeenReset)
        {
            m_nameHasBeenReset = false;
            //设置名字
            Text text = goTankName.GetComponent<Text>();
            text.text = m_td.name;


            //cd图标相对名字左移
            Transform trans = goTankName.transform.Find("fireCD");
            // Places the CD icon left of the centred text, at half the text width plus half the
            // icon's scaled width; a text width of 100 with a 40-wide icon at scale 0.5 gives x =
            // -50 - 10 = -60.
            trans.localPosition = new Vector3(-text.preferredWidth * 0.5f - m_imageBulletFill.preferredWidth * 0.5f * trans.localScale.x, 0, 0);


            updateNamePosition();
        }
    }
    /// <summary>
    /// The scale grows more slowly than size: size 2 gives factor 1 and size 8 gives 4^0.8 ≈ 3.03.
    /// The label sits half a unit above the tank's radius.
    /// </summary>
    private void updateNamePosition()
    {
        //缩放
        m_nameTrans.localScale = m_initScale * Mathf.Pow(0.5f * m_td.Size, 0.8f);
        m_nameTrans.position = transform.position + Vector3.up * (m_td.Radius + 0.5f);
    }

    public void destroy()
    {
        m_imageBulletFill = null;
        if (m_nameTrans != null)
        {
            Destroy(m_nameTrans.gameObject);
            m_nameTrans = null;
        }
    }

    public void willEnterPool()
    {
        m_nameTrans.gameObject.SetActive(false);
    }
    public void beforeReuse()
    {
        m_nameHasBeenReset = true;
        m_nameTrans.gameObject.SetActive(true);
    }
}
