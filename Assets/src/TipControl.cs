/*
 * Tip popup reached through Instance. Awake wires the child button to close and hides the object,
 * so it must start active for Awake to run. showTip reactivates it and raises the Animator's Show
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipControl : MonoBehaviour {

    Text m_text;
    Animator m_animator;

    public static TipControl Instance;

    void Awake()
    {
        Instance = this;
        m_text  = transform.Find("Text").GetComponent<Text>();
        m_animator = this.GetComponent<Animator>();
        Button btn = this.GetComponentInChildren<Button>();
        btn.onClick.AddListener(close);

        this.gameObject.SetActive(false);
    }

    public void showTip(string content)
    {
        if (!this.isActiveAndEnabled)
            this.gameObject.SetActive(true);

        m_text.text = content;
        m_animator.SetBool("Show", true);
    }

    void close()
    {
        m_animator.SetBool("Show", false);
    }
}
