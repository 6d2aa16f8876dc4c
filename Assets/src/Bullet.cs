/*
 * Moves a fired bullet each frame along speed until it has covered MaxDis or hits something, then
 * spawns its explosion and has mapManager remove it. mapManager checks collisions against tanks,
 * then other bullets, then the map edge, and checking stops at the first match. Once reachMaxDis
 * or hit is set, Update no longer moves the bullet, and GameData.paused freezes it.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	[HideInInspector]
	public Vector3 speed;//移动速度
	[HideInInspector]
	public float weight;//威力
	[HideInInspector]
	public float MaxDis;//移动范围
	[HideInInspector]
	public int ownerID;//射出子弹的坦克ID，防止子弹射击自己

	private float m_moveDis;//已移动距离
	private bool reachMaxDis;//子弹是否达到最大位移
	private bool hit;//是否击中坦克

    public float Radius { get; set; }//子弹的半径

    private BulletSkin m_skin;

    private void Awake()
	{
        m_skin = this.gameObject.GetComponent<BulletSkin>();
	}

	// Update is called once per frame
	void Update () {
		if (GameData.paused) {
			return;
		}

		if (!reachMaxDis && !hit) {
			// Each step is velocity times frame time, so the distance covered does not depend on
			// frame rate.
			Vector3 nextSpeed = speed * Time.deltaTime;
			m_moveDis += nextSpeed.magnitude;
			// The last step is cut back so the bullet ends at MaxDis; e.g. 10.3 moved with max 10
			// removes 0.3 along the step.
			if (m_moveDis >= MaxDis) {
				float out_dis = m_moveDis - MaxDis;
				nextSpeed -= nextSpeed.normalized * out_dis;
				reachMaxDis = true;
				AudioManager.instance.playSound ("bulletDie.mp3", transform.position);
				dieAction ();
			}

			transform.position += nextSpeed;

			if (!reachMaxDis) {
				// A tank hit clears the owner's fire cooldown. The owner may already be gone, so
				// it is null-checked.
				if (GameManager.Instance.mapManager.checkHitTank (this)) {
					hit = true;
					TankData tank = GameManager.Instance.mapManager.getTankByID (ownerID);
					if (tank != null) {
						tank.GetComponent<TankFire> ().clearFireCDTime ();
					}
					dieAction ();
                } else if(GameManager.Instance.mapManager.checkHitBullet(this))
                {
                    hit = true;
                    dieAction();
                }
                else if (GameManager.Instance.mapManager.IsOutofMapRange(transform.position)) {
                    hit = true;
                    dieAction();
                    // Of the three collision cases, only leaving the map plays bulletDie.mp3.
                    AudioManager.instance.playSound("bulletDie.mp3", transform.position);
                }
			}
		}
	}

    /// <summary>
    /// Ends this bullet from outside; setting hit makes Update stop moving it.
    /// </summary>
    public void hitBullet()
    {
        hit = true;
        dieAction();
    }

	private void dieAction()
	{
        // The explosion prefab is picked by skin ID and placed at the bullet's position and scale.
        GameManager.Instance.mapManager.createSceneEffect(GameManager.Instance.mapManager.getBulletExplodePrefabBySkinID(m_skin.SkinID), transform.position, Quaternion.identity, transform.localScale);
		GameManager.Instance.mapManager.removeBullet (this);
	}
}
