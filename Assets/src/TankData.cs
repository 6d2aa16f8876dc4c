/*
 * Per-tank state component. Weight drives size, collision radius and move speed, plus the camera
 * zoom for the player, and the class handles hits, eating and speed-up. Setting Weight clamps it
 * at 0 and recomputes Size and MoveSpeed; setting Size sets Radius to 0.4 of the scale and starts
 * a delayed scale tween in Update. The checkSpeedUp coroutine reads this tank's boost source each
 * frame, and in solo mode boosting spends weight and drops food. Instances are pooled:
 * willEnterPool zeroes state and stops coroutines, and beforeReuse restores base weight in solo
 * mode and restarts the speed-up loop.
 */
using System;
using UnityEngine;
using System.Collections;

public class TankData : MonoBehaviour
{
    public int controlType;//控制类型
    public int id;//身份ID（服务器身份ID）
    public AIData ai;//AI
    public bool isServerAI;
    private TankMove m_tankMove;
    private TankDust m_tankDust;
	//加速状态
	public bool serverSpeedUpTag
	{
		get;
		set;
	}
	//以下两个变量方便一点
	public bool IsSpeedUp
	{
		get;
		set;
	}
	public float SpeedUp
	{
		get;
		private set;
	}
	//脉冲无敌状态
	private TankInvincibleEffect m_tInvincibleEffect;
	public bool Invincible 
	{
		get{ return m_Invincible; }
		// Setting true restarts the timer and starts another blink coroutine each time. Update
		// counts the timer down and sets false, which ends blink's wait.
		set {
			m_Invincible = value;
			if( m_Invincible)
			{
				m_invincibleTime = AppConst.INVINCIBLE_TIME;
				StartCoroutine( blink());
			}
		}
	}
	private bool m_Invincible;
	private float m_invincibleTime;
    
	private float m_radius;
	public float Radius {
		get {
			return m_radius;
		}
	}
	private int m_kill;
	public int kill {
		get {
			return m_kill;
		}
		set
		{
			m_kill = value;
		}
	}

	private float m_moveSpeed;
	public float MoveSpeed {
		get {
			return m_moveSpeed;
		}
	}

	private float m_size;
	/// <summary>
	/// The tween waits SCALE_INTERVAL, then slerps over SCALE_DURATION. SCALE_INTERVAL also serves
	/// as the 0.2 weight factor in the size and speed formulas.
	/// </summary>
	private const float SCALE_DURATION = 0.08f;
	private const float SCALE_INTERVAL = 0.2f;
	private bool m_scaleChangeMark;
	private Vector3 m_toScale = Vector3.one;
	private Vector3 m_fromScale = Vector3.one * 2;
	private float m_timeScale;
	private float m_scaleStartInterval;
	public float Size {
		get {
			return m_size;
		}
		set {
			m_size = value;
			OnSizeChange ();
		}
	}

	private float m_weight;
	public float Weight {
		get {
			return m_weight;
		}
		set {
			m_weight = value;
			// Negative results clamp to 0, so hit sees the tank at 0 and treats it as dead.
			if( m_weight < 0)
			{
				m_weight = 0;
			}
			OnWeightChange ();
		}
	}

	public int skinID = 1;
	public string name = string.Empty;
	public Vector3 dirByServer = Vector3.zero;
	public Vector3 posByServer = Vector3.zero;
	public string bulletIDbyServer = string.Empty;
	
	private void Awake()
    {
        m_tankMove = gameObject.GetComponent<TankMove>();
        m_tankDust = gameObject.GetComponent<TankDust>();
		m_tInvincibleEffect = gameObject.GetComponent<TankInvincibleEffect>();
	}
    private void OnDestroy()
    {
        ai = null;
    }
    // Use this for initialization
    void Start () {
		// Outside solo mode, Weight is not set here.
		if (GameData.playMode == AppConst.MODE_SOLO) { // 本地模式
			Weight = AppConst.BASE_TANK_WEIGHT;
		}
		SpeedUp = 1;
		StartCoroutine (checkSpeedUp ());
	}
	
	// Update is called once per frame
	void Update () {
		if (GameData.paused) {
			return;
		}

		if (Invincible)
		{
			m_invincibleTime -= Time.deltaTime;
			if( m_invincibleTime <= 0)
			{
				Invincible = false;
			}
		}

		if (m_scaleChangeMark) {
			// The start delay applies only when a tween begins. A size change during a running
			// tween restarts it from the current scale without waiting again.
			if( m_scaleStartInterval > 0)
			{
				m_scaleStartInterval -= Time.deltaTime;
			}
			else
			{
				m_timeScale += Time.deltaTime;
				float t = m_timeScale / SCALE_DURATION;
				if (t >= 1) {
					transform.localScale = Vector3.Slerp (m_fromScale, m_toScale, 1);
					m_scaleChangeMark = false;
				} else {
					transform.localScale = Vector3.Slerp (m_fromScale, m_toScale, t);
				}
			}
		}
	}

	/// <summary>
	/// 收到攻击
	/// </summary>
	/// <param name="damage">单次伤害</param>
	/// <param name="attackerID">攻击者ID</param>
	/// <param name="attackerDir">攻击方向</param>
	public bool hit( float damage, int attackerID, Vector3 attackerDir)
	{
		bool isDie = false;
        // Damage below the current weight is reduced by 4, e.g. weight 50 and damage 10 remove 6.
        // Damage at or above the weight is applied in full.
        if (damage < Weight) { // 攻击伤害小于自身体重，不扣太多体重
			damage -= 4f;
		}
		float r = Radius;
		float originalWeight = Weight;
		Weight -= damage;
		// dropWeight is what was actually removed after the clamp at 0, e.g. weight 20 and damage
		// 30 drop 20. It scales the pieces scattered.
		float dropWeight = originalWeight - Weight;

		if (Weight <= 0) {
			isDie = true;
			if( dropWeight > 0)
			{
				// Pieces are created before removeTank, using the radius captured before the
				// weight changed.
				GameManager.Instance.mapManager.createTankPieces (dropWeight * GameData.DIE_PIECE_DROP, attackerDir, r, this, true);
			}
			GameManager.Instance.mapManager.removeTank( this, attackerID);
		} else if (dropWeight > 0) {
			GameManager.Instance.mapManager.createTankPieces (dropWeight * GameData.HURT_PIECE_DROP, attackerDir, r, this, false);
		}
		return isDie;
	}
	//不是攻击，是碰撞，将该坦克弹开
	public void bounceBack(Vector3 dir)
	{
		m_tankMove.bounceBack (dir);
	}
	private void OnSizeChange()
	{
		this.m_toScale = this.m_size * Vector3.one;
		this.m_fromScale = transform.localScale;
		this.m_timeScale = 0;
		this.m_radius = this.m_toScale.x * 0.4f;
		if (!this.m_scaleChangeMark) {
			this.m_scaleChangeMark = true;
			this.m_scaleStartInterval = SCALE_INTERVAL;
		}
        if (this.id == GameData.TANK_ID_PLAYER)
		{
			CameraFollow.instance.changeSize( this.m_toScale.x);
        }
	}
	private void OnWeightChange()
	{
        if (m_weight <= 195)
        {
            // Size is sqrt(4*sqrt(0.2*weight)), e.g. weight 20 gives sqrt(8) = 2.83. At 195 this
            // is about 5, so the upper branch joins smoothly and stretches the part above 5 by
            // 1.5.
            Size = (float)Math.Sqrt(Mathf.Pow(m_weight * SCALE_INTERVAL, 0.5f) * 4);
        }
        else {
            Size = ((float)Math.Sqrt(Mathf.Pow(m_weight * SCALE_INTERVAL, 0.5f) * 4)-5)*1.5f+5;
        }
		// Speed falls as weight grows. With x = sqrt(4*(0.2w)^0.35), speed = 7*0.7^(x-2)+3; e.g. w
		// = 5 gives x = 2 and speed 10.
		m_moveSpeed = 7 * Mathf.Pow (0.7f, Mathf.Sqrt (Mathf.Pow (m_weight * SCALE_INTERVAL, 0.35f) * 4) - 2) + 3;
        if(id == GameData.TANK_ID_PLAYER)
		{
		    // For the player, GameManager and PanelFace must exist whenever weight changes.
		    GameManager.Instance.uiManager.getPanel<PanelFace>(GameManager.Instance.uiManager.PanelFace).showWeight(m_weight);
        }
        GlobalEventDispatcher.dispatchEvent (EventNames.TANK_WEIGHT_CHANGE, this);
	}

	private IEnumerator checkSpeedUp()
	{
		//将加速功能加在这里，之前准备加在输入中，客户端太麻烦，服务器端无法很好地推送加速信息
		float weightReduceTime = 0;
		float dropFoodTime = 0;
		while(true)
		{
			if (GameData.paused) {
				yield return null;
				continue;
			}
			bool speedUpTag = false;
			if (id == GameData.TANK_ID_PLAYER) { // 玩家
				if(SpeedUpButton.pressed)
				{
					speedUpTag = true;
				}
			} else if(GameData.playMode == AppConst.MODE_ONLINE) { // 服务器
				speedUpTag = serverSpeedUpTag;
			} else {
				speedUpTag = m_tankMove.AI_IsSpeedUp;
			}
		
			this.IsSpeedUp = speedUpTag;
			if(speedUpTag)
			{
				if(Weight <= 0)
				{
					// A boosting tank at weight 0 ends this loop; beforeReuse starts a new one.
					break;
				}
				if(m_tankMove.IsMoving)
				{
					dropFoodTime += Time.deltaTime;
					// In solo mode, food drops once per second of boosted movement. Adding pi to
					// the facing angle places it behind the tank, 0.4 beyond its radius.
					if( dropFoodTime > 1 && GameData.playMode == AppConst.MODE_SOLO)
					{
						dropFoodTime -= 1;
						if( Weight > 5)
						{
							float rotationZ = transform.localEulerAngles.z * Mathf.Deg2Rad + Mathf.PI;
							float border = Radius + 0.4f;
							Vector3 pos = transform.position + new Vector3 (Mathf.Cos(rotationZ) * border, Mathf.Sin(rotationZ) * border, 0);
							GameManager.Instance.mapManager.createFoodAt (pos, (int)(FoodType.VolumeReduce), null);
						}
					}
					// weightReduceTime is held at 0.1 while not boosting, so the first boosted
					// moving frame ticks at once, then every 0.1 s. In solo mode each tick costs
					// 0.25% of weight, capped at 2, e.g. weight 400 costs 1 and weight 1000 costs
					// 2.
					if(weightReduceTime >= 0.1f)
					{
						weightReduceTime -= 0.1f;
						SpeedUp = AppConst.SPEED_UP;
						m_tankDust.play ();
						if(id == GameData.TANK_ID_PLAYER) {
							AudioManager.instance.playGameSoundLoop("speedUp.wav", transform.position, true);
						}
						if(GameData.playMode == AppConst.MODE_SOLO && Weight > 5)
						{
							float weightReduce = Weight * 0.0025f;
							if(weightReduce > 2)
							{
								weightReduce = 2;
							}
							Weight -= weightReduce;
						}
					}
				}
				// Time builds up even while the tank stands still, so resuming movement can tick
				// immediately.
				weightReduceTime += Time.deltaTime;
			}
			else
			{
				weightReduceTime = 0.1f;
				dropFoodTime = 0;
				SpeedUp = 1;
				m_tankDust.stop();
				if(id == GameData.TANK_ID_PLAYER) {
					AudioManager.instance.stopGameSoundLoop();
				}
			}
			yield return null;
		}
	}
	
	public void eat(Food food)
	{
		float weightAdd = 0;
		if (food.foodType == (int)FoodType.WeightAdd) {
			// WeightAdd food uses the per-minute table while MinutePassed indexes into it and
			// falls back to the food's own Weight after that. AI tanks scale the amount by their
			// foodAddRate.
			if (AppConst.MinutePassed >= 0 && AppConst.MinutePassed < AppConst.FOOD_WEIGHT_BY_MINUTE.Length) {
				weightAdd = AppConst.FOOD_WEIGHT_BY_MINUTE [AppConst.MinutePassed];
			} else {
				weightAdd = food.Weight;
			}
			if (controlType == ControlType.AI) {
				weightAdd *= ai.foodAddRate;
			}
		} else if (food.foodType == (int)FoodType.SpeedUp && this.IsSpeedUp) { // 增加体重
			weightAdd = food.Weight * 1;
		} else {
			weightAdd = food.Weight;
		}
		Weight += weightAdd;
        if (id == GameData.TANK_ID_PLAYER && food.foodType == (int)FoodType.SpeedUp)
        {
            AudioManager.instance.playSound("gem2.mp3");
            GameManager.Instance.uiManager.getPanel<PanelFace>(GameManager.Instance.uiManager.PanelFace).ShowTextWeightEffect();
            EffectTextMovePool.instance.Create(Mathf.Ceil(food.Weight).ToString(), transform.position + Vector3.up * Radius, Size);
        }
		food.eaten ();
		// eaten is set before burst, so Food returns itself to the pool once it reaches the edge
		// point of the tank that faces it.
		food.burst (food.transform.position, transform.position + (food.transform.position - transform.position).normalized * Radius );//目标为嘴巴
	}

	/// <summary>
	/// Same sound and visual feedback as eat, but Weight is left unchanged here.
	/// </summary>
	public void eatByServer(Food food)
	{
		//食物类型
        if (id == GameData.TANK_ID_PLAYER && food.foodType == (int)FoodType.SpeedUp)
        {
            AudioManager.instance.playSound("gem2.mp3");
            GameManager.Instance.uiManager.getPanel<PanelFace>(GameManager.Instance.uiManager.PanelFace).ShowTextWeightEffect();
            EffectTextMovePool.instance.Create(Mathf.Ceil(food.Weight).ToString(), transform.position + Vector3.up * Radius, Size);
        }

		food.eaten ();
		food.burst (food.transform.position, transform.position + (food.transform.position - transform.position).normalized * Radius );//目标为嘴巴
	}


	private IEnumerator blink()
	{
		// The effect plays until Invincible turns false through Update's countdown or
		// willEnterPool.
		m_tInvincibleEffect.play ();
		while (Invincible) yield return null;
		m_tInvincibleEffect.stop ();
	}

	public void beforeReuse()
	{
		if (GameData.playMode == AppConst.MODE_SOLO) { // 本地模式
			Weight = AppConst.BASE_TANK_WEIGHT;
		}
		
		m_scaleChangeMark = false;
		// Skips the tween by jumping to the last target scale. In solo mode, the Weight set above
		// has just updated that target.
		transform.localScale = m_toScale;
		SpeedUp = 1;
		StartCoroutine (checkSpeedUp ());
	}
	public void willEnterPool()
	{
		// Setting Weight to 0 also reruns the size and speed update, including the player's UI and
		// camera hooks.
		Weight = 0;
		Invincible = false;
		m_tInvincibleEffect.stop ();
		m_tankDust.stop ();
		m_timeScale = 0;
		StopAllCoroutines ();
	}
}
