/*
 * Encodes the client's fight actions as protobuf messages sent under short codes, and decodes the
 * server's fight notifications into changes to tanks, food and scraps on the map. initRegesters
 * binds each incoming code to its handler on NetworkManager, so it has to run before those
 * messages can be handled. Handlers that touch a tank map the server sid to a local id with
 * GameData.sidToTankID and drop the message when that tank is missing. Positions and directions
 * arrive as integers and are divided by 100 to get world units. GameData.sessionID tags outgoing
 * requests and marks the local player's own tank, and Food.serverIdToFood links server chip ids to
 * food objects.
 */
using System.IO;
using ProtoBuf.Meta;
using UnityEngine;

/// <summary>
/// Holds no instance state: every member is static and works through the shared NetworkManager,
/// GameManager and GameData singletons.
/// </summary>
public class FightNetControl {

    //Client Notify
    private const short FIGHT_START = 1009;
    private const short FIGHT_RESULT = 1005;
    private const short ADD_TANK = 1011;
    private const short TANK_MOVEING = 1012;
    private const short TANK_POS_SYNC = 1013;
    private const short REMOVE_TANK = 1014;
    private const short COLLIDE_TANK = 1015;
    private const short PLAYER_EAT_ENEMY = 1016;
    private const short PLAYER_REVIVE = 1017;
    private const short ENTER_GAME = 1018;
    private const short ADD_FOOD = 1019;
    private const short EAT_FOOD = 1020;
    private const short END_GAME = 1022;
    private const short TANK_FIRE = 1023;
    private const short TANK_FIRE_HIT = 1024;
    
    /// <summary>
    /// Registers only the server-to-client handlers. FIGHT_START and PLAYER_REVIVE are
    /// sent but never registered, so any reply under those codes has no handler here.
    /// </summary>
    public static void initRegesters() {
        NetworkManager.Instance.registerEvent(FIGHT_RESULT, OnFightResult);
        NetworkManager.Instance.registerEvent(ADD_TANK, OnAddTank);
        NetworkManager.Instance.registerEvent(TANK_MOVEING, OnTankMoveing);
        NetworkManager.Instance.registerEvent(TANK_POS_SYNC, OnTankPosSync);
        NetworkManager.Instance.registerEvent(REMOVE_TANK, OnRemoveTank);
        NetworkManager.Instance.registerEvent(COLLIDE_TANK, OnTankCollide);
        NetworkManager.Instance.registerEvent(PLAYER_EAT_ENEMY, OnEatEnemy);
        NetworkManager.Instance.registerEvent(EAT_FOOD, OnEatFood);
        NetworkManager.Instance.registerEvent(ENTER_GAME, OnEnterGame);
        NetworkManager.Instance.registerEvent(ADD_FOOD, OnInitFood);
        NetworkManager.Instance.registerEvent(END_GAME, OnEndGame);
        NetworkManager.Instance.registerEvent(TANK_FIRE, OnTankFire);
        NetworkManager.Instance.registerEvent(TANK_FIRE_HIT, OnTankFireHit);
    }

    /// <summary>
    /// Asks to enter a match of the given type. It tags the request with the sessionID stored by
    /// OnLoginServer, so it depends on login having filled that value.
    /// </summary>
    public static void fightStart(int type) {
        com.belrario.tank.protobuf.CTopEnterProto msg = new com.belrario.tank.protobuf.CTopEnterProto();
        msg.sid = GameData.sessionID;
        msg.stype = type;
        // Each sender follows this pattern: serialize into a fresh stream, copy the bytes out with
        // ToArray, and send them with the message code.
        using (MemoryStream stream = new MemoryStream()) {
            var serializer = new PBMessageSerializer();
            serializer.Serialize(stream, msg);
            NetworkManager.Instance.sendData(FIGHT_START, stream.ToArray());
        }
    }
    /// <summary>
    /// Spawns a tank announced by the server. If a tank with the same mapped id already exists, the
    /// duplicate is logged and ignored.
    /// </summary>
    private static void OnAddTank(byte[] msg) {
        com.belrario.tank.protobuf.SBornDataProto rData = new com.belrario.tank.protobuf.SBornDataProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SBornDataProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SBornDataProto));
        }
        var id = GameData.sidToTankID(rData.sid);
        var tank = GameManager.Instance.mapManager.getTankByID(id);
        if (tank != null) {
            PanelFace.addDebugLog("重复添加坦克 id:", rData.sid);
            return;
        }
        var newTank = GameManager.Instance.mapManager.createTank(GameData.sidToTankID(rData.sid));
        // Server coordinates are integer hundredths, so x = 1250 and y = -300 place the tank at
        // (12.5, -3.0). posByServer gets the same point, so the transform and the server reference
        // start out equal.
        newTank.transform.position = new Vector3(rData.x / 100f, rData.y / 100f, 0);
        var tankData = newTank.GetComponent<TankData>();
        tankData.name = rData.useName;
        tankData.Weight = rData.weight;
        tankData.posByServer.x = rData.x / 100f;
        tankData.posByServer.y = rData.y / 100f;

        newTank.GetComponent<TankSkin>().setSkin(rData.skinId);

        // Only the tank whose sid matches this client's session takes player input, and only its
        // birth raises PLAYER_BORN with its transform. Every other tank is controlled by the
        // server.
        if (rData.sid == GameData.sessionID) {
            tankData.controlType = AppConst.CONTROL_BY_PLAYER_INPUT;
            GlobalEventDispatcher.dispatchEvent(EventNames.PLAYER_BORN, EventPlayerBorn.create(newTank.transform));
        } else {
            tankData.controlType = AppConst.CONTROL_BY_SERVER;
        }
        // isServerAI is set to true when isAi equals 0, the inverse of the wire flag.
        tankData.isServerAI = rData.isAi == 0;
    }

    /// <summary>
    /// Deletes a tank by server sid. A remove for a tank that isn't on the map is logged and
    /// skipped, and clearTankByID is not called.
    /// </summary>
    private static void OnRemoveTank(byte[] msg) {
        com.belrario.tank.protobuf.SRemoveDataProto rData = new com.belrario.tank.protobuf.SRemoveDataProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SRemoveDataProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SRemoveDataProto));
        }
        var id = GameData.sidToTankID(rData.sid);
        if (GameManager.Instance.mapManager.getTankByID(id) == null) {
            UnityEngine.Debug.Log("坦克移除为空"+ rData.sid);
            return;
        }
        GameManager.Instance.mapManager.clearTankByID(id);
    }

    /// <summary>
    /// Reports the local player's steering target, current position and speed-up flag as raw ints.
    /// Incoming move data is divided by 100 in the handlers, so these values follow the same
    /// hundredths scale.
    /// </summary>
    public static void tankMoveing(int x, int y, int speedUp, int posX, int posY) {
        com.belrario.tank.protobuf.CMoveDataProto msg = new com.belrario.tank.protobuf.CMoveDataProto();
        msg.sid = GameData.sessionID;
        msg.targetX = x;
        msg.targetY = y;
        msg.posX = posX;
        msg.posY = posY;
        msg.speedUp = speedUp;
        using (MemoryStream stream = new MemoryStream()) {
            var serializer = new PBMessageSerializer();
            serializer.Serialize(stream, msg);
            NetworkManager.Instance.sendData(TANK_MOVEING, stream.ToArray());
        }
    }

    /// <summary>
    /// Stores the server's direction, speed-up and position on the tank as targets without moving
    /// its transform. Only speedUp == 1 sets serverSpeedUpTag, so a value of 2 reads as off.
    /// </summary>
    private static void OnTankMoveing(byte[] msg) {
        com.belrario.tank.protobuf.SMoveDataProto rData = new com.belrario.tank.protobuf.SMoveDataProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SMoveDataProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SMoveDataProto));
        }
        var tank = GameManager.Instance.mapManager.getTankByID(GameData.sidToTankID(rData.sid));
        if (tank == null) {
            PanelFace.addDebugLog("移动消息 坦克为null id:", rData.sid);
            return;
        }
        // dirByServer is replaced by a new vector, while posByServer is written in place one field
        // at a time.
        tank.dirByServer = new Vector2(rData.x / 100f, rData.y / 100f);
        tank.serverSpeedUpTag = rData.speedUp == 1;
        tank.Weight = rData.weight;
        tank.posByServer.x = rData.posX / 100f;
        tank.posByServer.y = rData.posY / 100f;

    }

    /// <summary>
    /// Applies the server's periodic position and weight of a tank, as OnTankMoveing does.
    /// </summary>
    private static void OnTankPosSync(byte[] msg) {
        com.belrario.tank.protobuf.SSynDataProto rData = new com.belrario.tank.protobuf.SSynDataProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SSynDataProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SSynDataProto));
        }
        var tank = GameManager.Instance.mapManager.getTankByID(GameData.sidToTankID(rData.sid));
        if (tank == null) {
            PanelFace.addDebugLog("同步消息 坦克为null id:", rData.sid);
            return;
        }
        // Unlike OnTankMoveing, this leaves the direction and speed-up flag as they were.
        tank.Weight = rData.weight;
        tank.posByServer.x = rData.x / 100f;
        tank.posByServer.y = rData.y / 100f;
    }

    /// <summary>
    /// Reports that the local tank rammed the tank with sid otherSid. Unlike the other requests,
    /// this one carries no sessionID of its own.
    /// </summary>
    public static void tankCollide(string otherSid) {
        com.belrario.tank.protobuf.CHitDataProto msg = new com.belrario.tank.protobuf.CHitDataProto();
        msg.beHiterSid = otherSid;
        using (MemoryStream stream = new MemoryStream()) {
            var serializer = new PBMessageSerializer();
            serializer.Serialize(stream, msg);
            NetworkManager.Instance.sendData(COLLIDE_TANK, stream.ToArray());
        }
        UnityEngine.Debug.Log("发送碰撞消息");

    }

    /// <summary>
    /// Applies a server-confirmed ram. The hit tank is removed with the hitter's id passed along,
    /// then the server's chipData scraps are created with the removed tank as the second argument.
    /// </summary>
    private static void OnTankCollide(byte[] msg) {
        com.belrario.tank.protobuf.SHitDataProto rData = new com.belrario.tank.protobuf.SHitDataProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SHitDataProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SHitDataProto));
        }
        var beHiterSid = rData.beHiterSid;
        var hiterID = GameData.sidToTankID(rData.hiterSid);
        var beHiterTank = GameManager.Instance.mapManager.getTankByID(GameData.sidToTankID(beHiterSid));
        var hiterTank = GameManager.Instance.mapManager.getTankByID(hiterID);
        // Both tanks have to exist locally. If either one is already gone, the collision is
        // ignored and no scraps are created.
        if (beHiterTank == null || hiterTank == null) {
            UnityEngine.Debug.Log("坦克碰撞返回id为null");
            return;
        }        
        GameManager.Instance.mapManager.removeTank(beHiterTank, hiterID);
        GameManager.Instance.mapManager.createTankPiecesByServer(rData.chipData.ToArray(), beHiterTank);
        UnityEngine.Debug.Log("收到碰撞返回消息被碰撞坦克id" + beHiterTank.name + "位置：x" + beHiterTank.transform.position.x + "位置y：" + beHiterTank.transform.position.y);

    }

    public static void revive() {
        com.belrario.tank.protobuf.CReBornpDataProto msg = new com.belrario.tank.protobuf.CReBornpDataProto();
        msg.sid = GameData.sessionID;
        using (MemoryStream stream = new MemoryStream()) {
            var serializer = new PBMessageSerializer();
            serializer.Serialize(stream, msg);
            NetworkManager.Instance.sendData(PLAYER_REVIVE, stream.ToArray());
        }       
    }

    /// <summary>
    /// Only requests the pickup of scrap id. The local world doesn't change until OnEatEnemy
    /// receives the confirmation.
    /// </summary>
    public static void eatEnemy(string id) {
        com.belrario.tank.protobuf.CHitChipDataProto msg = new com.belrario.tank.protobuf.CHitChipDataProto();
        msg.sid = GameData.sessionID;
        msg.chipId = id;
        using (MemoryStream stream = new MemoryStream()) {
            var serializer = new PBMessageSerializer();
            serializer.Serialize(stream, msg);
            NetworkManager.Instance.sendData(PLAYER_EAT_ENEMY, stream.ToArray());
        }
        UnityEngine.Debug.Log("请求吃碎片id" + id);
    }

    /// <summary>
    /// Scrap and small-food confirmations both carry sid and chipId, so both go through
    /// eatByServer.
    /// </summary>
    public static void OnEatEnemy(byte[] msg) {
        com.belrario.tank.protobuf.SChipRemoveDataProto rData = new com.belrario.tank.protobuf.SChipRemoveDataProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SChipRemoveDataProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SChipRemoveDataProto));
        }
        eatByServer(rData.sid, rData.chipId);
    }

    /// <summary>
    /// Applies a confirmed small food pickup, the same way as a scrap pickup.
    /// </summary>
    public static void OnEatFood(byte[] msg) {
        com.belrario.tank.protobuf.SSmallChipRemoveDataProto rData = new com.belrario.tank.protobuf.SSmallChipRemoveDataProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SSmallChipRemoveDataProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SSmallChipRemoveDataProto));
        }
        eatByServer(rData.sid, rData.chipId);
    }

    /// <summary>
    /// Applies a confirmed pickup: the tank eats the food, its id leaves Food.serverIdToFood, then
    /// the object leaves the map. A repeated confirmation for the same chipId fails the ContainsKey
    /// check and only logs.
    /// </summary>
    private static void eatByServer(string sid, string chipId) {
        var tank = GameManager.Instance.mapManager.getTankByID(GameData.sidToTankID(sid));
        if (tank != null) {
            // 碎片, 直接找就好了
            if (!Food.serverIdToFood.ContainsKey(chipId)) {
                PanelFace.addDebugLog("没这个食物ID："+ chipId, string.Empty);
                return;
            }
            var food = Food.serverIdToFood[chipId];
            tank.eatByServer(food);
            Food.serverIdToFood.Remove(chipId);
            GameManager.Instance.mapManager.removeFood(food);
            UnityEngine.Debug.Log("收到请求吃碎片坦克id" + tank.name +"坦克的位置"+ tank.transform.position.x + "y:" + tank.transform.position.y  + "食物ID：" + chipId + "食物的位置x：" + food.transform.position.x + "y:" + food.transform.position.y);
        } else {
            UnityEngine.Debug.Log("无此坦克 id是" + sid);
        }
    }

    /// <summary>
    /// Fills a newly entered match. Scraps are created with a null source tank, and each small chip
    /// becomes normal food, so a chip at (500, 720) lands at (5.0, 7.2).
    /// </summary>
    public static void OnEnterGame(byte[] msg) {
        com.belrario.tank.protobuf.SInitInstanceDataProto rData = new com.belrario.tank.protobuf.SInitInstanceDataProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SInitInstanceDataProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SInitInstanceDataProto));
        }
        GameManager.Instance.mapManager.createTankPiecesByServer(rData.chipData.ToArray(),null);
        foreach (var item in rData.smallChipData.ToArray()) {
            GameManager.Instance.mapManager.createFoodAt(new Vector3(item.x / 100f, item.y / 100f, 0), GameData.FoodType_Normal, item.chipId);
        }
        // The remaining time is stored before ROUND_START is dispatched, so listeners of that
        // event can read the server's value.
        AppConst.ROUND_TIME = rData.instanceLeftTime;
        GlobalEventDispatcher.dispatchEvent(EventNames.ROUND_START, null);
    }

    /// <summary>
    /// Adds the food listed in an ADD_FOOD message at hundredth coordinates. This method does no
    /// duplicate check on chipId.
    /// </summary>
    public static void OnInitFood(byte[] msg) {
        com.belrario.tank.protobuf.SaddChipDataProto rData = new com.belrario.tank.protobuf.SaddChipDataProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SaddChipDataProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SaddChipDataProto));
        }
        foreach (var item in rData.chipData.ToArray()) {
            GameManager.Instance.mapManager.createFoodAt(new Vector3(item.x / 100f, item.y / 100f, 0), GameData.FoodType_Normal, item.chipId);
        }
    }

    /// <summary>
    /// Small-food counterpart of eatEnemy. The confirmation arrives on the same EAT_FOOD code and
    /// is handled by OnEatFood.
    /// </summary>
    public static void eatFood(string id) {
        com.belrario.tank.protobuf.CHitSmallChipDataProto msg = new com.belrario.tank.protobuf.CHitSmallChipDataProto();
        msg.sid = GameData.sessionID;
        msg.chipId = id;
        using (MemoryStream stream = new MemoryStream()) {
            var serializer = new PBMessageSerializer();
            serializer.Serialize(stream, msg);
            NetworkManager.Instance.sendData(EAT_FOOD, stream.ToArray());
        }
    }

    /// <summary>
    /// Announces a shot with a client-chosen bullet id plus target and origin ints. No local effect
    /// happens here.
    /// </summary>
    public static void tankFire(string bid, int x, int y, int posX, int posY) {
        com.belrario.tank.protobuf.CSendBulletProto msg = new com.belrario.tank.protobuf.CSendBulletProto();
        msg.sid = GameData.sessionID;
        msg.bid = bid;
        msg.tarX = x;
        msg.tarY = y;
        msg.posX = posX;
        msg.posY = posY;
        using (MemoryStream stream = new MemoryStream()) {
            var serializer = new PBMessageSerializer();
            serializer.Serialize(stream, msg);
            NetworkManager.Instance.sendData(TANK_FIRE, stream.ToArray());
        }

    }

    /// <summary>
    /// Replays a shot from another tank. The server's bullet id is stored on the tank first, then
    /// TankFire.fireAction runs on it.
    /// </summary>
    private static void OnTankFire(byte[] msg) {
        com.belrario.tank.protobuf.SSendBulletProto rData = new com.belrario.tank.protobuf.SSendBulletProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SSendBulletProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SSendBulletProto));
        }
        TankData tank = GameManager.Instance.mapManager.getTankByID(GameData.sidToTankID(rData.sid));
        if (tank == null) {
            PanelFace.addDebugLog("OnTankFire 坦克为空 坦克id:", rData.sid);
            return;
        }
        // Messages carrying this client's own sessionID are skipped, so only shots from other
        // tanks are replayed here.
        if (rData.sid != GameData.sessionID) {
            tank.bulletIDbyServer = rData.bid;
            TankFire fire = tank.GetComponent<TankFire>();
            fire.fireAction();
        }       
    }

    /// <summary>
    /// Reports a bullet hit. Unlike most senders, the shooter sid comes from the caller rather than
    /// GameData.sessionID, and isDead is sent as an int that OnTankFireHit compares to 1.
    /// </summary>
    public static void tankFireHit(string sid, string beHitid, string bid, int posX, int posY,int isDead) {
        com.belrario.tank.protobuf.CBulletHitProto msg = new com.belrario.tank.protobuf.CBulletHitProto();
        msg.sid = sid;   //开枪者
        msg.beHitid = beHitid;//被打ID
        msg.bid = bid;//子弹ID
        msg.posX = posX; //子弹碰撞时的坐标发回服务器进行二次处理        
        msg.posY = posY;
        msg.dead = isDead;
        using (MemoryStream stream = new MemoryStream()) {
            var serializer = new PBMessageSerializer();
            serializer.Serialize(stream, msg);
            NetworkManager.Instance.sendData(TANK_FIRE_HIT, stream.ToArray());
        }
    }

    /// <summary>
    /// Applies the server's verdict on a bullet hit. The hit tank's weight is always set to
    /// beHiterWeight, and the chipData scraps are created whether or not it died.
    /// </summary>
    private static void OnTankFireHit(byte[] msg) {
        com.belrario.tank.protobuf.SBulletHitDataProto rData = new com.belrario.tank.protobuf.SBulletHitDataProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SBulletHitDataProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SBulletHitDataProto));
        }
        var beHiterSid = rData.beHiterSid;
        var hiterID = GameData.sidToTankID(rData.hiterSid);
        var beHiterTank = GameManager.Instance.mapManager.getTankByID(GameData.sidToTankID(beHiterSid));
        var hiterTank = GameManager.Instance.mapManager.getTankByID(hiterID);
        // If either tank is missing locally, nothing is applied: no weight change, no removal and
        // no scraps.
        if (beHiterTank == null || hiterTank == null) {
            UnityEngine.Debug.Log("子弹碰撞返回id为null");
            return;
        }

        beHiterTank.Weight = rData.beHiterWeight;

        // With dead == 0 the tank survives at its new weight. With dead == 1 the crash sound plays
        // at its position before removeTank passes hiterID.
        if (rData.dead == 1) {
            AudioManager.instance.playSound("killedCrash.mp3", beHiterTank.transform.position);
            GameManager.Instance.mapManager.removeTank(beHiterTank, hiterID);
        }

        GameManager.Instance.mapManager.createTankPiecesByServer(rData.chipData.ToArray(), beHiterTank);
    }


    /// <summary>
    /// Ends the round on the client by setting the face panel's m_time to zero.
    /// </summary>
    public static void OnEndGame(byte[] msg) {
        com.belrario.tank.protobuf.SInstanceEndProto rData = new com.belrario.tank.protobuf.SInstanceEndProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            rData = (com.belrario.tank.protobuf.SInstanceEndProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SInstanceEndProto));
        }
        GameManager.Instance.uiManager.getPanel<PanelFace>(GameManager.Instance.uiManager.PanelFace).m_time = 0;
    }

    /// <summary>
    /// Uploads this round's result, with weight in wData and kills in hData. timeUsed is truncated
    /// by the cast to long, so 93.8 becomes 93, and rank is looked up by GameData.TANK_ID_PLAYER
    /// instead of the session id.
    /// </summary>
    public static void sendFightResult(int weight, int kill, double timeUsed,int isFight) {
        com.belrario.tank.protobuf.CUpDataTopProto result = new com.belrario.tank.protobuf.CUpDataTopProto();
        result.sid = GameData.sessionID;
        result.hData = kill;
        result.wData = weight;
        result.useTime = (long)timeUsed;
        result.isfight = isFight;
        result.gameMode = GameData.playMode;
        result.rank = GameManager.Instance.mapManager.getRankByID(GameData.TANK_ID_PLAYER);

        using (MemoryStream stream = new MemoryStream()) {
            var serializer = new PBMessageSerializer();
            serializer.Serialize(stream, result);
            NetworkManager.Instance.sendData(FIGHT_RESULT, stream.ToArray());
        }
    }

    /// <summary>
    /// Stores the daily best name and weight from the reply. Error codes 101, 102 and 103 all show
    /// the same tip, while 100 and any other code show nothing.
    /// </summary>
    private static void OnFightResult(byte[] msg){
        com.belrario.tank.protobuf.SUpDataTopProto result = new com.belrario.tank.protobuf.SUpDataTopProto();
        using (MemoryStream stream = new MemoryStream(msg, 0, msg.Length)) {
            var serializer = new PBMessageSerializer();
            result = (com.belrario.tank.protobuf.SUpDataTopProto)serializer.Deserialize(stream, null, typeof(com.belrario.tank.protobuf.SUpDataTopProto));
        }
        if (result != null) 
        {
            GameData.dailyBestName = result.bestN;
            GameData.dailyBestWeight = result.bestW;
            switch (result.errorCode)
            {
                case 100:
                    break;
                case 101:
                    TipControl.Instance.showTip("网络异常，本局成绩无法上传");
                    break;
                case 102:
                    TipControl.Instance.showTip("网络异常，本局成绩无法上传");
                    break;
                case 103:
                    TipControl.Instance.showTip("网络异常，本局成绩无法上传");
                    break;
                default:
                    break;
            }
        }
    }

}
