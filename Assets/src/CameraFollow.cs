/*
 * Camera controller that places the camera each frame at the player tank plus the CameraShake
 * offset, and eases its orthographic zoom toward a size set from the tank size. The target arrives
 * with the PLAYER_BORN event, and the camera stays put until then. changeSize only records a
 * target; the sizeChangeAnimation coroutine started in Start picks it up and lerps toward it.
 * IsInScreen lets other code, such as AudioManager, test whether a world point lies in the current
 * view.
 */
using UnityEngine;
using System.Collections;

public class CameraFollow : MonoBehaviour {

	public static CameraFollow instance;

	private Transform m_transform;
	private Camera m_cam;
	private float m_aspectRatio;

	[HideInInspector]
	private Transform target;
	private Rect m_camMoveBounds;
	public float speed = 5f;

	private float m_targetSize = AppConst.ORTHOGRAPHIC_SIZE_MIN;

	private float m_hw;
	private float m_hh;

	void Awake()
	{
		instance = this;
		m_cam = gameObject.GetComponent<Camera>();
		GlobalEventDispatcher.addEventListener (EventNames.PLAYER_BORN, OnPlayerBorn);
	}

	void Start ()
	{
		m_transform = this.GetComponent<Transform> ();
		StartCoroutine (sizeChangeAnimation ());
	}

	/// <summary>
	/// IsInScreen reads the aspect ratio set here, so this must run first. The bounds use the
	/// camera size at the time of the call.
	/// </summary>
	public void resetMap()
	{
		m_aspectRatio = (float)Screen.width / (float)Screen.height;// 는 있어야 해상도에 따라서 보이는 맵의 시각이 달라짐

		m_hh = Camera.main.orthographicSize;
		m_hw = m_aspectRatio * m_hh;

		int mapW = AppConst.MAP_WIDTH;
		int mapH = AppConst.MAP_HEIGHT;

		// Padding is two thirds of the half view, e.g. a half height of 5 adds 3.33 units beyond
		// each map edge.
		float bufferX = m_hw * 2 / 3;
		float bufferY = m_hh * 2 / 3;
		
		setRestrictRect (new Rect (-0.5f * mapW - bufferX, -0.5f * mapH - bufferY, mapW + bufferX * 2, mapH + bufferY * 2));
	}

	public void changeSize( float tankSize)
	{
		// Tank sizes up to 5 keep the minimum zoom. Above 5, t grows 0.1 per unit and is floored
		// to steps of 1/80, e.g. size 7.33 gives 18.64, floored to 18, so t = 0.225. Mathf.Lerp
		// clamps t, so sizes of 15 and up give the maximum.
		float t = 0;
		if (tankSize > 5)
		{
			t = (tankSize - 5) / 10;
			t *= 80;
			int ti = (int)t;
			t = ti / 80f;
		}
		this.m_targetSize = Mathf.Lerp (AppConst.ORTHOGRAPHIC_SIZE_MIN, AppConst.ORTHOGRAPHIC_SIZE_MAX, t);
	}

	// 位置が画面内にあるかどうかをチェックする方法を追加する。
	public bool IsInScreen( Vector3 position)
	{
		bool result = false;
		// The rectangle is centred on the camera position, including any shake offset applied in
		// LateUpdate.
		float halfHeight = this.m_cam.orthographicSize;
		// Width and height both follow the current zoom.
		float halfWidth = this.m_aspectRatio * halfHeight;
		Rect rect = new Rect (base.transform.position.x - halfWidth, base.transform.position.y - halfHeight, halfWidth * 2f, halfHeight*2);
		if (rect.Contains(position))
		{
			result = true;
		}
		return result;
	}

	void LateUpdate () {
		
		if (target != null) {

			// Running in LateUpdate uses the target's position after this frame's movement.
			// CameraShake.instance must exist.
			Vector3 des = new Vector3 (target.position.x, target.position.y, m_transform.position.z) + CameraShake.instance.offset;
			m_transform.position = des;
		}
	}

	void setRestrictRect( Rect rect)
	{
		m_camMoveBounds.x = rect.x + m_hw;
		m_camMoveBounds.width = rect.width - m_hw * 2;

		m_camMoveBounds.y = rect.y + m_hh;
		m_camMoveBounds.height = rect.height - m_hh * 2;
	}

	void OnPlayerBorn(Object o)
	{
		target = (o as EventPlayerBorn).playerTransform;
	}
	
	/// <summary>
	/// Polls every 0.5 s. When the size differs from the target, it eases toward it, re-reading
	/// m_targetSize each frame so a change mid-ease retargets.
	/// </summary>
	IEnumerator sizeChangeAnimation()
	{
		WaitForSeconds wait = new WaitForSeconds (0.5f);
		float duration = 0.5f;
		while (true) {
			yield return wait;
			float time = 0;
			while (true) {
				time += Time.deltaTime;

				float rate = time / duration;
				if (rate > 1) {
					rate = 1;
				}

				// The ease ends on exact equality, which Mathf.Lerp reaches once rate hits 1 after
				// 0.5 s.
				if (this.m_cam.orthographicSize == m_targetSize) {
					break;
				} else {
					this.m_cam.orthographicSize = Mathf.Lerp (this.m_cam.orthographicSize, m_targetSize, rate);
				}

				yield return null;
			}
		}
	}
}
