// Stand-in for the game's server: the duo (online) round. One shared 90x90 arena at a time, with
// a few idle server tanks, pieces (chips) and small food; moves, shots, hits, eating and revive
// are answered from its state. Coordinates are x100 on the wire, as FightNetControl reads them.
using System;
using System.Collections.Generic;
using System.Linq;
using com.belrario.tank.protobuf;

namespace TankServer
{
    sealed class Tank
    {
        public string Sid, Name;
        public int Skin, X, Y, Weight;
        public bool Alive, IsAi;
        public Conn Owner;
        public DateTime DiedAt;
    }

    public sealed partial class GameServer
    {
        const int Half = 4500, RoundSeconds = 300, FoodCount = 405, FoodInFirstMessage = 300;
        static readonly string[] AiNames = { "路人甲", "小铁皮", "炮手阿强", "坦克达人" };

        readonly Random rnd = new Random();
        Dictionary<string, Tank> tanks;            // null between rounds
        Dictionary<string, ChipDataProto> pieces, foods;
        int roundId, nextChip;
        DateTime roundEnd, lastSync;

        void NewRound()
        {
            roundId++;
            roundEnd = DateTime.Now.AddSeconds(RoundSeconds);
            tanks = new Dictionary<string, Tank>();
            pieces = new Dictionary<string, ChipDataProto>();
            foods = new Dictionary<string, ChipDataProto>();
            var skins = SkinRows().Select(r => r.Item1).Where(id => id != 9999).ToList();
            if (skins.Count == 0) skins.Add(10001);
            for (int i = 0; i < AiNames.Length; i++)
            {
                var t = new Tank { Sid = "ai" + (i + 1), Name = AiNames[i], Skin = skins[rnd.Next(skins.Count)], Weight = rnd.Next(6, 31), Alive = true, IsAi = true };
                Place(t);
                tanks[t.Sid] = t;
            }
            Drop(0, 0, 40, 8, Half - 500);
            while (foods.Count < FoodCount) NewFood();
        }

        void JoinRound(Conn c)
        {
            LeaveRound(c);
            if (tanks == null) NewRound();
            var me = new Tank { Sid = c.Acc.Sid, Name = c.Acc.Name, Skin = c.Acc.SkinInUse, Weight = 5, Alive = true, Owner = c };
            Place(me);
            tanks[me.Sid] = me;
            var init = new SInitInstanceDataProto { instanceLeftTime = Math.Max(1, (int)(roundEnd - DateTime.Now).TotalSeconds) };
            init.chipData.AddRange(pieces.Values);
            init.smallChipData.AddRange(foods.Values.Take(FoodInFirstMessage));
            c.Send(1018, init);
            var more = new SaddChipDataProto();
            more.chipData.AddRange(foods.Values.Skip(FoodInFirstMessage));
            c.Send(1019, more);
            foreach (var t in tanks.Values) if (t.Alive && t != me) c.Send(1011, Born(t));
            ToRound(1011, Born(me));
            Console.WriteLine("duo: " + me.Sid + " joined round " + roundId);
        }

        void LeaveRound(Conn c)
        {
            if (tanks == null) return;
            var me = tanks.Values.FirstOrDefault(t => t.Owner == c);
            if (me == null) return;
            tanks.Remove(me.Sid);
            ToRound(1014, new SRemoveDataProto { sid = me.Sid });
            if (!tanks.Values.Any(t => t.Owner != null)) tanks = null; // nobody left: the round is over
        }

        void EndRound()
        {
            if (tanks == null) { Console.WriteLine("no duo round running"); return; }
            ToRound(1022, new SInstanceEndProto { instanceId = roundId });
            tanks = null;
            Console.WriteLine("duo: round " + roundId + " ended");
        }

        /// <summary>Once a second: round end, server tanks back 5 s after dying, a sync every 2 s.</summary>
        void Tick()
        {
            lock (gate)
            {
                if (tanks == null) return;
                var now = DateTime.Now;
                if (now >= roundEnd) { EndRound(); return; }
                foreach (var t in tanks.Values.Where(t => t.IsAi && !t.Alive && (now - t.DiedAt).TotalSeconds >= 5).ToList())
                {
                    t.Alive = true;
                    t.Weight = rnd.Next(6, 31);
                    Place(t);
                    ToRound(1011, Born(t));
                }
                if ((now - lastSync).TotalSeconds < 2) return;
                lastSync = now;
                foreach (var t in tanks.Values.Where(t => t.Alive).ToList())
                    ToRound(1013, new SSynDataProto { sid = t.Sid, x = t.X, y = t.Y, weight = t.Weight });
            }
        }

        void Duo(Conn c, short cmd, byte[] body)
        {
            Tank me;
            if (tanks == null || !tanks.TryGetValue(c.Acc.Sid, out me) || me.Owner != c) return;
            switch (cmd)
            {
                case 1012:
                {
                    // Echoed to the sender too: its own tank moves by the server's direction.
                    var m = Read<CMoveDataProto>(body);
                    if (!me.Alive) return;
                    me.X = Clamp(m.posX); me.Y = Clamp(m.posY);
                    ToRound(1012, new SMoveDataProto { sid = me.Sid, x = m.targetX, y = m.targetY, posX = me.X, posY = me.Y, weight = me.Weight, speedUp = m.speedUp });
                    break;
                }
                case 1023:
                {
                    var m = Read<CSendBulletProto>(body);
                    if (me.Alive) ToRound(1023, new SSendBulletProto { sid = me.Sid, bid = m.bid, posX = m.posX, posY = m.posY, tarX = m.tarX, tarY = m.tarY });
                    break;
                }
                case 1024:
                {
                    // The client's own damage rule (MapManager.checkHitTank, duo branch).
                    var m = Read<CBulletHitProto>(body);
                    Tank shooter, target;
                    if (!tanks.TryGetValue(m.sid ?? "", out shooter) || !tanks.TryGetValue(m.beHitid ?? "", out target) || !target.Alive) return;
                    int hurt = (int)(target.Weight * 0.2f) + Math.Max(5, shooter.Weight / 2);
                    if (hurt < target.Weight) hurt -= 4;
                    bool dead = m.dead == 1 || target.Weight - hurt <= 0;
                    int x = Clamp(m.posX), y = Clamp(m.posY);
                    var r = new SBulletHitDataProto { beHiterSid = target.Sid, hiterSid = shooter.Sid, bid = m.bid ?? "", dead = dead ? 1 : 0 };
                    if (dead)
                    {
                        r.chipData.AddRange(Drop(x, y, Math.Max(4, target.Weight / 2), 4, 300));
                        Kill(target);
                        r.beHiterWeight = 5;
                    }
                    else
                    {
                        target.Weight -= hurt;
                        r.beHiterWeight = target.Weight;
                        r.chipData.AddRange(Drop(x, y, Math.Max(1, hurt / 2), 1, 300));
                    }
                    ToRound(1024, r);
                    break;
                }
                case 1015:
                {
                    // The sender names the other tank; the lighter of the two is destroyed.
                    Tank other;
                    if (!tanks.TryGetValue(Read<CHitDataProto>(body).beHiterSid ?? "", out other) || other == me || !other.Alive || !me.Alive || other.Weight == me.Weight) return;
                    Tank big = me.Weight > other.Weight ? me : other, small = big == me ? other : me;
                    var r = new SHitDataProto { beHiterSid = small.Sid, hiterSid = big.Sid };
                    r.chipData.AddRange(Drop(small.X, small.Y, Math.Max(3, small.Weight * 3 / 5), Math.Min(6, 3 + small.Weight / 50), 300));
                    Kill(small);
                    ToRound(1015, r);
                    break;
                }
                case 1016:
                {
                    ChipDataProto p;
                    string id = Read<CHitChipDataProto>(body).chipId ?? "";
                    if (!me.Alive || !pieces.TryGetValue(id, out p)) return;
                    pieces.Remove(id);
                    me.Weight += p.weight;
                    ToRound(1016, new SChipRemoveDataProto { sid = me.Sid, chipId = id });
                    break;
                }
                case 1020:
                {
                    string id = Read<CHitSmallChipDataProto>(body).chipId ?? "";
                    if (!me.Alive || !foods.Remove(id)) return;
                    me.Weight += 1;
                    ToRound(1020, new SSmallChipRemoveDataProto { sid = me.Sid, chipId = id });
                    var add = new SaddChipDataProto();
                    add.chipData.Add(NewFood());
                    ToRound(1019, add);
                    break;
                }
                case 1017:
                    me.Alive = true;
                    me.Weight = 5;
                    Place(me);
                    ToRound(1011, Born(me));
                    break;
            }
        }

        void ToRound(short cmd, object msg)
        {
            foreach (var t in tanks.Values.Where(t => t.Owner != null).ToList()) t.Owner.Send(cmd, msg);
        }

        static SBornDataProto Born(Tank t)
        {
            // Logged, so that a person playing from the start knows where to find the tanks.
            Console.WriteLine("duo: " + t.Sid + " " + t.Name + " at " + t.X / 100 + "," + t.Y / 100 + " weight " + t.Weight);
            // The client reads isAi == 0 as "server-controlled AI".
            return new SBornDataProto { sid = t.Sid, useName = t.Name, weight = t.Weight, skinId = t.Skin, x = t.X, y = t.Y, isAi = t.IsAi ? 0 : 1 };
        }

        void Kill(Tank t) { t.Alive = false; t.DiedAt = DateTime.Now; }

        void Place(Tank t) { t.X = rnd.Next(-Half + 1000, Half - 1000); t.Y = rnd.Next(-Half + 1000, Half - 1000); }

        static int Clamp(int v) { return Math.Max(-Half, Math.Min(Half, v)); }

        ChipDataProto NewFood()
        {
            var f = new ChipDataProto { chipId = "f" + (++nextChip), x = rnd.Next(-Half + 50, Half - 50), y = rnd.Next(-Half + 50, Half - 50), weight = 1 };
            foods[f.chipId] = f;
            return f;
        }

        /// <summary>Scatters <paramref name="count"/> pieces sharing <paramref name="total"/> weight around (x, y).</summary>
        List<ChipDataProto> Drop(int x, int y, int total, int count, int spread)
        {
            var list = new List<ChipDataProto>();
            for (int i = 0; i < count; i++)
            {
                var p = new ChipDataProto { chipId = "p" + (++nextChip), x = Clamp(x + rnd.Next(-spread, spread + 1)), y = Clamp(y + rnd.Next(-spread, spread + 1)), weight = Math.Max(1, total / count) };
                pieces[p.chipId] = p;
                list.Add(p);
            }
            return list;
        }
    }
}
