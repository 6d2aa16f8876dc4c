// Stand-in for the game's server (and, in Web.cs, for the notice and the QQ/WeChat sign-in web
// services). Not the real server: a plain program written from the client's callers
// (Assets/src), answering each request the way the client's handlers read it, with all state
// in memory. Listens on 127.0.0.1 only.
//
// Game protocol (as SocketClient reads and writes it): frame = [int16 BE length = 2 + body]
// [int16 BE command][protobuf body], bodies through the project's own PBMessageSerializer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.belrario.tank.protobuf;

namespace TankServer
{
    /// <summary>An account, keyed by platform (pid) and device id (guest) or open id.</summary>
    sealed class Account
    {
        public string Sid, UserName, UName = "", Sex = "1", Location = "1", PicUrl = "", CreateTime;
        public int Money = 300, MaxWeight, MaxKill, SignDays, SkinInUse, ShareToday, ShareAll;
        public bool HasResult;
        public DateTime LastSign, LastRename, ShareDay;
        public readonly List<int> Skins = new List<int>();
        public readonly List<MailDataMsgProto> Mails = new List<MailDataMsgProto>();
        public string Name { get { return UName.Length > 0 ? UName : UserName; } }
    }

    /// <summary>One client connection; Send is only called under the server's lock.</summary>
    sealed class Conn
    {
        public TcpClient Client;
        public Account Acc;

        public void Send(short cmd, object msg)
        {
            byte[] body;
            using (var ms = new MemoryStream())
            {
                new PBMessageSerializer().Serialize(ms, msg);
                body = ms.ToArray();
            }
            int len = body.Length + 2;
            var frame = new byte[len + 2];
            frame[0] = (byte)(len >> 8); frame[1] = (byte)len;
            frame[2] = (byte)(cmd >> 8); frame[3] = (byte)cmd;
            body.CopyTo(frame, 4);
            try { Client.GetStream().Write(frame, 0, frame.Length); } catch (Exception) { }
        }
    }

    public sealed partial class GameServer
    {
        static readonly string[] Banned = { "fuck", "shit", "admin", "管理员", "客服", "官方", "傻逼", "操你" };

        readonly object gate = new object();
        readonly string data;
        readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        readonly List<Conn> conns = new List<Conn>();
        TcpListener tcp, http;
        Timer ticker;
        int nextSid = 10000, nextMail = 1;
        bool inheritNext;
        string bestName = "";
        int bestWeight;
        DateTime bestDay;

        public int TcpPort { get; private set; }
        public int HttpPort { get; private set; }

        GameServer(string dataFolder) { data = dataFolder; }

        public static void Main(string[] args)
        {
            int tcpPort = args.Length > 0 ? int.Parse(args[0]) : 8001;
            int httpPort = args.Length > 1 ? int.Parse(args[1]) : 8080;
            var s = Start(tcpPort, httpPort, Path.Combine("Assets", "StreamingAssets"));
            Console.WriteLine("tcp 127.0.0.1:" + s.TcpPort);
            Console.WriteLine("http 127.0.0.1:" + s.HttpPort);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit") s.Command(line);
            if (line == null) Thread.Sleep(Timeout.Infinite); // no console: run until killed
            s.Stop();
        }

        /// <summary>Starts both listeners on 127.0.0.1; port 0 picks a free port.</summary>
        public static GameServer Start(int tcpPort, int httpPort, string dataFolder)
        {
            var s = new GameServer(dataFolder);
            s.tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            s.tcp.Start();
            s.TcpPort = ((IPEndPoint)s.tcp.LocalEndpoint).Port;
            s.http = new TcpListener(IPAddress.Loopback, httpPort);
            s.http.Start();
            s.HttpPort = ((IPEndPoint)s.http.LocalEndpoint).Port;
            Background(s.AcceptLoop);
            Background(s.HttpLoop);
            s.ticker = new Timer(_ => s.Tick(), null, 1000, 1000);
            if (!File.Exists(Path.Combine(dataFolder, "skin.txt")))
                Console.WriteLine("note: no skin.txt in " + Path.GetFullPath(dataFolder) + " yet");
            return s;
        }

        public void Stop()
        {
            ticker.Dispose();
            tcp.Stop();
            http.Stop();
            lock (gate) foreach (var c in conns.ToList()) c.Client.Close();
        }

        static void Background(ThreadStart f) { new Thread(f) { IsBackground = true }.Start(); }

        /// <summary>Standard input commands (see Main), also callable in-process.</summary>
        public void Command(string line)
        {
            var w = (line ?? "").Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return;
            if (w[0] == "quit") { Stop(); return; }
            lock (gate)
            {
                var online = conns.Where(c => c.Acc != null).ToList();
                int n;
                switch (w[0])
                {
                    case "mail":
                        int gold = 0;
                        string title = string.Join(" ", w.Skip(1));
                        if (w.Length > 2 && int.TryParse(w[w.Length - 1], out gold)) title = string.Join(" ", w.Skip(1).Take(w.Length - 2));
                        foreach (var acc in online.Select(c => c.Acc).Distinct())
                        {
                            var mail = NewMail(acc, title, "系统邮件", gold);
                            foreach (var c in online.Where(c => c.Acc == acc)) c.Send(1028, new SSendNewMailProto { mailData = mail });
                        }
                        break;
                    case "gold":
                        if (w.Length < 2 || !int.TryParse(w[1], out n)) goto default;
                        foreach (var acc in online.Select(c => c.Acc).Distinct()) acc.Money += n;
                        foreach (var c in online) c.Send(1007, Gold(c.Acc));
                        break;
                    case "level":
                        int exp;
                        if (w.Length < 3 || !int.TryParse(w[1], out n) || !int.TryParse(w[2], out exp)) goto default;
                        foreach (var c in online) c.Send(1021, new SSynLevleExpDataProto { level = n, nowExp = exp });
                        break;
                    case "inherit": inheritNext = true; break;
                    case "drop": foreach (var c in conns.ToList()) c.Client.Close(); break;
                    case "endround": EndRound(); break;
                    default: Console.WriteLine("commands: mail <title> <gold> | gold <n> | level <lv> <exp> | inherit | drop | endround | quit"); return;
                }
                Console.WriteLine("done: " + line.Trim());
            }
        }

        void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = tcp.AcceptTcpClient(); } catch (Exception) { return; }
                client.NoDelay = true;
                client.SendTimeout = 2000;
                var c = new Conn { Client = client };
                lock (gate) conns.Add(c);
                Background(() => Serve(c));
            }
        }

        /// <summary>Reads frames the way SocketClient.OnReceive does and handles them in order.</summary>
        void Serve(Conn c)
        {
            try
            {
                var s = c.Client.GetStream();
                while (true)
                {
                    byte[] head = ReadExact(s, 2);
                    if (head == null) break;
                    int len = (short)(head[0] << 8 | head[1]);
                    if (len < 2) break;
                    byte[] frame = ReadExact(s, len);
                    if (frame == null) break;
                    short cmd = (short)(frame[0] << 8 | frame[1]);
                    var body = new byte[len - 2];
                    Array.Copy(frame, 2, body, 0, body.Length);
                    lock (gate)
                    {
                        try { Handle(c, cmd, body); }
                        catch (Exception e) { Console.WriteLine("request " + cmd + " failed: " + e.Message); }
                    }
                }
            }
            catch (Exception) { }
            lock (gate) { conns.Remove(c); LeaveRound(c); }
            c.Client.Close();
        }

        static byte[] ReadExact(Stream s, int n)
        {
            var b = new byte[n];
            for (int got = 0; got < n;)
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0) return null;
                got += r;
            }
            return b;
        }

        static T Read<T>(byte[] body)
        {
            using (var ms = new MemoryStream(body))
                return (T)new PBMessageSerializer().Deserialize(ms, null, typeof(T));
        }

        void Handle(Conn c, short cmd, byte[] body)
        {
            if (cmd != 1000 && c.Acc == null) { Console.WriteLine("request " + cmd + " before login ignored"); return; }
            var a = c.Acc;
            switch (cmd)
            {
                case 1000: Login(c, Read<CloginProto>(body)); break;
                case 1001: c.Send(1001, RankView(a)); break;
                case 1002: c.Send(1002, SkinView(a)); break;
                case 1003:
                {
                    var m = Read<CSkinCHProto>(body);
                    if (!a.Skins.Contains(m.skinId)) { c.Send(1002, SkinView(a)); break; }
                    a.SkinInUse = m.skinId;
                    c.Send(1003, SkinView(a));
                    break;
                }
                case 1004:
                {
                    // Refused (unknown, owned, or gold short): the plain shop view, no success prompt.
                    var m = Read<CSkinBuyProto>(body);
                    var row = SkinRows().FirstOrDefault(r => r.Item1 == m.skinId && r.Item1 != 9999);
                    if (row == null || a.Skins.Contains(row.Item1) || a.Money < row.Item2) { c.Send(1002, SkinView(a)); break; }
                    a.Money -= row.Item2;
                    a.Skins.Add(row.Item1);
                    a.SkinInUse = row.Item1; // the client puts a bought skin in use
                    c.Send(1004, SkinView(a));
                    break;
                }
                case 1005:
                {
                    var m = Read<CUpDataTopProto>(body);
                    a.HasResult = true;
                    a.MaxWeight = Math.Max(a.MaxWeight, m.wData);
                    a.MaxKill = Math.Max(a.MaxKill, m.hData);
                    TodayBest();
                    if (m.wData > bestWeight) { bestWeight = m.wData; bestName = a.Name; }
                    c.Send(1005, new SUpDataTopProto { bestN = bestName, bestW = bestWeight, errorCode = 100 });
                    break;
                }
                case 1006:
                    ShareDay(a);
                    c.Send(1006, new SShareInfoProto { shareId = a.Sid, dayTimes = a.ShareToday, allTime = a.ShareAll, shareUrl = "http://127.0.0.1:" + HttpPort + "/share" });
                    break;
                case 1008:
                {
                    string name = (Read<CChNameProto>(body).userName ?? "").Trim();
                    var r = new SChNameProto { uName = a.UName, chTime = RenameWaitMs(a), chState = 0 };
                    if (name.Length == 0) { }
                    else if (Banned.Any(b => name.IndexOf(b, StringComparison.OrdinalIgnoreCase) >= 0)) r.chState = 3;
                    else if (r.chTime > 0) r.chState = 2;
                    else
                    {
                        a.UName = r.uName = name;
                        a.LastRename = DateTime.Now;
                        r.chTime = RenameWaitMs(a);
                        r.chState = 1;
                    }
                    c.Send(1008, r);
                    break;
                }
                case 1009:
                    if (Read<CTopEnterProto>(body).stype == 2) JoinRound(c); else LeaveRound(c);
                    break;
                case 1010:
                {
                    var m = Read<CModifyInfoProto>(body);
                    a.Sex = m.sex ?? a.Sex;
                    a.Location = m.location ?? a.Location;
                    c.Send(1010, new SModifyInfoProto { sex = a.Sex, location = a.Location });
                    break;
                }
                case 1012: case 1015: case 1016: case 1017: case 1020: case 1023: case 1024:
                    Duo(c, cmd, body);
                    break;
                case 1026:
                {
                    bool signed = SignData(a).todayIsSign;
                    if (!signed)
                    {
                        a.SignDays = SignData(a).monthSignDays + 1;
                        a.LastSign = DateTime.Now;
                        SignReward(a, a.SignDays);
                    }
                    c.Send(1026, new SSignInDataProto { signInData = SignData(a) });
                    if (!signed) c.Send(1007, Gold(a));
                    break;
                }
                case 1027:
                    a.Mails.RemoveAll(x => x.state == 1);
                    c.Send(1027, MailList(a));
                    break;
                case 1028:
                    foreach (var x in a.Mails.Where(x => x.state == 0)) { a.Money += x.gold; x.state = 1; }
                    c.Send(1027, MailList(a));
                    c.Send(1007, Gold(a));
                    break;
                case 1029:
                {
                    // Reading a mail takes its gold (the client shows the attachment only while unread).
                    int id = Read<CReadOneMailProto>(body).id;
                    var x = a.Mails.Find(y => y.id == id);
                    if (x == null) break;
                    bool claim = x.state == 0 && x.gold > 0;
                    x.state = 1;
                    if (claim) a.Money += x.gold;
                    c.Send(1029, new SReadOneMailProto { mailData = x });
                    if (claim) c.Send(1007, Gold(a));
                    break;
                }
                case 1030: c.Send(1027, MailList(a)); break;
                case 1031:
                    a.PicUrl = Read<CChangeHeadURLProto>(body).url ?? "";
                    c.Send(1031, new SChangeHeadURLProto { result = true, url = a.PicUrl });
                    break;
                default: Console.WriteLine("request " + cmd + " has no answer here"); break;
            }
        }

        void Login(Conn c, CloginProto m)
        {
            bool guest = m.pid == "guest_android" || string.IsNullOrEmpty(m.openId);
            string key = m.pid + "/" + (guest ? m.did : m.openId);
            Account a;
            bool created = !accounts.TryGetValue(key, out a);
            if (created)
            {
                int n = ++nextSid;
                a = new Account { Sid = "s" + n, CreateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString() };
                a.UserName = guest ? "游客" + n : !string.IsNullOrEmpty(m.nickName) ? m.nickName : "玩家" + n;
                var first = SkinRows().Where(r => r.Item1 != 9999).OrderBy(r => r.Item2).ThenBy(r => r.Item1).FirstOrDefault();
                a.SkinInUse = first != null ? first.Item1 : 10001;
                a.Skins.Add(a.SkinInUse);
                NewMail(a, "欢迎来到坦克世界", "送你一份见面礼，请查收。", 200);
                NewMail(a, "游戏公告", "每天签到可以领取奖励。", 0);
                NewMail(a, "温馨提示", "在排行榜上可以看到你的最好成绩。", 0);
                accounts[key] = a;
            }
            if (a.PicUrl.Length == 0 && !string.IsNullOrEmpty(m.figureUrl)) a.PicUrl = m.figureUrl;
            LeaveRound(c);
            c.Acc = a;
            var w = Ranked(true); var h = Ranked(false);
            TodayBest();
            c.Send(1000, new SloginProto
            {
                sid = a.Sid, maxWeight = a.MaxWeight, maxKill = a.MaxKill, userName = a.UserName, uName = a.UName,
                chTime = RenameWaitMs(a), wRank = Pos(w, a).ToString(), hRank = Pos(h, a).ToString(),
                skin = a.SkinInUse, money = a.Money, inherit = inheritNext ? 1 : 0, sex = a.Sex, location = a.Location,
                bestN = bestName, bestW = bestWeight, signInData = SignData(a), isCreateTime = created ? 1 : 0,
                createTime = a.CreateTime, uuid = a.Sid, picUrl = a.PicUrl,
            });
            inheritNext = false;
            Console.WriteLine("login " + key + " -> " + a.Sid + (created ? " (new)" : ""));
        }

        /// <summary>skin.txt rows (id, gold), read at each use since the data files may come later.</summary>
        List<Tuple<int, int>> SkinRows()
        {
            var rows = new List<Tuple<int, int>>();
            string f = Path.Combine(data, "skin.txt");
            if (!File.Exists(f)) return rows;
            foreach (var line in File.ReadAllLines(f).Skip(1))
            {
                var col = line.Split(',');
                int id, gold;
                if (col.Length >= 3 && int.TryParse(col[0].Trim(), out id) && int.TryParse(col[2].Trim(), out gold))
                    rows.Add(Tuple.Create(id, gold));
            }
            return rows;
        }

        /// <summary>Gives the day's reward from signReward.txt (rows after the defaults line:
        /// id,tips,reward,number; reward "jinbi" is gold, "pifu&lt;id&gt;" a skin).</summary>
        void SignReward(Account a, int day)
        {
            string f = Path.Combine(data, "signReward.txt");
            if (!File.Exists(f)) { a.Money += 100; return; }
            foreach (var line in File.ReadAllLines(f).Skip(2))
            {
                var col = line.Split(',');
                int number, skin;
                if (col.Length < 4 || col[0].Trim() != day.ToString() || !int.TryParse(col[3].Trim(), out number)) continue;
                string reward = col[2].Trim();
                if (reward == "jinbi") a.Money += number;
                else if (reward.StartsWith("pifu") && int.TryParse(reward.Substring(4), out skin) && !a.Skins.Contains(skin)) a.Skins.Add(skin);
                return;
            }
        }

        MailDataMsgProto NewMail(Account a, string title, string content, int gold)
        {
            var m = new MailDataMsgProto { id = nextMail++, title = title, content = content, gold = gold, rewards = "", state = 0, sendTime = DateTime.Now.Ticks };
            a.Mails.Add(m);
            return m;
        }

        static SRefreshAllMailProto MailList(Account a)
        {
            var r = new SRefreshAllMailProto();
            r.mailData.AddRange(a.Mails);
            return r;
        }

        static SRefreshGoldInfoProto Gold(Account a) { return new SRefreshGoldInfoProto { gold = a.Money }; }

        static SSkinViewProto SkinView(Account a)
        {
            var r = new SSkinViewProto { money = a.Money };
            foreach (int id in a.Skins) r.skinList.Add(new SkinDataProto { skinId = id, state = id == a.SkinInUse ? 1 : 0 });
            return r;
        }

        static SignInMsgDataProto SignData(Account a)
        {
            var now = DateTime.Now;
            bool thisMonth = a.LastSign.Year == now.Year && a.LastSign.Month == now.Month;
            return new SignInMsgDataProto { todayIsSign = a.LastSign.Date == now.Date, monthSignDays = thisMonth ? a.SignDays : 0 };
        }

        static long RenameWaitMs(Account a)
        {
            if (a.LastRename == default(DateTime)) return 0;
            return Math.Max(0, (long)(a.LastRename.AddDays(1) - DateTime.Now).TotalMilliseconds);
        }

        static void ShareDay(Account a)
        {
            if (a.ShareDay != DateTime.Today) { a.ShareDay = DateTime.Today; a.ShareToday = 0; }
        }

        void TodayBest()
        {
            if (bestDay != DateTime.Today) { bestDay = DateTime.Today; bestName = ""; bestWeight = 0; }
        }

        List<Account> Ranked(bool weight)
        {
            return accounts.Values.Where(x => x.HasResult).OrderByDescending(x => weight ? x.MaxWeight : x.MaxKill).ToList();
        }

        static int Pos(List<Account> list, Account a) { int i = list.IndexOf(a); return i < 0 ? -1 : i + 1; }

        SViewRankProto RankView(Account a)
        {
            var w = Ranked(true); var h = Ranked(false);
            var r = new SViewRankProto
            {
                myWRank = Pos(w, a), myHRank = Pos(h, a), myMaxWeight = a.MaxWeight, myMaxKill = a.MaxKill,
                myGlobalWRankRate = Rate(w, a), myGlobalHRankRate = Rate(h, a),
            };
            for (int i = 0; i < w.Count && i < 50; i++) r.wRank.Add(Row(w[i], i + 1, w[i].MaxWeight));
            for (int i = 0; i < h.Count && i < 50; i++) r.hRank.Add(Row(h[i], i + 1, h[i].MaxKill));
            return r;
        }

        /// <summary>Share of ranked players this one is ahead of, as "NN.NN" (PanelRank cuts it to one decimal).</summary>
        static string Rate(List<Account> list, Account a)
        {
            int i = list.IndexOf(a);
            double p = i < 0 ? 0 : 100.0 * (list.Count - 1 - i) / list.Count;
            return p.ToString("0.00", CultureInfo.InvariantCulture);
        }

        static RankDataProto Row(Account a, int rank, int value)
        {
            return new RankDataProto { userName = a.Name, uin = a.Sid, picUrl = a.PicUrl, rank = rank, rankData = value };
        }
    }
}
