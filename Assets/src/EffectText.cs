/*
 * Shows a "+value" text by replaying the "EffectAddWeight" Animator state from its start, then
 * hides itself when the clip ends. Awake adds an event at the end of m_clip that calls OnComplete,
 * so m_clip must be assigned before Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectText : MonoBehaviour {

    private Text m_text;

    private Animator m_Animator;

    public AnimationClip m_clip;

    private void Awake()
    {
        m_text = GetComponent<Text>();
        m_Animator = GetComponent<Animator>();
        AnimationEvent eventCompleted = new AnimationEvent();
        eventCompleted.time = m_clip.length;
        eventCompleted.functionName = "OnComplete";
        m_clip.AddEvent(eventCompleted);
    }

    public void UpdateText(string str)
    {
        m_text.text = "+" + str;
        // Normalized time 0 on layer 0 restarts the state even if it is already playing.
        m_Animator.Play("EffectAddWeight", 0, 0);
    }

    private void OnComplete()
    {
        transform.gameObject.SetActive(false);
    }
}
