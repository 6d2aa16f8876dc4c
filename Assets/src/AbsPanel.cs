/*
 * Base for UI panels that start hidden, are brought in front of their siblings when opened, and
 * scale in or out over a few frames. A subclass calls init once to cache its transform, wire an
 * optional child button named BtnClose to an animated close, and deactivate the object. open and
 * close share one coroutine slot, so starting either animation stops the one already running. The
 * open animation ends by calling OnOpenComplete, which subclasses may override. The close
 * animation ends by deactivating the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public abstract class AbsPanel : MonoBehaviour {

    protected Transform m_trans;

	/// <summary>
    /// 关闭按鈕
	/// </summary>
    protected Button m_btnClose;

    /// <summary>
    /// Holds the running open or close coroutine, so the next animation can stop it before starting
    /// its own.
    /// </summary>
    private Coroutine m_action;

    protected void init()
    {
        m_trans = gameObject.GetComponent<Transform>();
        Transform transBtnClose = transform.FindChild("BtnClose");
        if (transBtnClose != null)
        {
            GameObject btnCloseGo = transBtnClose.gameObject;
            m_btnClose = btnCloseGo.GetComponent<Button>();
            m_btnClose.onClick.AddListener(clickBtnClose);
        }
        // Panels stay hidden until open activates them.
        gameObject.SetActive(false);
    }

    //0无动画 1有动画
    public virtual void open(int animateType)
    {
        if (m_action != null)
        {
            StopCoroutine(m_action);
        }
        gameObject.SetActive(true);
        // Being the last sibling draws the panel above the other children of the same parent.
        gameObject.transform.SetAsLastSibling();
        if (animateType == 0)
        {
            m_trans.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            // Starting at 0.1, openAction adds 8 per second to each axis, so the panel reaches
            // full size in about 0.9 / 8 ≈ 0.11 s.
            m_trans.localScale = new Vector3(0.1f, 0.1f, 1);
            m_action = StartCoroutine(openAction());
        }
    }

    //0无动画 1有动画
    public virtual void close(int animateType = 1)
    {
        // Closing a panel that is already inactive does nothing, and no coroutine is started on
        // it.
        if (isActiveAndEnabled)
        {
            if (animateType == 0)
            {
                // Deactivating the object also halts any coroutine it is running, including an
                // unfinished open animation.
                gameObject.SetActive(false);
            }
            else
            {
                if (m_action != null)
                {
                    StopCoroutine(m_action);
                }
                m_action = StartCoroutine(closeAction());
            }
        }
    }

    private void clickBtnClose()
    {
        AudioManager.instance.playSound("click.mp3");
        close();
    }

    //打开时的动画效果
    IEnumerator openAction()
    {
        while (true)
        {
            // Each frame adds 8 * deltaTime, capped at 1; at 60 fps one step is about 0.133.
            float targetScaleX = transform.localScale.x + 8 * Time.deltaTime;
            if (targetScaleX > 1)
                targetScaleX = 1;   

            float targetScaleY = transform.localScale.y + 8 * Time.deltaTime;
            if (targetScaleY > 1)
                targetScaleY = 1;

            transform.localScale = new Vector3(targetScaleX, targetScaleY, 1);

            if (targetScaleX >= 1 && targetScaleY >= 1)
            {
                break;
            }
            yield return null;
        }
        OnOpenComplete();
    }

    protected virtual void OnOpenComplete()
    {

    }

    //关闭时候的动画效果
    IEnumerator closeAction()
    {
        while (true)
        {
            // Shrinks by the same 8 per second and stops at 0, so a fully open panel closes in
            // about 0.125 s.
            float targetScaleX = transform.localScale.x - 8 * Time.deltaTime;
            if (targetScaleX <= 0)
                targetScaleX = 0;

            float targetScaleY = transform.localScale.y - 8 * Time.deltaTime;
            if (targetScaleY <= 0)
                targetScaleY = 0;

            transform.localScale = new Vector3(targetScaleX, targetScaleY, 1);

            if (targetScaleX <= 0 && targetScaleY <= 0)
            {
                break;
            }
            yield return null;
        }
        // The panel ends inactive, so a later close call is skipped by the isActiveAndEnabled
        // check.
        this.gameObject.SetActive(false);
    }
}
