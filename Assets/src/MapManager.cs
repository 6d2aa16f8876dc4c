/*
 * Runs one arena round of tanks, bullets and food: it sizes the map, spawns and pools tanks, fires
 * bullets, scatters food and tank pieces, and resolves bullet, tank and food overlaps by comparing
 * centre distance with summed radii. restart drives a round in a fixed order: Init, resetMap,
 * drop-rate rolls and clearing, then enemies, player and food. The public check methods take one
 * bullet or tank per call, and the hit and crash checks stop at the first overlap. Food is held in
 * buckets keyed by 12-unit grid cells, so checkEatFood scans only the nine cells around a tank,
 * while per-type counters drive refilling up to FOOD_COUNT. In GameData.playMode_Two many outcomes
 * are sent through FightNetControl instead of being applied locally. Weight-change events keep
 * m_rank sorted by score, and the time-up event pauses play, shows the results and sends them.
 */
using com.belrario.tank.protobuf;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every spawned tank, bullet, food and effect is parented under this object's transform, which
/// Init caches in m_trans.
/// </summary>
public class MapManager : MonoBehaviour
{
    /// <summary>
    /// 碰撞优化策略宽，即食物少的区域，就检测少
    /// </summary>
    public const float OPTIMIZE_GRID_WIDTH = 12;

    /// <summary>
    /// 坐标除以这个，可以得到 大于12，是12，小于12
    /// </summary>
    public const float DEVIDE = 1 / 12f;

    /// <summary>
    /// 空坦克预制体
    /// </summary>
    public GameObject prefab_tank;

    /// <summary>
    /// 空子弹预制体
    /// </summary>
    public GameObject prefab_bullet;

    /// <summary>
    /// prefab_bg is instantiated once by resetMap and stretched to the map size; prefab_foods
    /// supplies a random look for every food or piece that the Food pool cannot supply.
    /// </summary>
    public GameObject prefab_bg;
    public GameObject[] prefab_foods;

    /// <summary>
    /// 间接 槽型 环带  技能特效
    /// </summary>
    public GameObject[] prefab_bullet1_effect;

    /// <summary>
    /// inited lets Init run its body only once. m_trans stays null until then, and restart calls
    /// Init before resetMap parents the background to it.
    /// </summary>
    private bool inited = false;
    private Transform m_trans;

    /// <summary>
    /// 子弹皮肤 对应 的时间特效们
    /// </summary>
    private Dictionary<int, GameObject[]> m_dicBulletEffects = new Dictionary<int, GameObject[]>();

    /// <summary>
    /// mapEdge is centred on the origin and set by resetMap. For a 150 map it spans -75 to 75 on
    /// both axes, and food spawning, clamping and out-of-range tests all read it.
    /// </summary>
    public Rect mapEdge;

    /// <summary>
    /// 场上的食物们
    /// </summary>
    private Dictionary<int, List<Food>> m_foodAreas = new Dictionary<int, List<Food>>();

    /// <summary>
    /// key是食物类型，int是数目
    /// </summary>
    private Dictionary<int, int> m_foodCountByType = new Dictionary<int, int>();

    /// <summary>
    /// 保存场上的坦克数据，key是ID，Value是坦克数据
    /// </summary>
    private Dictionary<int, TankData> m_tanks = new Dictionary<int, TankData>();

    /// <summary>
    /// 坦克回收池
    /// </summary>
    private List<TankReuse> m_tankReusePool = new List<TankReuse>();

    /// <summary>
    /// 用于排行榜的列表
    /// </summary>
    public List<RankData> m_rank = new List<RankData>(AppConst.TANK_COUNT);

    //玩家的击杀数量
    private int kill = 0;

    /// <summary>
    /// One-based position of the player in m_rank, found by a linear scan; a player with no entry
    /// counts as last, TANK_COUNT.
    /// </summary>
    public int PlayerRank
    {
        get
        {
            int r = AppConst.TANK_COUNT;
            for (int i = 0; i < m_rank.Count; i++)
            {
                if (m_rank[i].id == GameData.TANK_ID_PLAYER)
                {
                    // i is zero-based, so the top entry gives rank 1.
                    r = i + 1;
                    break;
                }
            }
            return r;
        }
    }

    /// <summary>
    /// 子弹放在列表中
    /// </summary>
    private Dictionary<int, List<Bullet>> m_bullets = new Dictionary<int, List<Bullet>>();

    /// <summary>
    /// 场上所有子弹
    /// </summary>
    private List<Bullet> m_allBullets = new List<Bullet>();

    //为了收集对局报表
    private double fightStartTime;
    /// <summary>
    /// fightStartTime is stamped in restart and fightEndTime in saveDatas; their difference in
    /// seconds goes into the fight result.
    /// </summary>
    private double fightEndTime;

    #region 生命周期相关

    private void Awake()
    {
        // Only the Regime skin has effect prefabs registered; looking up fire or explode prefabs
        // for any other skin id throws KeyNotFoundException.
        m_dicBulletEffects.Add((int)BulletSkinID.Regime, prefab_bullet1_effect);

        // These seed the per-type food counters. createFoods reads the normal count and
        // createFoodAt increments by type, so every type used there must already be a key here or
        // the indexer throws.
        m_foodCountByType.Add((int)FoodType.WeightAdd, 0);
        m_foodCountByType.Add((int)FoodType.SpeedUp, 0);
        m_foodCountByType.Add((int)FoodType.VolumeReduce, 0);

        // The leaderboard starts with one entry per tank id from 1 to TANK_COUNT, in id order,
        // until the first weight change reorders it.
        for (int i = 0; i < AppConst.TANK_COUNT; i++)
        {
            RankData d = new RankData();
            d.id = i + 1;
            m_rank.Add(d);
        }

        // Weight changes re-sort the leaderboard and the time-up event ends the round; both arrive
        // through the global dispatcher with the sender as a UnityEngine.Object.
        GlobalEventDispatcher.addEventListener(EventNames.TANK_WEIGHT_CHANGE, new UnityEngine.Events.UnityAction<UnityEngine.Object>(OnTankWeightChange));
        GlobalEventDispatcher.addEventListener(EventNames.TIME_IS_UP, new UnityEngine.Events.UnityAction<UnityEngine.Object>(OnTimeUp));
    }

    #endregion 生命周期相关

    /// <summary>
    /// 初始化方法
    /// </summary>
    private void Init()
    {
        if (inited)
        {
            return;
        }
        // The flag is set before caching, so repeated restarts skip this block.
        inited = true;
        m_trans = transform;
    }

    private void resetMap()
    {
        // The map size is chosen from the play mode and written to the shared AppConst fields that
        // getFoodArea, IsAtMapEdge and setPlayerBornPosition also read; any other mode keeps the
        // previous size.
        if (GameData.playMode == AppConst.MODE_SOLO)
        {
            AppConst.MAP_WIDTH = 150;
            AppConst.MAP_HEIGHT = 150;
        }
        else if (GameData.playMode == AppConst.MODE_ONLINE)
        {
            AppConst.MAP_WIDTH = 90;
            AppConst.MAP_HEIGHT = 90;
        }
        // The food target is 5% of the squared height: 150 gives 1125 normal foods and 90 gives
        // 405.
        AppConst.FOOD_COUNT = (int)(AppConst.MAP_HEIGHT * AppConst.MAP_HEIGHT * 0.05f);

        int tmpMapWidth = AppConst.MAP_WIDTH;
        int tmpMapHeight = AppConst.MAP_HEIGHT;
        // The Rect starts at the lower-left corner, which centres the map on the origin.
        mapEdge = new Rect(-0.5f * tmpMapWidth, -0.5f * tmpMapHeight, tmpMapWidth, tmpMapHeight);
        // The background is created only once and is rescaled on later restarts.
        if (mapBG == null)
        {
            mapBG = Instantiate(prefab_bg);
            mapBG.transform.SetParent(m_trans, true);
        }
        mapBG.transform.localScale = new Vector3(tmpMapWidth, tmpMapHeight, 1);
        Renderer r = mapBG.GetComponent<Renderer>();
        // Texture tiling equals the map size, so the texture repeats once per world unit.
        r.material.mainTextureScale = new Vector2(tmpMapWidth, tmpMapHeight);
        // The camera is told last, after mapEdge and the background are updated.
        CameraFollow.instance.resetMap();
    }

    /// <summary>
    /// 创建一颗子弹，并生成开火特效（TankMove的fire会调用本函数）
    /// </summary>
    /// <returns>The bullet.</returns>
    /// <param name="tank">Tank.</param>
    /// <param name="p">P.</param>
    /// <param name="r">Rotation.</param>
    public GameObject createBullet(TankData tank, Vector3 p, Quaternion r)
    {
        // The bullet is parented with its world position kept, so p and r stay as given.
        GameObject bulletGo = Instantiate(prefab_bullet, p, r) as GameObject;
        bulletGo.transform.SetParent(m_trans, true);
        Bullet bullet = bulletGo.GetComponent<Bullet>();

        bullet.ownerID = tank.id;
        // The travel direction comes from the rotation's z angle, so the bullet moves in the XY
        // plane the tank faces.
        float angle = r.eulerAngles.z * Mathf.Deg2Rad;
        Vector3 dir = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0);
        // Bullets move at 1.5 times the tank's speed but never below 6: a tank at speed 3 fires at
        // 6, and one at speed 6 fires at 9.
        float speed = tank.MoveSpeed * 1.5f;
        if (speed < 6) speed = 6;
        bullet.speed = speed * dir;

        // Range falls off with size and is floored at 30. A Size 10 tank gets 50 × 0.94^10.64 ≈
        // 25.9, which is raised to 30.
        bullet.MaxDis = tank.Size * 5 * Mathf.Pow(0.94f, tank.Size * 1.064f);
        if (bullet.MaxDis < 30)
            bullet.MaxDis = 30;

        BulletSkin bulletSkin = bulletGo.GetComponent<BulletSkin>();
        bulletSkin.SkinID = tank.skinID;

        //设置子弹重量
        bullet.weight = tank.Weight;
        // Bullet scale matches tank size, and its hit radius is 15% of that scale. Size 2 gives
        // radius 0.3, which checkHitTank and checkHitBullet use.
        bullet.transform.localScale = tank.Size * Vector3.one;
        bullet.Radius = bullet.transform.localScale.x * 0.3f * 0.5f;
        //添加到子弹集合
        if (!m_bullets.ContainsKey(bullet.ownerID))
        {
            // Each bullet is tracked twice, in its owner's list in firing order and in
            // m_allBullets; removeBullet takes it out of both.
            m_bullets.Add(bullet.ownerID, new List<Bullet>());
        }
        m_bullets[bullet.ownerID].Add(bullet);
        m_allBullets.Add(bullet);

        //创建静态特效
        createSceneEffect(getBulletFirePrefabBySkinID(tank.skinID), p, r, tank.transform.localScale);
        //最多存在3个子弹，回收本坦克上消逝时间最长的子弹
        if (getBulletCount(bullet.ownerID) > 3)
        {
            // Index 0 is the earliest shot because bullets are appended, so a fourth live shot
            // retires the owner's oldest bullet and at most three remain.
            removeBullet(m_bullets[bullet.ownerID][0]);
        }

        return bulletGo;
    }

    /// <summary>
    /// 创建随机大小<获取用的时候，就会动态添加食物>
    /// </summary>
    public void createFoods()
    {
        // Online mode creates no local food, so the refill at the end of checkEatFood does nothing
        // there.
        if (GameData.playMode == AppConst.MODE_ONLINE)
        {
            return;
        }

        // Loops until the normal-food counter reaches FOOD_COUNT. Each createFoodAt call raises it
        // by one, and positions stay half a unit inside mapEdge.
        while (m_foodCountByType[GameData.FoodType_Normal] < AppConst.FOOD_COUNT)
        {
            createFoodAt(new Vector3(UnityEngine.Random.Range(mapEdge.xMin + 0.5f, mapEdge.xMax - 0.5f), UnityEngine.Random.Range(mapEdge.yMin + 0.5f, mapEdge.yMax - 0.5f), 0), GameData.FoodType_Normal);
        }
    }

    //食物创建方法
    public void createFoodAt(Vector3 positioin, int type, string chipIdByserver = null)
    {
        // Pooled food is reused first; a fresh one is instantiated from a random food prefab only
        // when the pool returns null.
        Food f = Food.getFromPool();
        GameObject cell = null;
        if (f == null)
        {
            cell = Instantiate(prefab_foods[UnityEngine.Random.Range(0, prefab_foods.Length)]);
            f = cell.GetComponent<Food>();
        }
        else
        {
            cell = f.gameObject;
        }

        // Parent, position, type, radius, scale and weight are all set here, so none of these
        // carries over from a pooled food's previous use.
        cell.transform.SetParent(m_trans);
        cell.transform.position = positioin;
        f.foodType = type;
        f.Radius = 0.1f;
        f.transform.localScale = Vector3.one;
        f.Weight = 1;
        // The bucket comes from the final position, so the grid lookup in checkEatFood finds the
        // food there.
        getFoodArea(f.transform.position).Add(f);
        m_foodCountByType[type]++;
        // A server id links the food in Food.serverIdToFood so that later server messages can find
        // it; the indexer assignment replaces any earlier food with the same id.
        if (chipIdByserver != null)
        {
            Food.serverIdToFood[chipIdByserver] = f;
            f.foodIDForServer = chipIdByserver;
        }
    }

    /// <summary>
    /// 创建坦克碎片method by server
    /// 在创建碎片时需要 中道爆炸流程
    /// </summary>
    public void createTankPiecesByServer(ChipDataProto[] chipData, TankData hurter)
    {
        // One piece is made per server chip, and each piece's weight, id and landing point all
        // come from its chip.
        int tankPieceCount = chipData.Length;//碎片数量
        for (int i = 0; i < tankPieceCount; i++)
        {
            Food f = Food.getFromPool();
            GameObject cell = null;
            if (f == null)
            {
                cell = Instantiate(prefab_foods[UnityEngine.Random.Range(0, prefab_foods.Length)]);
                f = cell.GetComponent<Food>();
            }
            else
            {
                cell = f.gameObject;
            }
            cell.transform.SetParent(m_trans);
            f.foodType = GameData.FoodType_TankPiece;
            Food.serverIdToFood[chipData[i].chipId] = f;
            //设置碎片与服务器同步数据
            Debug.Log("添加碎片id" + chipData[i].chipId + "位置x" + chipData[i].x + "位置y" + chipData[i].y);
            f.foodIDForServer = chipData[i].chipId;
            f.Weight = chipData[i].weight;
            // Scale grows with weight times chip count. Weight 16 with 5 chips gives 16 → sqrt 4 →
            // ×4 = 16 → sqrt 4 → /2 = 2 → sqrt 1.414 → ×1.9 ≈ 2.69.
            f.transform.localScale = Mathf.Sqrt((Mathf.Sqrt(Mathf.Sqrt(chipData[i].weight * tankPieceCount / 5f) * 4) / 2)) * Vector3.one * 1.9f;
            // The hit radius is 19% of the scale, about 0.51 for the 2.69 example.
            f.Radius = f.transform.localScale.x * 0.38f * 0.5f;

            //设置碎片落地位置
            Vector3 foodPositionPiont = new Vector3(chipData[i].x / 100f, chipData[i].y / 100f);
            // Server coordinates are in hundredths of a unit; the landing point is then pulled at
            // least 2 units inside the map.
            limitInMapRange(ref foodPositionPiont, 2f);
            // The piece is bucketed by its landing point, not its start, so it is found there once
            // the burst finishes.
            getFoodArea(foodPositionPiont).Add(f);

            //如果用户给的hurter是null
            if (hurter == null)
            {
                // With no hurter, the piece appears at its landing point at once.
                cell.transform.position = foodPositionPiont;
            }
            else
            {
                Vector3 hurterPosition = hurter.transform.position;
                cell.transform.position = hurterPosition;

                // With a hurter, the piece starts on the hurter and burst moves it out to the
                // landing point.
                f.burst(hurterPosition, foodPositionPiont);
            }
        }
        // The piece counter rises by the chip count after the loop, so the TankPiece key must
        // exist in m_foodCountByType.
        m_foodCountByType[GameData.FoodType_TankPiece] += tankPieceCount;
    }

    /// <summary>
    /// 创建坦克碎片，撞到的瞬间
    /// 这里应该控制，食物不能进入碰撞区域，不能和碰撞食物重叠
    /// </summary>
    /// <param name="weight">Weight.</param>
    /// <param name="attackerDir">Attacker dir.</param>
    /// <param name="position">Position.</param>
    public void createTankPieces(float weight, Vector3 attackerDir, float hurterOldRadius, TankData hurter, bool explode)
    {
        // Piece count grows with weight. Random.Range on ints excludes the upper bound, so the
        // tiers give 3–5, 4–6, 5–8 and 6–10 pieces.
        int count = 0;
        if (weight < 100)
        {
            count = UnityEngine.Random.Range(3, 6);
        }
        else if (weight < 500)
        {
            count = UnityEngine.Random.Range(4, 7);
        }
        else if (weight < 1000)
        {
            count = UnityEngine.Random.Range(5, 9);
        }
        else
        {
            count = UnityEngine.Random.Range(6, 11);
        }

        // Weight splits evenly: a weight of 300 in 5 pieces gives 60 each.
        float singleWeight = weight / count;

        for (int i = 0; i < count; i++)
        {
            Food f = Food.getFromPool();
            GameObject cell = null;
            if (f == null)
            {
                cell = Instantiate(prefab_foods[UnityEngine.Random.Range(0, prefab_foods.Length)]);
                f = cell.GetComponent<Food>();
            }
            else
            {
                cell = f.gameObject;
            }
            cell.transform.SetParent(m_trans);
            f.Weight = singleWeight;
            f.foodType = GameData.FoodType_TankPiece;
            // Scale uses the total weight, not each piece's share, so all pieces from one hit
            // match. Weight 80 gives 16 → 4 → 16 → 4 → 2 → 1.414, and ×1.9 ≈ 2.69.
            f.transform.localScale = Mathf.Sqrt((Mathf.Sqrt(Mathf.Sqrt(weight / 5) * 4) / 2)) * Vector3.one * 1.9f;
            f.Radius = f.transform.localScale.x * 0.38f * 0.5f;

            //以受击角色的位置为基础
            Vector3 hurterPosition = hurter.transform.position;

            //碎片的最终落点
            float textAngle = Mathf.Atan2(attackerDir.y, attackerDir.x);
            // The landing angle is the attack direction turned 45° to 135° to one side, chosen by
            // a coin flip, so pieces scatter sideways from the attack line.
            if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
            {
                textAngle += UnityEngine.Random.Range(Mathf.PI * 0.25f, Mathf.PI * 0.75f);
            }
            else
            {
                textAngle -= UnityEngine.Random.Range(Mathf.PI * 0.25f, Mathf.PI * 0.75f);
            }
            // Pieces land 2 to 3 times the hurter's previous radius away; a radius of 1 puts them
            // 2 to 3 units out.
            float distanceFromHurter = hurterOldRadius * UnityEngine.Random.Range(2f, 3f);
            Vector3 foodPosition = new Vector3(hurterPosition.x + Mathf.Cos(textAngle) * distanceFromHurter,
                hurterPosition.y + Mathf.Sin(textAngle) * distanceFromHurter);

            Vector3 position = hurter.transform.position;

            //控制不能出地图
            limitInMapRange(ref foodPosition, 2f);

            // The piece is drawn at the hurter but bucketed at the clamped landing point, and
            // burst carries it there.
            cell.transform.position = position;
            getFoodArea(foodPosition).Add(f);

            f.burst(position, foodPosition);
        }

        m_foodCountByType[GameData.FoodType_TankPiece] += count;
    }

    /// <summary>
    /// 限制在地图范围内
    /// </summary>
    /// <param name="pos">Position.</param>
    /// <param name="halfSize">Half size.</param>
    public void limitInMapRange(ref Vector3 pos, float halfSize)
    {
        float x = pos.x;
        // Each axis is clamped to mapEdge shrunk by halfSize; for a 150 map and halfSize 2 that is
        // -73 to 73. z is left as it is.
        x = Mathf.Clamp(x, mapEdge.xMin + halfSize, mapEdge.xMax - halfSize);
        pos.x = x;
        float y = pos.y;
        y = Mathf.Clamp(y, mapEdge.yMin + halfSize, mapEdge.yMax - halfSize);
        pos.y = y;
    }

    /// <summary>
    /// 是否出界
    /// </summary>
    /// <param name="pos">Position.</param>
    public bool IsOutofMapRange(Vector3 pos)
    {
        // Rect.Contains with a Vector3 reads only x and y, and a point exactly on the max edge
        // counts as outside.
        if (!mapEdge.Contains(pos))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 子弹碰撞坦克
    /// </summary>
    /// <param name="bullet">Bullet.</param>
    public bool checkHitTank(Bullet bullet)
    {
        bool hitted = false;
        // Tanks are tested in dictionary order, and the loop stops at the first overlap, so one
        // bullet affects at most one tank per call.
        foreach (TankData tk in m_tanks.Values)
        {
            //排除碰撞自己,并且保护时间内不能射中，正在被复活的坦克也除外
            if (bullet.ownerID == tk.id || tk.Invincible)
            {
                continue;
            }

            // The hit test compares centre distance with the summed radii.
            float dis = Vector3.Distance(tk.transform.position, bullet.transform.position);
            if (dis <= bullet.Radius + tk.Radius)
            {
                // Damage is 20% of the target's weight plus half the bullet's weight, with at
                // least 5 for the second part. A 100-weight target hit by a 6-weight bullet takes
                // 20 + max(5, 3) = 25.
                int hurt = (int)(tk.Weight * 0.2f) + Mathf.Max(5, (int)(bullet.weight * 0.5f));

                bool hurterIsMyself = tk.id == GameData.TANK_ID_PLAYER;
                bool attackerIsMyself = bullet.ownerID == 1;
                bool killed = false;
                // In GameData.playMode_Normal the hit goes to the target's hit method, whose
                // return value marks a kill.
                if (GameData.playMode == GameData.playMode_Normal)
                {
                    killed = tk.hit(hurt, bullet.ownerID, bullet.speed);
                }
                else if (GameData.playMode == GameData.playMode_Two)
                {
                    // A bullet whose owner has left (dead or removed) still hits, with no one to
                    // report it.
                    TankData attackerTank = GameManager.Instance.mapManager.getTankByID(bullet.ownerID);//攻击者的坦克数据
                    // Only hits from the local player's bullets or from server-controlled AI are
                    // applied and reported here; any other hit in this mode changes no weight.
                    bool attackerIsServerAI = attackerTank != null && attackerTank.isServerAI;//攻击者是否在双人模式中是 服务器控制的AI
                    //射中之后告知服务器，我射中了XX
                    if (attackerTank != null && (attackerIsMyself || attackerIsServerAI))
                    {
                        //如果伤害少于被射中的坦克重量
                        //伤害减少
                        if (hurt < tk.Weight)
                        {
                            // A hit that would not empty the tank is softened by 4, so the 25
                            // example becomes 21.
                            hurt -= 4;
                        }

                        //重量减少，降到0以下则重置为5并判定击杀
                        float originRadius = tk.Radius;
                        float origionWeight = tk.Weight;
                        tk.Weight -= hurt;
                        if (tk.Weight <= 0)
                        {
                            // A tank driven to zero or below is left at weight 5 and marked killed
                            // before the report is sent.
                            tk.Weight = 5;
                            killed = true;
                        }
                        // Positions go to the server in hundredths of a unit, matching the /100
                        // used for chip coordinates.
                        FightNetControl.tankFireHit(GameData.tankIDToSid(bullet.ownerID),
                          GameData.tankIDToSid(tk.id),
                          attackerTank.bulletIDbyServer,
                          (int)(tk.GetComponent<TankMove>().transform.position.x * 100),
                          (int)(tk.GetComponent<TankMove>().transform.position.y * 100),
                          killed ? 1 : 0);
                    }
                }
                // Sounds play only when the local player is the target or the shooter.
                if (killed)
                {
                    if (hurterIsMyself || attackerIsMyself)
                    {
                        AudioManager.instance.playSound("killedHit.mp3", bullet.transform.position);
                    }
                }
                else
                {
                    if (hurterIsMyself || attackerIsMyself)
                    {
                        AudioManager.instance.playSound("hit.mp3", bullet.transform.position);
                    }
                }

                //受击效果
                if (CameraFollow.instance.IsInScreen(tk.transform.position))
                {
                    // The camera shakes only when the hit tank is on screen.
                    CameraShake.instance.addShake(1, 0);
                }


                // The caller learns of a hit through the return value; the bullet itself is not
                // removed here.
                hitted = true;
                break;
            }
        }

        return hitted;
    }

    public bool checkHitBullet(Bullet bullet)
    {
        bool hitted = false;
        // Bullets from the same owner pass through each other; the first foreign bullet within the
        // summed radii gets hitBullet, and the scan stops.
        foreach (Bullet b in m_allBullets)
        {
            if (b.ownerID == bullet.ownerID)
            {
                continue;
            }

            float dis = Vector3.Distance(b.transform.position, bullet.transform.position);
            if (dis <= bullet.Radius + b.Radius)
            {
                hitted = true;
                b.hitBullet();
                break;
            }
        }
        return hitted;
    }

    /// <summary>
    /// 坦克碰撞坦克，并且处理击杀等逻辑
    /// </summary>
    public bool checkTankCrash(TankData _tank)
    {
        // As in checkHitTank, only the first overlapping tank that is not invincible is handled
        // per call.
        bool collised = false;
        foreach (TankData tk in m_tanks.Values)
        {
            if (_tank.id == tk.id || tk.Invincible)
            {
                continue;
            }

            float dis = Vector3.Distance(tk.transform.position, _tank.transform.position);
            if (dis <= _tank.Radius + tk.Radius)
            {
                //大个子
                TankData tankBig;
                //小个子
                TankData tankSmall;

                // The heavier tank counts as big; on equal weight the calling tank is big.
                if (_tank.Weight >= tk.Weight)
                {
                    tankBig = _tank;
                    tankSmall = tk;
                }
                else
                {
                    tankBig = tk;
                    tankSmall = _tank;
                }

                // A crash kills only when the big tank's Size exceeds the small one's by more than
                // 12%. Sizes 2.3 and 2 qualify (2.3 > 2.24), while 2.2 and 2 only bounce.
                if (tankBig.Size > tankSmall.Size * 1.12f)
                {
                    //击杀
                    if (GameData.playMode == GameData.playMode_Two)
                    {
                        // In GameData.playMode_Two only the client whose player is the caller
                        // reports the crash, and nothing is applied to the small tank locally.
                        if (_tank.id == GameData.TANK_ID_PLAYER)
                        {
                            //1彻底移动到触碰的位置上
                            if (tankSmall.id == GameData.TANK_ID_PLAYER)
                            {
                                // When the player is the small tank, its exact position is sent
                                // first, so the collide message follows an up-to-date position.
                                var tankMove = _tank.GetComponent<TankMove>();
                                int posX = Convert.ToInt32(tankMove.transform.position.x * 100);
                                int posY = Convert.ToInt32(tankMove.transform.position.y * 100);
                                FightNetControl.tankMoveing(0, 0, 0, posX, posY);
                            }
                            FightNetControl.tankCollide(GameData.tankIDToSid(tk.id));
                        }
                    }
                    else
                    {
                        // In other modes the big tank's full weight, id and moving direction are
                        // passed to the small tank's hit.
                        tankSmall.hit(tankBig.Weight, tankBig.id, tankBig.GetComponent<TankMove>().MovingDir);
                    }

                    if (tk.id == GameData.TANK_ID_PLAYER || _tank.id == GameData.TANK_ID_PLAYER)
                    {
                        AudioManager.instance.playSound("killedCrash.mp3", tankSmall.transform.position);
                    }
                }
                else
                {
                    //碰撞
                    if (tankSmall.id == GameData.TANK_ID_PLAYER || _tank.id == GameData.TANK_ID_PLAYER)
                    {
                        AudioManager.instance.playSound("crash.mp3", tankSmall.transform.position);
                    }

                    //碰撞反弹
                    Vector3 movingDir = _tank.GetComponent<TankMove>().MovingDir;
                    float impulse = 1;


                    movingDir.Normalize();
                    if (_tank.Size > tk.Size)
                    {
                        // impulse is the relative size gap. Sizes 3 and 2 give 0.5, so the bigger
                        // tank gets -dir × 0 and the smaller gets dir × 6. The smaller tank is
                        // shoved hard while the bigger one barely moves, and gaps above 0.5 turn
                        // the bigger tank's push forward.
                        impulse = (_tank.Size - tk.Size) / tk.Size;
                        _tank.bounceBack(-movingDir * (1 - impulse * 2));
                        tk.bounceBack(movingDir * (1 + impulse * 10));
                    }
                    else
                    {
                        // This is the mirror case, with the calling tank smaller or equal. Equal
                        // sizes give impulse 0 and unit pushes in opposite directions.
                        impulse = (tk.Size - _tank.Size) / _tank.Size;
                        tk.bounceBack(movingDir * (1 - impulse * 2));
                        _tank.bounceBack(-movingDir * (1 + impulse * 10));
                    }
                }

                collised = true;
                break;
            }
        }

        return collised;
    }

    /// <summary>
    /// 坦克吞噬食物
    /// </summary>
    /// <param name="tank">Tank.</param>
    public void checkEatFood(TankData tank)
    {
        // A tank with negative weight eats nothing this call.
        if (tank.Weight < 0) return;

        Vector3 position = tank.transform.position;
        float tankHalfSize = tank.Radius;

        //检查周围九个区域
        Vector3[] leftTopBottom = new Vector3[3];
        // The tank's own cell and its eight neighbours are searched by stepping 12 units each way.
        // This reaches every food within range as long as the tank radius plus the food radius
        // stays within one cell width.
        float[] offset = new float[] { -1, 0, 1 };
        for (int yIndex = 0; yIndex < 3; yIndex++)
        {
            for (int xIndex = 0; xIndex < 3; xIndex++)
            {
                // The yIndex offset moves x and the xIndex offset moves y; together they still
                // cover all nine cells.
                leftTopBottom[xIndex] = position;
                leftTopBottom[xIndex].x += OPTIMIZE_GRID_WIDTH * offset[yIndex];
                leftTopBottom[xIndex].y += OPTIMIZE_GRID_WIDTH * offset[xIndex];
                // getFoodArea creates an empty bucket for any cell it has not seen yet, including
                // cells off the map.
                List<Food> food = getFoodArea(leftTopBottom[xIndex]);
                int count = food.Count;
                //先获取，因为把食物移除后，count就会变化
                for (int i = count - 1; i >= 0; i--)
                {
                    Food f = food[i];
                    // Foods still bursting out of a tank are skipped until they land.
                    if (f.Moving)
                    {
                        continue;
                    }
                    float dis = Vector3.Distance(tank.transform.position, f.transform.position);
                    if (dis <= f.Radius + tankHalfSize)
                    {
                        // In GameData.playMode_Two the player only reports the bite to the server;
                        // nothing is removed or gained here, and AI tanks eat nothing locally.
                        if (GameData.playMode == GameData.playMode_Two)
                        {
                            if (tank.id == GameData.TANK_ID_PLAYER)
                            {
                                if (f.foodType == GameData.FoodType_Normal)
                                {
                                    FightNetControl.eatFood(f.foodIDForServer);
                                }
                                else if (f.foodType == GameData.FoodType_TankPiece)
                                {
                                    FightNetControl.eatEnemy(f.foodIDForServer);
                                }
                            }
                        }
                        else
                        {
                            // Removal by index works because the loop runs backwards, which leaves
                            // indexes below i untouched.
                            removeFood(f, food, i);
                            tank.eat(f);
                        }
                    }
                }
            }
        }

        // Normal food is refilled after every check; this does nothing online and loops only while
        // the normal counter is below FOOD_COUNT.
        createFoods();
    }

    /// <summary>
    /// 移除子弹
    /// </summary>
    /// <param name="bullet">Bullet.</param>
    public void removeBullet(Bullet bullet)
    {
        //粒子另外处理
        m_bullets[bullet.ownerID].Remove(bullet);
        // The owner's list must already exist, which holds for any bullet made by createBullet.
        // Destroy takes effect at the end of the frame, so the object still exists for the rest of
        // this frame.
        m_allBullets.Remove(bullet);
        Destroy(bullet.gameObject);
    }

    /// <summary>
    /// 移除食物,fromIndex是位置
    /// </summary>
    public void removeFood(Food value, List<Food> fromList = null, int fromIndex = -1)
    {
        // The counter for the food's type drops first. Given a list and index, the caller's bucket
        // is trimmed directly; otherwise the buckets are scanned and the first one holding the
        // food loses it.
        m_foodCountByType[value.foodType]--;
        if (fromList != null)
        {
            fromList.RemoveAt(fromIndex);
        }
        else
        {
            foreach (List<Food> food in m_foodAreas.Values)
            {
                if (food.Contains(value))
                {
                    food.Remove(value);
                    break;
                }
            }
        }
    }

    #region 坦克相关

    /// <summary>
    /// 创建玩家，已经创建了就不会重复创建
    /// </summary>
    private void createPlayer()
    {
        // This guard means a second call while the player tank exists does nothing.
        if (m_tanks.ContainsKey(GameData.TANK_ID_PLAYER))
        {
            return;
        }

        int id = GameData.TANK_ID_PLAYER;
        GameObject tankGo = createTank(id);
        TankData tank = tankGo.GetComponent<TankData>();
        // The player tank takes input control, the player's name and the chosen skin; the
        // PLAYER_BORN event then carries its transform to listeners.
        tank.controlType = AppConst.CONTROL_BY_PLAYER_INPUT;
        tank.name = GameData.PLAYER_NAME;
        tankGo.GetComponent<TankSkin>().setSkin(GameData.playerSkinId);
        //为免耦合，在创建时通知相机设置相关参数
        GlobalEventDispatcher.dispatchEvent(
            EventNames.PLAYER_BORN,
            EventPlayerBorn.create(tankGo.transform)
            );
    }

    /// <summary>
    /// 创建25个坦克（多了就不会创建，会加上保护时间）
    /// </summary>
    private void createEnemy()
    {
        // Ids run from 2 to TANK_COUNT, and only ids with no tank get one, so this fills gaps.
        for (int i = 2; i <= AppConst.TANK_COUNT; i++)
        {
            int id = i;
            TankData t = getTankByID(id);
            if (t == null)
            {
                createEnemy(id);
            }
        }
    }

    /// <summary>
    /// 创建单个敌人
    /// </summary>
    /// <param name="_id">A identifier.</param>
    private void createEnemy(int _id)
    {
        GameObject tank = createTank(_id);
        // Enemies spawn uniformly at least 1 unit inside mapEdge.
        tank.transform.position = new Vector3(UnityEngine.Random.Range(mapEdge.xMin + 1, mapEdge.xMax - 1), UnityEngine.Random.Range(mapEdge.yMin + 1, mapEdge.yMax - 1), 0);
        TankData tankData = tank.GetComponent<TankData>();
        // The name index is id − 1 into the 25 names from setRandomName, so ids must lie between 1
        // and 25 and setRandomName must have run.
        tankData.name = m_randomNames[_id - 1];

        tankData.controlType = AppConst.CONTROL_BY_AI;
        // The AI profile is picked first because the skin is drawn from its skins array.
        tankData.ai = AIData.getRandomAI();

        tank.GetComponent<TankSkin>().setSkin(tankData.ai.skins[UnityEngine.Random.Range(0, tankData.ai.skins.Length)]);
    }

    /// <summary>
    /// 通过ID拿到坦克数据
    /// </summary>
    /// <returns>The tank by I.</returns>
    /// <param name="id">Identifier.</param>
    public TankData getTankByID(int id)
    {
        TankData d;
        // Returns null for an unknown id; removeTank relies on this when killByWho is 0 or names
        // no current tank.
        if (m_tanks.TryGetValue(id, out d))
        {
            return d;
        }
        return null;
    }

    /// <summary>
    /// 移除坦克
    /// </summary>
    /// <param name="tank">Tank.</param>
    /// <param name="killByWho">Kill by who.</param>
    public void removeTank(TankData tank, int killByWho = 0)
    {
        if (tank == null)
        {
            return;
        }
        //移除关系
        foreach (var item in m_tanks)
        {
            // The entry is found by reference rather than by tank.id, and the loop breaks right
            // after Remove, so the dictionary is not enumerated after it changes.
            if (item.Value == tank)
            {
                m_tanks.Remove(item.Key);
                break;
            }
        }

        //回收
        int ownerID = tank.id;
        // The tank goes through willEnterPool and is kept in the pool rather than destroyed;
        // createTank takes it back later.
        TankReuse reuse = tank.GetComponent<TankReuse>();
        reuse.willEnterPool();
        m_tankReusePool.Add(reuse);

        //检测谁击杀
        TankData killer = getTankByID(killByWho);
        if (killer != null)
        {
            // The killer's own count always rises; the round's kill total and the kill UI change
            // only when the killer is the player.
            killer.kill++;
            if (killByWho == GameData.TANK_ID_PLAYER)
            {
                kill++;
                GameManager.Instance.uiManager.getPanel<PanelFace>(GameManager.Instance.uiManager.PanelFace).showKill(kill);
                GameManager.Instance.uiManager.getPanel<PanelFace>(GameManager.Instance.uiManager.PanelFace).ShowTextKillEffect();
            }
        }

        // Losing the player opens the revive panel, with the killer's name when known;
        // playerRevive later recreates the tank.
        if (ownerID == GameData.TANK_ID_PLAYER)
        {
            AudioManager.instance.playSound("lose.mp3");
            GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelRevive, 1);
            if (killer != null)
            {
                GameManager.Instance.uiManager.getPanel<PanelRevive>(GameManager.Instance.uiManager.PanelRevive).setKiller(killer.name);
            }
        }
        else
        {
            //单人模式添加1个敌人
            if (GameData.playMode == GameData.playMode_Normal)
            {
                // In GameData.playMode_Normal a dead enemy is replaced at once under the same id,
                // so the replacement keeps the same name.
                createEnemy(ownerID);
            }
        }
    }
    #endregion 坦克相关

    #region 场景特效相关

    /// <summary>
    /// 创建场景特效
    /// </summary>
    /// <param name="prefab">Prefab.</param>
    /// <param name="pos">Position.</param>
    /// <param name="r">Rotation.</param>
    /// <param name="scale">Scale.</param>
    public void createSceneEffect(GameObject prefab, Vector3 pos, Quaternion r, Vector3 scale)
    {
        // The effect is placed at pos and r, scaled, and parented with its world position kept;
        // nothing here destroys it.
        GameObject go = Instantiate(prefab, pos, r) as GameObject;
        go.transform.localScale = scale;
        go.transform.SetParent(m_trans, true);
    }

    #endregion 场景特效相关

    #region 查询相关

    /// <summary>
    /// 上层调用创建坦克，优先走回收池
    /// </summary>
    /// <returns>The tank.</returns>
    public GameObject createTank(int id)
    {
        GameObject tank = null;
        TankReuse tankReuse = null;
        // The pool is used last in, first out, and beforeReuse runs before the object is handed
        // back.
        if (m_tankReusePool.Count > 0)
        {
            int count = m_tankReusePool.Count;
            tankReuse = m_tankReusePool[count - 1];
            tankReuse.beforeReuse();
            tank = tankReuse.gameObject;
            m_tankReusePool.RemoveAt(count - 1);
        }
        else
        {
            tank = UnityEngine.Object.Instantiate(prefab_tank);
        }
        Transform trans = tank.GetComponent<Transform>();
        trans.SetParent(m_trans, true);
        TankData t = tank.GetComponent<TankData>();
        t.id = id;
        // Dictionary.Add throws on a duplicate id, so the id must be free; createPlayer and
        // createEnemy check for this first, and removeTank frees the id before respawning it.
        m_tanks.Add(id, t);
        // Every new or reused tank starts invincible, and the hit and crash checks skip invincible
        // tanks.
        t.Invincible = true;

        return tank;
    }

    /// <summary>
    /// 获取我所在的食物区域，动态创建食物
    /// </summary>
    private List<Food> getFoodArea(Vector3 position)
    {
        List<Food> foodArea;
        // The cell key is column × 10000 + row, counted in 12-unit cells from the map's lower-left
        // corner. On a 150 map the origin gives 6 × 10000 + 6 = 60006, and (-75, -75) gives 0. The
        // cast truncates toward zero, so a point up to 12 units beyond the left or bottom edge
        // still lands in column or row 0.
        int key = (int)((position.x + AppConst.MAP_WIDTH * 0.5f) * DEVIDE) * 10000
            + (int)((position.y + AppConst.MAP_HEIGHT * 0.5f) * DEVIDE);
        if (m_foodAreas.TryGetValue(key, out foodArea))
        {
            return foodArea;
        }
        // Buckets are created on first lookup and never removed, so the result is never null.
        foodArea = new List<Food>();
        m_foodAreas.Add(key, foodArea);

        return foodArea;
    }

    /// <summary>
    /// 获取范围内的所有坦克
    /// </summary>
    /// <returns>The all tanks in range.</returns>
    /// <param name="rect">Rect.</param>
    public List<TankData> getAllTanksInRange(Rect rect)
    {
        // A new list is built on each call from the tanks whose x and y lie inside rect.
        List<TankData> list = new List<TankData>();
        foreach (TankData t in m_tanks.Values)
        {
            if (rect.Contains(t.transform.position))
            {
                list.Add(t);
            }
        }
        return list;
    }

    /// <summary>
    /// 获取场上所有子弹
    /// </summary>
    /// <returns>The all bullets.</returns>
    public List<Bullet> getAllBullets()
    {
        // Returns the manager's own list rather than a copy, so callers that change it change the
        // tracked bullets.
        return m_allBullets;
    }

    /// <summary>
    /// 获取所有者子弹的数量
    /// </summary>
    /// <returns>The bullet count.</returns>
    /// <param name="ownerID">Owner I.</param>
    public int getBulletCount(int ownerID)
    {
        // An owner that has never fired counts as 0.
        if (m_bullets.ContainsKey(ownerID))
        {
            return m_bullets[ownerID].Count;
        }
        return 0;
    }

    /// <summary>
    /// 获取所有坦克
    /// </summary>
    /// <returns>The all tanks.</returns>
    public Dictionary<int, TankData> getAllTanks()
    {
        // Returns the manager's own dictionary rather than a copy.
        return m_tanks;
    }

    /// <summary>
    /// 获取所有食物的碎片，为簇射准备
    /// </summary>
    /// <returns>The all pieces in range.</returns>
    /// <param name="rect">Rect.</param>
    public List<Food> getAllPiecesInRange(Rect rect)
    {
        List<Food> fs = new List<Food>();
        //从半个网格宽度处开始按网格取样
        float halfGridWidth = 6;
        // One point is sampled per 12-unit step across rect, starting 6 units in, and tank pieces
        // are collected from the bucket under each point.
        for (float x = rect.xMin + halfGridWidth; x < rect.xMax; x += OPTIMIZE_GRID_WIDTH)
        {
            for (float y = rect.yMin + halfGridWidth; y < rect.yMax; y += OPTIMIZE_GRID_WIDTH)
            {
                Vector3 center = new Vector3(x, y, 0);
                List<Food> fa = getFoodArea(center);
                if (fa != null)
                {
                    foreach (Food f in fa)
                    {
                        if (f.foodType == GameData.FoodType_TankPiece)
                        {
                            fs.Add(f);
                        }
                    }
                }
            }
        }

        return fs;
    }

    /// <summary>
    /// 根据子弹皮肤序号，返回第一个特效，通常是开火特效
    /// </summary>
    /// <returns>The bullet fire prefab by skin I.</returns>
    /// <param name="id">Identifier.</param>
    public GameObject getBulletFirePrefabBySkinID(int id)
    {
        // Picks the prefab at index GameData.TypeEffect_Fire from the skin's effect array; only
        // skins registered in Awake resolve.
        return m_dicBulletEffects[id][GameData.TypeEffect_Fire];
    }

    /// <summary> 爆炸类型
    /// 根据子弹皮肤序号，返回第二个特效，通常是爆炸特效
    /// </summary>
    /// <returns>The bullet fire prefab by skin I.</returns>
    /// <param name="id">Identifier.</param>
    public GameObject getBulletExplodePrefabBySkinID(int id)
    {
        // Picks the prefab at index GameData.TypeEffect_Explode from the same array.
        return m_dicBulletEffects[id][GameData.TypeEffect_Explode];
    }

    #endregion 查询相关

    #region 游戏状态相关
    /// <summary>
    /// 玩家复活
    /// </summary>
    public void playerRevive()
    {
        // createPlayer does nothing if the player still exists, but the position is reset to the
        // least crowded cell either way.
        createPlayer();
        setPlayerBornPosition();
    }
    #endregion
    /// <summary>
    /// 重新开始游戏
    /// </summary>
    public void restart()
    {
        //1！隐藏飘窗
        ExternalInterface.TGHideFolatcent();

        //3！上传进入对局,
        TGAnalyze.sendAnalyze(ExternalInterface.TG_ANALYZE_LOGIN_SERVER_BEFORE);
        TGAnalyze.sendAnalyze(ExternalInterface.TG_ANALYZE_LOGIN_SERVER);
        TGAnalyze.sendAnalyze(ExternalInterface.TG_ANALYZE_ENTER_GAME_VIEW);

        // The round clock read by saveDatas starts here.
        fightStartTime = TimeUtil.nowTimeFrom1970InSeconds();
        // Pause, input flags and the fire cooldown are reset so that none of them carries over
        // from the last round.
        GameData.paused = false;
        SpeedUpButton.pressed = false;
        FireButton.pressed = false;
        FireButton.Instance.updateCD(1f);
        kill = 0;

        AudioManager.instance.playBackgroundMusic(AppConst.gameMusicNames[UnityEngine.Random.Range(0, AppConst.gameMusicNames.Length)]);
        // Order matters: Init caches the transform the background is parented to, resetMap sets
        // the mapEdge and FOOD_COUNT used by spawning, and the clears pool the tanks and empty the
        // food and bullet buckets before anything new is created.
        Init();
        resetMap();
        calculatePieceDropRate();
        clearTanks();
        clearFoods();
        clearBullets();

        //单排模式和双排模式
        if (GameData.playMode == GameData.playMode_Normal)
        {
            //刷新AI和名字
            AIData.RandomGroup();
            // Names are drawn before createEnemy, which reads m_randomNames by id.
            setRandomName();

            createEnemy();
            // Enemies are placed before the player so that setPlayerBornPosition can count them.
            createPlayer();
            setPlayerBornPosition();

            //变为5分钟
            AppConst.ROUND_TIME = 300;
            // ROUND_TIME is set to 300 seconds just before ROUND_START is dispatched; other modes
            // start no round here.
            GlobalEventDispatcher.dispatchEvent(EventNames.ROUND_START);
        }


        // Food is filled in every mode, which does nothing online; the server is then told that
        // the fight started.
        createFoods();
        FightNetControl.fightStart(GameData.playMode);
        GameManager.Instance.uiManager.setMobileInputVisible(true);

        GameManager.Instance.uiManager.getPanel<PanelFace>(GameManager.Instance.uiManager.PanelFace).showKill(kill);
    }

    /// <summary>
    /// 每次开始的时候重新随机掉落碎片的概率
    /// </summary>
    private void calculatePieceDropRate()
    {
        // Each roll picks one of seven tiers with chances of 5%, 10%, 20%, 30%, 20%, 10% and 5%,
        // so 0.50 is the most likely value; a roll of 0.4 gives 0.50.
        float rate = UnityEngine.Random.Range(0f, 1f);
        if (rate < 0.05f)
        {
            GameData.DIE_PIECE_DROP = 0.55f;
        }
        else if (rate < 0.15f)
        {
            GameData.DIE_PIECE_DROP = 0.53999996f;
        }
        else if (rate < 0.35f)
        {
            GameData.DIE_PIECE_DROP = 0.52f;
        }
        else if (rate < 0.65f)
        {
            GameData.DIE_PIECE_DROP = 0.50f;
        }
        else if (rate < 0.85f)
        {
            GameData.DIE_PIECE_DROP = 0.45f;
        }
        else if (rate < 0.95f)
        {
            GameData.DIE_PIECE_DROP = 0.42000002f;
        }
        else
        {
            GameData.DIE_PIECE_DROP = 0.39999998f;
        }

        // A second, independent roll picks HURT_PIECE_DROP with the same tier chances, centred on
        // 0.70.
        rate = UnityEngine.Random.Range(0f, 1f);
        if (rate < 0.05f)
        {
            GameData.HURT_PIECE_DROP = 0.75f;
        }
        else if (rate < 0.15f)
        {
            GameData.HURT_PIECE_DROP = 0.74f;
        }
        else if (rate < 0.35f)
        {
            GameData.HURT_PIECE_DROP = 0.72f;
        }
        else if (rate < 0.65f)
        {
            GameData.HURT_PIECE_DROP = 0.70f;
        }
        else if (rate < 0.85f)
        {
            GameData.HURT_PIECE_DROP = 0.65f;
        }
        else if (rate < 0.95f)
        {
            GameData.HURT_PIECE_DROP = 0.62f;
        }
        else
        {
            GameData.HURT_PIECE_DROP = 0.60f;
        }
    }
    /// <summary>
    /// 判断是否在在靠近边界附近，是的话，下次碰到边界就直接反弹
    /// </summary>
    /// <returns><c>true</c>, if at map edge was ised, <c>false</c> otherwise.</returns>
    /// <param name="position">Position.</param>
    public bool IsAtMapEdge(Vector3 position)
    {
        bool atMapEdge = false;
        // The test uses the map shrunk by 10 units on every side. On a 150 map, any point with x
        // or y below -65 or at least 65 counts as at the edge.
        if (!new Rect(-AppConst.MAP_WIDTH * 0.5f + 10, -AppConst.MAP_HEIGHT * 0.5f + 10, AppConst.MAP_WIDTH - 20, AppConst.MAP_HEIGHT - 20).Contains(position))
        {
            atMapEdge = true;
        }

        return atMapEdge;
    }

    /// <summary>
    ///清理对战场景的坦克
    /// </summary>
    private void clearTanks()
    {
        // Every tank goes to the pool before the dictionary is cleared, so the loop never changes
        // what it enumerates.
        foreach (var item in m_tanks.Values)
        {

            TankReuse reuse = item.GetComponent<TankReuse>();
            reuse.willEnterPool();
            m_tankReusePool.Add(reuse);
        }
        m_tanks.Clear();
    }

    public void clearTankByID(int id)
    {
        // Unlike removeTank, this takes no killer and triggers no UI or respawn; the id must be
        // present or the indexer throws.
        TankData td = m_tanks[id];
        TankReuse reuse = td.GetComponent<TankReuse>();
        reuse.willEnterPool();
        m_tankReusePool.Add(reuse);
        m_tanks.Remove(id);
    }
    /// <summary>
    /// 清理掉场上的食物
    /// </summary>
    private void clearFoods()
    {
        //因为还得考虑显示层的删除，不能直接清空，所以分开调用
        m_foodCountByType[GameData.FoodType_Normal] = 0;
        // The other two types are reset with it, matching the three added in Awake.
        m_foodCountByType[(int)FoodType.SpeedUp] = 0;
        m_foodCountByType[(int)FoodType.VolumeReduce] = 0;

        // Each food's destroy is called before its bucket is emptied, and the buckets themselves
        // stay in m_foodAreas for reuse.
        foreach (List<Food> food in m_foodAreas.Values)
        {
            foreach (Food f in food)
            {
                f.destroy();
            }
            food.Clear();
        }
    }
    /// <summary>
    /// 清理掉场上的子弹
    /// </summary>
    private void clearBullets()
    {
        //因为还得考虑显示层的删除，不能直接清空，所以分开调用
        foreach (List<Bullet> bullet in m_bullets.Values)
        {
            // Bullets are destroyed owner by owner, and then the flat list is emptied so that both
            // collections stay in step.
            foreach (Bullet b in bullet)
            {
                Destroy(b.gameObject);
            }
            bullet.Clear();
        }
        m_allBullets.Clear();
    }

    /// <summary>
    /// 获取该玩家的排名
    /// </summary>
    /// <returns>The rank by I.</returns>
    /// <param name="tankID">Tank I.</param>
    public int getRankByID(int tankID)
    {
        // The same one-based scan as PlayerRank, but an id that is not found returns 20 rather
        // than TANK_COUNT.
        for (int i = 0; i < GameManager.Instance.mapManager.m_rank.Count; i++)
        {
            if (GameManager.Instance.mapManager.m_rank[i].id == tankID)
            {
                return i + 1;
            }
        }
        return 20;
    }

    /// <summary>
    /// 重量变化通知排行榜更新
    /// </summary>
    /// <param name="arg0">坦克数据</param>
    private void OnTankWeightChange(UnityEngine.Object arg0)
    {
        // m_rank is kept in descending score order; one pass updates the changed entry and finds
        // where it now belongs.
        TankData data = arg0 as TankData;
        int originIdx = 0;
        int needUpgradeIdx = 0;
        for (int i = 0; i < m_rank.Count; i++)
        {
            RankData d = m_rank[i];
            if (d.id == data.id)
            {
                originIdx = i;
                d.name = data.name;
                d.score = (int)data.Weight;
            }
            else if (d.score > (int)data.Weight)
            {
                // needUpgradeIdx ends one past the last other entry that scores more than the new
                // weight, which is the target slot in the list as it stands.
                needUpgradeIdx = i + 1;
            }
        }

        // Moving up: with scores 50, 40, 30 and the third now 45, the target is 1 and the origin
        // is 2, so the entry is removed and inserted at 1, giving 50, 45, 40.
        if (needUpgradeIdx != originIdx)
        {
            RankData r = m_rank[originIdx];
            m_rank.RemoveAt(originIdx);
            if (needUpgradeIdx < originIdx)
            {
                m_rank.Insert(needUpgradeIdx, r);
            }
            else
            {
                // Moving down, the removal shifts later entries left by one, hence the −1. With
                // scores 50, 40, 30, 20 and the second now 10, the target is 4, and after removal
                // the entry is inserted at 3, giving 50, 30, 20, 10.
                m_rank.Insert(needUpgradeIdx - 1, r);
            }
        }
    }

    /// <summary>
    /// 时间到事件回调
    /// </summary>
    /// <param name="arg0">Object.</param>
    private void OnTimeUp(UnityEngine.Object arg0)
    {
        //1！显示飘窗
        ExternalInterface.TGShowFolatcent();
        // The paused flag is set before any result UI opens.
        pauseGame();

        // The top three ranks get one sound and every other rank gets the other.
        if (PlayerRank <= 3)
        {
            AudioManager.instance.playSound("win1.mp3");
        }
        else
        {
            AudioManager.instance.playSound("win2.mp3");
        }

        GameManager.Instance.uiManager.closePanel(GameManager.Instance.uiManager.PanelRevive);
        GameManager.Instance.uiManager.openPanel(GameManager.Instance.uiManager.PanelGameOver, 1);
        GameManager.Instance.uiManager.setMobileInputVisible(false);
        TankData data = getTankByID(GameData.TANK_ID_PLAYER);
        // A player with no tank at the end is shown with weight 5, the same value that saveDatas
        // sends.
        if (data == null)
        {
            GameManager.Instance.uiManager.getPanel<PanelGameOver>(GameManager.Instance.uiManager.PanelGameOver).updatePanelInfo(5, GameData.myBestWeight, kill);
        }
        else
        {
            GameManager.Instance.uiManager.getPanel<PanelGameOver>(GameManager.Instance.uiManager.PanelGameOver).updatePanelInfo((int)data.Weight, GameData.myBestWeight, kill);
        }
        // Results are saved first, and then unused assets and memory are collected one second
        // later.
        saveDatas();
        StartCoroutine(delayGC());
    }

    /// <summary>
    /// 保存数据到服务器
    /// </summary>
    private void saveDatas()
    {
        //更新战斗对局结束的时间
        fightEndTime = TimeUtil.nowTimeFrom1970InSeconds();
        // The round length in seconds since restart.
        double totalFightTime = fightEndTime - fightStartTime;

        TankData data = getTankByID(GameData.TANK_ID_PLAYER);
        //角色获胜时

        if (data != null)
        {
            int weight = (int)data.Weight;
            // The best weight only ever increases.
            if (weight > GameData.myBestWeight)
            {
                GameData.myBestWeight = weight;
            }

            //发送对战结果的请求
            FightNetControl.sendFightResult((int)data.Weight, kill, totalFightTime, 1);
        }
        //角色失败的情况
        else
        {
            //发送对战结果的请求
            FightNetControl.sendFightResult(5, kill, totalFightTime, 1);
        }
    }

    /// <summary>
    /// 暂停游戏
    /// </summary>
    private void pauseGame()
    {
        GameData.paused = true;
    }

    /// <summary>
    /// 给玩家重新选择家的位置
    /// </summary>
    private void setPlayerBornPosition()
    {
        Vector3 toPos = Vector3.zero;


        // min starts at 25, so a cell needs fewer than 25 enemies to be chosen; if no cell
        // qualifies, the player goes to the origin.
        int min = 25;

        //6X6的网格区域，一共36块
        int[,] rect = new int[6, 6];

        // Enemies are tallied in a 6 × 6 grid of 25-unit cells, laid from the map's lower-left
        // corner and 150 units across.
        foreach (TankData td in m_tanks.Values)
        {
            //玩家本人不需要统计
            if (td.id == GameData.TANK_ID_PLAYER) continue;

            // The column follows x and the row follows y. Tanks beyond the grid are clamped into
            // the edge cells.
            int column = (int)((td.transform.position.x + AppConst.MAP_WIDTH * 0.5f) / 25);
            int row = (int)((td.transform.position.y + AppConst.MAP_HEIGHT * 0.5f) / 25);
            column = Mathf.Clamp(column, 0, 5);
            row = Mathf.Clamp(row, 0, 5);
            rect[column, row]++;
        }

        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // Strict less-than keeps the first emptiest cell in scan order, with columns outer
                // and rows inner.
                if (rect[i, j] < min)
                {
                    min = rect[i, j];
                    // The player goes to the chosen cell's centre; on a 150 map, cell (0, 0) gives
                    // (-62.5, -62.5).
                    toPos = new Vector3((i + 0.5f) * 25 - AppConst.MAP_HEIGHT * 0.5f, (j + 0.5f) * 25 - AppConst.MAP_HEIGHT * 0.5f, 0);
                }
            }
        }

        TankData player = getTankByID(GameData.TANK_ID_PLAYER);
        // The player is moved only if it exists, so createPlayer must run first.
        if (player != null)
        {
            player.transform.position = toPos;
        }
    }

    /// <summary>
    /// 随机刷迷惑名字
    /// </summary>
    private void setRandomName()
    {
        // The random start leaves room for 25 consecutive names, so the source array needs at
        // least 25 entries.
        int randomIndex = UnityEngine.Random.Range(0, AppConst.RandomPlayerNames.Length - 25);
        m_randomNames = new String[25];
        Array.Copy(AppConst.RandomPlayerNames, randomIndex, m_randomNames, 0, 25);
    }

    private string[] m_randomNames;

    private IEnumerator delayGC()
    {
        // Waits one second before collecting.
        yield return new WaitForSeconds(1);
        gc();
    }

    private void gc()
    {
        // Unloads assets that are no longer referenced, then forces a full managed collection.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// The background object is shared across restarts and stays null until the first resetMap.
    /// </summary>
    private GameObject mapBG;

}
