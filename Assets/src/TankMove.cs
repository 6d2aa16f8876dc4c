using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;

public class TankMove : MonoBehaviour {
    TankData m_td;
    
    /// <summary>
    /// 是否向后弹开
    /// </summary>
    public bool IsBackBouncing { get;private set; }
    /// <summary>
    /// 弹开过程时间
    /// </summary>
    private float m_bounceTime;
    /// <summary>
    /// 弹开持续时间
    /// </summary>
    private float m_bounceDuration;
    /// <summary>
    /// 弹开的其实位置
    /// </summary>
    private Vector3 m_bounceFrom;
    /// <summary>
    /// 弹开的结束位置
    /// </summary>
    private Vector3 m_bounceTo;
    /// <summary>
    /// 方向
    /// </summary>
    private Vector3 m_dir = Vector3.right;
    /// <summary>
    /// 当前坦克是否在移动
    /// </summary>
    public bool IsMoving { get{ return m_dir.sqrMagnitude > 0.01f; } }
    /// <summary>
    /// 移动方向
    /// </summary>
    public Vector3 MovingDir { get{ return m_dir; } }

    /// <summary>
    /// 摇杆位移
    /// </summary>
    private Vector2 m_input = Vector3.zero;
    /// <summary>
    /// 朝向
    /// </summary>
    public Vector3 FacingDir { get{
            return new Vector3(Mathf.Cos(m_facingAngle * Mathf.Deg2Rad), Mathf.Sin(m_facingAngle * Mathf.Deg2Rad), 0);
        } }

    
    private TankFire m_tankFire;

    // Use this for initialization
    void Awake () {
		m_td = gameObject.GetComponent<TankData>();
        m_tankFire = gameObject.GetComponent<TankFire>();
    }
    void Start ()
    {
        m_decision_attack = new Decision(checkAttack);
        m_decision_collectPiece = new Decision(checkCollectPiece);
        m_decision_dodgeBullet = new Decision(checkDodgeBullet);
        m_decision_dodgeTank = new Decision(checkRunaway);
        m_decisions.Add(AppConst.DECISION_ATTACK_TANK, m_decision_attack);
        m_decisions.Add(AppConst.DECISION_COLLECT_PIECE, m_decision_collectPiece);
        m_decisions.Add(AppConst.DECISION_DODGE_BULLET, m_decision_dodgeBullet);
        m_decisions.Add(AppConst.DECISION_DODGE_TANK, m_decision_dodgeTank);
    }



    void Update () {
        if (GameData.paused) return;//暂停游戏
        if (m_td.Weight <= 0)//死亡了
            return;
        if (IsBackBouncing)//正在弹开攻击所致
        {
            bouncingBackMove();
            checkBounds();
            GameManager.Instance.mapManager.checkEatFood(m_td); //检测吃食物
            GameManager.Instance.mapManager.checkTankCrash(m_td);//坦克边线检测
        }
        else if(m_td.controlType == AppConst.CONTROL_BY_PLAYER_INPUT)
            moveByPlayerInput();
        else if (m_td.controlType == AppConst.CONTROL_BY_AI)
            moveByAI();
        else if (m_td.controlType == AppConst.CONTROL_BY_SERVER)
            moveByServerInput();//服务器数据
        //旋转朝向
        if (m_targetFacingAngle != m_facingAngle)
        {
            m_facingAngle = m_targetFacingAngle;
            transform.localEulerAngles = new Vector3(0,0,m_facingAngle);
        }
    }

    public void bounceBack(Vector3 dir)
    {
        IsBackBouncing = true;
        m_bounceDuration = 0.06f;
        m_bounceTime = 0;
        m_bounceFrom = transform.position;
        m_bounceTo = transform.position + dir;
        bouncingBackMove();
    }
    void bouncingBackMove()
    {
        m_bounceTime += Time.deltaTime;
        float percent = m_bounceTime / m_bounceDuration;
        if (percent >= 1)
        {
            IsBackBouncing = false;
            move_decision_cd = 0;
            transform.position = m_bounceTo;
        }
        else
        {
            transform.position = Vector3.Lerp(m_bounceFrom, m_bounceTo, percent);
        }
    }
    /// <summary>
    /// 角色移动
    /// </summary>
    void moveByPlayerInput()
    {
        float h = 0;
        float v = 0;
#if UNITY_EDITOR || UNITY_STANDALONE_WIN
        h = CrossPlatformInputManager.GetAxis("Horizontal");
        v = CrossPlatformInputManager.GetAxis("Vertical");   
#elif UNITY_ANDROID || UNITY_IOS
        h = -Mathf.DeltaAngle(0, Input.gyro.attitude.eulerAngles.z) * 0.025f;//偏左 正  偏右 负
        v = Mathf.DeltaAngle(0, Input.gyro.attitude.eulerAngles.x) * 0.025f;//偏后 正 偏前 负               
#endif
        m_input.x = h;
        m_input.y = v;

        
        m_dir.x = h;
        m_dir.y = v;

        
        if (GameData.playMode == AppConst.MODE_ONLINE)
        {
            lastTime += Time.deltaTime;
            if (lastDir.x != m_dir.x || lastDir.y != m_dir.y || lastTime > 0.3)
            {
                if (lastTime > 0.3)
                {
                    lastTime = 0;
                }                   

                lastDir.x = m_dir.x;
                lastDir.y = m_dir.y;
                FightNetControl.tankMoveing(System.Convert.ToInt32(h * 100), System.Convert.ToInt32(v * 100), System.Convert.ToInt32(m_td.IsSpeedUp), System.Convert.ToInt32(transform.position.x * 100), System.Convert.ToInt32(transform.position.y * 100));
            }

            moveByServerInput();
        }else
            move();
    }
    private float m_facingAngle;//坦克朝向
    private float m_targetFacingAngle; 

    void move()
    {
        if (m_dir.sqrMagnitude > 0.1f)
        {
            m_dir.Normalize();
            float moveSpeed = m_td.MoveSpeed * m_td.SpeedUp;//速度
            if (m_td.SpeedUp >= AppConst.SPEED_UP && moveSpeed < 6)
            {
                moveSpeed = 6;
            }

            if (revisingPos && m_td.id != GameData.TANK_ID_PLAYER)
            {
                moveSpeed = quickenSpeed;
            }

            transform.position += moveSpeed * m_dir * Time.deltaTime;
            //边界约束
            checkBounds();

            //计算朝向
            m_targetFacingAngle = Mathf.Rad2Deg * Mathf.Atan2(m_input.y, m_input.x);

            GameManager.Instance.mapManager.checkEatFood(m_td); //检测吃食物
            GameManager.Instance.mapManager.checkTankCrash(m_td);//坦克边线检测
        }
    }

    void checkBounds()
    {
        Vector3 fromPos = transform.position;
        GameManager.Instance.mapManager.limitInMapRange(ref fromPos, m_td.Radius);
        transform.position = fromPos;
    }


    #region 人工智能-坦克决策
    private float move_decision_cd;
    private float ai_speedUpTime;
    /// <summary>
    /// 坦克加速 冲吃
    /// </summary>
    public bool AI_IsSpeedUp { get; private set; }
    void moveByAI()
    {
        move_decision_cd -= Time.deltaTime;
        if(move_decision_cd <= 0)
        {
            move_decision_cd = m_td.ai.interval;//重置间隔时间
            // 是否能躲开子弹  吃  逃跑  攻击并突袭
            if (!m_decisions[AppConst.DECISION_DODGE_BULLET]() && !m_decisions[AppConst.DECISION_COLLECT_PIECE]() && !m_decisions[AppConst.DECISION_DODGE_TANK]() && !m_decisions[AppConst.DECISION_ATTACK_TANK]())
            {//AI逻辑系数低的 随机方向走动
                randomMove();
            }
        }
        if (ai_speedUpTime > 0)
        {
            ai_speedUpTime -= Time.deltaTime;
            if (ai_speedUpTime <= 0)
            {
                AI_IsSpeedUp = false;//时间到了 加速冲刺结束
            }
        }
        aiCheckMapEdge();
        move();
    }

    Rect getAlertRect()
    {
        return new Rect(transform.position.x - 16 - m_td.Radius, transform.position.y - 10 - m_td.Radius, 32 + m_td.Radius*2, 20 + m_td.Radius*2);
    }
    /// <summary>
    /// 检查并吃碎片
    /// </summary>
    /// <returns></returns>
    bool checkCollectPiece()
    {
        bool bSuccess = false;
        if (Random.Range(0, 1f) < m_td.ai.chanceEat)
        {
            var pieceList = GameManager.Instance.mapManager.getAllPiecesInRange(getAlertRect());//范围内包含的碎片
            if (pieceList.Count > 0)
            {
                moveToFood(pieceList[0].transform.position);
                bSuccess = true;
            }
        }
        return bSuccess;
    }


    
    /// <summary>
    /// 躲炮弹
    /// </summary>
    /// <returns></returns>
    bool checkDodgeBullet()
    {
        var bulletList = GameManager.Instance.mapManager.getAllBullets();
        bool flag = false;
        for (int i = 0; i < bulletList.Count; i++)
        {
            Bullet bullet = bulletList[i];
            if (bullet.ownerID == m_td.id)
                continue;
            float dis = Vector3.Distance(bullet.transform.position, transform.position);//子弹和坦克之间的距离
            if (dis < m_td.Radius + bullet.Radius + m_td.ai.disDodgeBullet)//距离 < 坦克、子弹半径和 + 坦克躲子弹的影响范围
            {
                runaway(bullet.transform.position, bullet.speed);
                flag = true;
                break;
            }
        }
        return flag;
    }


    /// <summary>
    /// 逃跑ai 如果检测到附近有比自己大的坦克，就反方向逃跑，或者攻击它
    /// </summary>
    /// <returns></returns>
    bool checkRunaway()
    {
        var tankList = GameManager.Instance.mapManager.getAllTanksInRange(getAlertRect());//具有威胁性的坦克
        bool flag = false;//在接近地图边缘 且 躲开比自己大的坦克  成功则为true


        if (!flag && !GameManager.Instance.mapManager.IsAtMapEdge(transform.position))
        {
            for (int i = 0; i < tankList.Count; i++)
            {
                if (tankList[i].id == m_td.id)
                    continue;
                if (tankList[i].Weight > m_td.Weight)//比自己的体重大
                {
                    #region 占比

                    //有攻击性 撒腿就跑
                    if (Random.Range(0, 1f) < m_td.ai.runawayChance)
                    {
                        runaway(tankList[i].transform.position, tankList[i].gameObject.GetComponent<TankMove>().MovingDir);//逃跑
                        flag = true;
                        break;
                    }
                    else if (Random.Range(0, 1f) < m_td.ai.attackBiggerChange && !m_td.Invincible)//有攻击性 无敌的也不攻击
                    {
                        attack(tankList[i]);
                        flag = true;
                        break;
                    }

                    #endregion
                }
            }
        }
        return flag;
    }
    /// <summary>
    /// 检测并攻击附近体型的坦克ai
    /// </summary>
    /// <returns></returns>
    bool checkAttack()
    {
        if (m_td.Invincible)
            return false;
        var tankList = GameManager.Instance.mapManager.getAllTanksInRange(getAlertRect());
        bool flag = false;
        for (int i = 0; i < tankList.Count; i++)
        {
            if (tankList[i].id == m_td.id)
                continue;
            if (tankList[i].Weight < m_td.Weight)
            {
                if (Random.Range(0, 1f) > (1 - m_td.ai.attackChance))
                {
                    attack(tankList[i]);//攻击附近体型的坦克
                    flag = true;
                    break;
                }
            }
        }
        return flag;
    }

    
    
    void randomMove()
    {
        if (Random.Range(0, 1f) > 0.6f || m_input.magnitude == 0f)//60%的概率保持原方向前进
        {
            float angle = Random.Range(0f, Mathf.PI * 2);//随机挑一个方向走
            m_input.x = Mathf.Cos(angle);
            m_input.y = Mathf.Sin(angle);
            m_dir.x = m_input.x;
            m_dir.y = m_input.y;
        }
    }
    
    /// <summary>
    /// 攻击
    /// </summary>
    /// <param name="target"></param>
    void attack(TankData target)
    {//如果目标比自己大,那么 远了点   靠近点
        if (target.Weight > m_td.Weight)
        {
            float dis = Vector3.Distance(target.transform.position, transform.position);//计算两坦克的距离
            if (dis < target.Radius + m_td.Radius + 3 * m_td.Radius)
            {//3倍自身半径内 停下射击
                m_tankFire.startAttackAI(m_td.ai.interval);
                m_dir.x = m_dir.y = 0;
                m_input.x = m_input.y = 0;
                var dir2 = target.transform.position - transform.position;
                m_targetFacingAngle = Mathf.Rad2Deg * Mathf.Atan2(dir2.y, dir2.x);
            }else
            {
                m_dir = target.transform.position - transform.position;
                m_dir.Normalize();
                m_input.x = m_dir.x;
                m_input.y = m_dir.y;
                m_tankFire.startAttackAI(m_td.ai.interval);
            }
        }else//目标比自己小
        {
            m_dir = target.transform.position - transform.position;
            m_dir.Normalize();
            m_input.x = m_dir.x;
            m_input.y = m_dir.y;
            m_tankFire.startAttackAI(m_td.ai.interval);
        }
    }

    void runaway(Vector3 awayFromPoint, Vector3 dangerDir)
    {//获取与自己的距离
        var selfDir = transform.position - awayFromPoint;
        //在危险方向的半边选方向走
        if (Vector3.Dot(selfDir, dangerDir) > 0)
        {//叉乘判断 危险方向是在自己的左边 右边
            float angle_selfDir = Mathf.Atan2(selfDir.y, selfDir.x);
            float angle_dangerDir = Mathf.Atan2(dangerDir.y, dangerDir.x);
            float a = Mathf.DeltaAngle(angle_dangerDir * Mathf.Rad2Deg, angle_selfDir * Mathf.Rad2Deg);
            float f;
            if (a > 0)//自己在危险方向的左边，则往左边逃跑
                f = 1;
            else
                f = -1;
            float angle = angle_dangerDir + f * Mathf.PI/2;//在向危险方向进攻的方向下，向它的左或右垂直方向去
            m_input.x = Mathf.Cos(angle);//预测的下一个位置
            m_input.y = Mathf.Sin(angle);
            m_input.Normalize();
            m_dir.x = m_input.x;
            m_dir.y = m_input.y;
            //一定几率会加速（突然走很远）
            if(Random.Range(0,1f)<m_td.ai.chanceSpeedUp)
            {
                float duration = Random.Range(m_td.ai.durationSpeedUpMin, m_td.ai.durationSpeedUpMax);//冲刺时间比例
                AI_IsSpeedUp = true;//进入冲刺模式
                ai_speedUpTime = duration;//冲刺时间比例
            }
        }
    }

    /// <summary>
    /// 迎面吃食物
    /// </summary>
    void moveToFood(Vector3 foodPos)
    {
        m_dir = foodPos - transform.position;
        m_dir.Normalize();
        m_input.x = m_dir.x;
        m_input.y = m_dir.y;
        //一定几率会加速
        if (Random.Range(0, 1f) < m_td.ai.speedUpEatChance)
        {
            float duration = Random.Range(m_td.ai.speedUpEatDurationMin, m_td.ai.speedUpEatDurationMax);//吃食物时的冲刺比例
            AI_IsSpeedUp = true;
            ai_speedUpTime = duration;//吃食物时冲刺一段距离
        }
    }
    /// <summary>
    /// ai检查边界
    /// </summary>
    bool aiCheckMapEdge()
    {
        Rect mapEdge = GameManager.Instance.mapManager.mapEdge;
        bool ret = false;
        if (transform.position.x - m_td.Radius - 1 <= mapEdge.xMin)//接近最左边时
        {
            ret = true;
            float angle = Random.Range(0, Mathf.PI) - Mathf.PI * 0.5f;//+-90度 向右方走      
            m_input.x += Mathf.Cos(angle);
            m_input.y += Mathf.Sin(angle);
            m_dir.x = m_input.x;
            m_dir.y = m_input.y;
        }else if (transform.position.x + m_td.Radius + 1 >= mapEdge.xMax)
        {
            ret = true;
            float angle = Random.Range(Mathf.PI * 0.5f, Mathf.PI * 1.5f);
            m_input.x += Mathf.Cos(angle);
            m_input.y += Mathf.Sin(angle);
            m_dir.x = m_input.x;
            m_dir.y = m_input.y;
        }else if (transform.position.y - m_td.Radius - 1 <= mapEdge.yMin)//接近最下边时
        {
            ret = true;
            float angle = Random.Range(0, Mathf.PI);//向上方走
            m_input.x += Mathf.Cos(angle);
            m_input.y += Mathf.Sin(angle);
            m_dir.x = m_input.x;
            m_dir.y = m_input.y;
        }
        else if (transform.position.y + m_td.Radius + 1 >= mapEdge.yMax)
        {
            ret = true;
            float angle = Random.Range(-Mathf.PI, 0);//向下方走
            m_input.x += Mathf.Cos(angle);
            m_input.y += Mathf.Sin(angle);
            m_dir.x = m_input.x;
            m_dir.y = m_input.y;
        }
        return ret;
    }
    #endregion

    /// <summary>
    /// 在线玩家的移动
    /// </summary>
    void moveByServerInput()
    {
        m_input.x = m_td.dirByServer.x;
        m_input.y = m_td.dirByServer.y;
        m_dir.x = m_td.dirByServer.x;
        m_dir.y = m_td.dirByServer.y;
        if (m_td.id != GameData.TANK_ID_PLAYER)
        {
            if (m_td.dirByServer.x != 0 || m_td.dirByServer.y != 0)
            {
                lastDirByServer = new Vector3(m_td.dirByServer.x, m_td.dirByServer.y);   
            }
                

            if (m_td.posByServer.x != 0 || m_td.posByServer.y != 0)//有服务器校正位置
            {
                Vector3 dir = m_td.posByServer - transform.position;
                if (dir.magnitude > 1 || revisingPos)
                {
                    revisingPos = true;
                    quickenSpeed = m_td.MoveSpeed * m_td.SpeedUp * 1.5f;
                    if (dir.magnitude > quickenSpeed * Time.deltaTime && dir.sqrMagnitude > 0.1f)
                    {
                        m_input.x = dir.x;
                        m_input.y = dir.y;
                        m_dir.x = dir.x;
                        m_dir.y = dir.y;
                    }
                    else
                    {
                        m_targetFacingAngle = Mathf.Rad2Deg * Mathf.Atan2(lastDirByServer.y, lastDirByServer.x);
                        revisingPos = false;
                        m_td.posByServer.x = 0;
                        m_td.posByServer.y = 0;
                    }
                }
                else
                {
                    m_td.posByServer.x = 0;
                    m_td.posByServer.y = 0;
                }
            }
        }
        move();
    }

    private Dictionary<int, Decision> m_decisions = new Dictionary<int, Decision>();
    public delegate bool Decision();

    private Decision m_decision_dodgeBullet;
    private Decision m_decision_attack;
    private Decision m_decision_dodgeTank;
    private Decision m_decision_collectPiece;

    private Vector2 lastDir = new Vector2(0, 0);

    private float lastTime = 0;

    public void beforeReuse()
    {

    }
    public void willEnterPool()
    {
        IsBackBouncing = false;
        move_decision_cd = 0;
        ai_speedUpTime = 0;
        AI_IsSpeedUp = false;
        StopAllCoroutines();
    }
    private bool revisingPos = false;

    private Vector3 lastDirByServer = new Vector3(0, 0, 0);

    private float quickenSpeed = 20;
}
