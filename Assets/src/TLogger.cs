/*
 * On-screen log that survives scene loads and is reached through the static Instance. addText cuts
 * entries to 512 characters and wipes the buffer once it reaches 1024. A null entry shows " null"
 * without storing it.
 */
using UnityEngine;
using System.Text;
using UnityEngine.UI;

public class TLogger : MonoBehaviour
{
    Text m_text;

    public static TLogger Instance;

    StringBuilder sb = new StringBuilder(1024);

    void Awake()
    {
        Instance = this;
        m_text = transform.Find("Logger").GetComponent<Text>();

        DontDestroyOnLoad(this.gameObject);
    }

	public void addText(string content)
    {
        if (content != null)
        {
            if (content.Length > 512)
                content = content.Substring(0, 512);

            //清空
            if (sb.Length >= 1024)
            {
                sb.Length = 0;
            }
            sb.Append(content);
            sb.Append('\n');
            m_text.text = sb.ToString();
        }
        else
        {
            m_text.text = sb.ToString() + " null\n";
        }
    }

}
