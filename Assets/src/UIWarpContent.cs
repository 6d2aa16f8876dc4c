using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// A vertical list that keeps only the rows in view plus one, made from the item template child,
/// and hands rows scrolled out of view to the indexes scrolled in. Each row gets a
/// UIWarpContentItem, and onInitializeItem fills it when its index changes.
/// </summary>
public class UIWarpContent : MonoBehaviour {

	public delegate void OnInitializeItem(GameObject go, int dataIndex);

	public OnInitializeItem onInitializeItem;

	/// <summary>
	/// Row template, a child of the content; it stays hidden and rows are copies of it.
	/// </summary>
	public GameObject item;

	/// <summary>
	/// Row pitch, the row height plus the gap.
	/// </summary>
	public float itemHeight = 100;

	/// <summary>
	/// Rows that fit in the view.
	/// </summary>
	public int viewCount = 5;

	private ScrollRect m_scrollRect;
	private Transform m_content;
	private Vector3 m_itemLocalPos;
	private int m_count;
	private List<GameObject> m_rows = new List<GameObject>();

	void Awake() {
		m_scrollRect = GetComponent<ScrollRect>();
		m_content = item.transform.parent;
		m_itemLocalPos = item.transform.localPosition;
		item.SetActive(false);
		m_scrollRect.onValueChanged.AddListener(OnScroll);
	}

	/// <summary>
	/// Shows count rows from the top. Rows made before are reused and refilled.
	/// </summary>
	public void Init(int count) {
		m_count = count;
		RectTransform contentRect = m_content as RectTransform;
		if (contentRect != null) {
			contentRect.sizeDelta = new Vector2(contentRect.sizeDelta.x, count * itemHeight);
		}
		int rowCount = Mathf.Min(count, viewCount + 1);
		while (m_rows.Count > rowCount) {
			Destroy(m_rows[m_rows.Count - 1]);
			m_rows.RemoveAt(m_rows.Count - 1);
		}
		while (m_rows.Count < rowCount) {
			GameObject row = Instantiate(item) as GameObject;
			row.transform.SetParent(m_content, false);
			row.SetActive(true);
			addItemScript(row);
			m_rows.Add(row);
		}
		m_scrollRect.verticalNormalizedPosition = 1;
		for (int i = 0; i < m_rows.Count; i++) {
			setRowIndex(m_rows[i], i);
		}
	}

	/// <summary>
	/// Index 0 sits where the template sits, each next one a row pitch lower.
	/// </summary>
	public Vector3 getLocalPositionByIndex(int index) {
		return new Vector3(m_itemLocalPos.x, m_itemLocalPos.y - index * itemHeight, m_itemLocalPos.z);
	}

	/// <summary>
	/// Rows whose index left the view take the indexes that came into it.
	/// </summary>
	void OnScroll(Vector2 position) {
		if (m_rows.Count == 0) {
			return;
		}
		float hidden = Mathf.Max(0, (m_count - viewCount) * itemHeight);
		float offset = Mathf.Clamp01(1 - position.y) * hidden;
		int first = Mathf.Min((int)(offset / itemHeight), m_count - m_rows.Count);
		List<int> missing = new List<int>();
		for (int index = first; index < first + m_rows.Count; index++) {
			if (m_rows.Find(row => getRowIndex(row) == index) == null) {
				missing.Add(index);
			}
		}
		foreach (GameObject row in m_rows) {
			int index = getRowIndex(row);
			if ((index < first || index >= first + m_rows.Count) && missing.Count > 0) {
				setRowIndex(row, missing[0]);
				missing.RemoveAt(0);
			}
		}
		// Keeps the rows in index order among the content's children.
		m_rows.Sort((a, b) => getRowIndex(a) - getRowIndex(b));
		foreach (GameObject row in m_rows) {
			row.transform.SetAsLastSibling();
		}
	}

	protected virtual void addItemScript(GameObject row) {
		if (row.GetComponent<UIWarpContentItem>() == null) {
			row.AddComponent<UIWarpContentItem>();
		}
	}

	protected virtual int getRowIndex(GameObject row) {
		return row.GetComponent<UIWarpContentItem>().Index;
	}

	protected virtual void setRowIndex(GameObject row, int index) {
		UIWarpContentItem warpItem = row.GetComponent<UIWarpContentItem>();
		warpItem.WarpContent = this;
		warpItem.Index = index;
	}
}
