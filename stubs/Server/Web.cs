// Stand-in for the web services the client calls: the notice (which also names the game server's
// address), WeChat's and QQ's sign-in APIs, the share link and images. A tiny HTTP/1.1 server,
// GET only, on 127.0.0.1. The engine stand-in forwards http(s)://<host>/<path>?<query> to
// http://127.0.0.1:<port>/<host>/<path>?<query>, so requests are told apart by host and path.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace TankServer
{
    public sealed partial class GameServer
    {
        static readonly byte[] BlankPng = MakePng();

        void HttpLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = http.AcceptTcpClient(); } catch (Exception) { return; }
                Background(() => HttpServe(client));
            }
        }

        void HttpServe(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var s = client.GetStream();
                    s.ReadTimeout = 5000;
                    var head = new List<byte>();
                    int b;
                    while ((b = s.ReadByte()) >= 0 && head.Count < 16384)
                    {
                        head.Add((byte)b);
                        int n = head.Count;
                        if (n >= 4 && head[n - 4] == '\r' && head[n - 3] == '\n' && head[n - 2] == '\r' && head[n - 1] == '\n') break;
                    }
                    var first = Encoding.ASCII.GetString(head.ToArray()).Split('\r')[0].Split(' ');
                    if (first.Length < 2) return;
                    int status = 405;
                    string type = "text/plain; charset=utf-8";
                    byte[] body = Encoding.UTF8.GetBytes("GET only");
                    if (first[0] == "GET") Answer(first[1], out status, out type, out body);
                    string reason = status == 200 ? "OK" : status == 404 ? "Not Found" : "Method Not Allowed";
                    var header = "HTTP/1.1 " + status + " " + reason + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                    s.Write(Encoding.ASCII.GetBytes(header));
                    s.Write(body);
                }
                catch (Exception) { }
            }
        }

        void Answer(string target, out int status, out string type, out byte[] body)
        {
            int q = target.IndexOf('?');
            string path = (q < 0 ? target : target.Substring(0, q)).TrimStart('/');
            var query = new Dictionary<string, string>();
            if (q >= 0)
                foreach (var pair in target.Substring(q + 1).Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    string k = eq < 0 ? pair : pair.Substring(0, eq), v = eq < 0 ? "" : pair.Substring(eq + 1);
                    query[Uri.UnescapeDataString(k.Replace('+', ' '))] = Uri.UnescapeDataString(v.Replace('+', ' '));
                }
            Func<string, string> arg = k => { string v; return query.TryGetValue(k, out v) ? v : ""; };

            status = 200;
            type = "application/json; charset=utf-8";
            object json;
            switch (path)
            {
                case "notice.example/gonggao":
                    json = new
                    {
                        gonggao = new { title = "公告", contents = "欢迎来到坦克大作战！每天签到领取金币，邮箱里有见面礼。" },
                        url = "127.0.0.1:" + TcpPort, version = "1.0", apkUrl = "", updateMessage = "",
                    };
                    break;
                case "api.weixin.qq.com/sns/oauth2/access_token":
                    // Any non-empty code succeeds here, however often it is sent, and appid,
                    // secret and grant_type are ignored, whereas WeChat accepts a code only once
                    // and only for a few minutes. The openid is taken from a hash of the code, so
                    // the same code always gives the same user.
                    json = arg("code").Length == 0 ? (object)new { errcode = 40029, errmsg = "invalid code" } : WxAccess("wx" + Hash(arg("code")), DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                    break;
                case "api.weixin.qq.com/sns/oauth2/refresh_token":
                {
                    // The refresh token ("rt_<openid>.<issued>") lives 30 days from the grant; refreshing keeps it.
                    string[] rt = arg("refresh_token").Split('.');
                    long issued;
                    if (rt.Length != 2 || !rt[0].StartsWith("rt_wx") || !long.TryParse(rt[1], out issued)) json = new { errcode = 40030, errmsg = "invalid refresh_token" };
                    else if (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - issued > 30 * 86400) json = new { errcode = 42002, errmsg = "refresh_token timeout" };
                    else json = WxAccess(rt[0].Substring(3), issued);
                    break;
                }
                case "api.weixin.qq.com/sns/userinfo":
                {
                    string openid = arg("openid");
                    // In this stub the token is checked only against its openid and never expires,
                    // while WeChat rejects an access token once its expires_in of 7200 seconds has
                    // passed.
                    if (openid.Length == 0 || arg("access_token") != "at_" + openid) { json = new { errcode = 40001, errmsg = "invalid credential, access_token is invalid" }; break; }
                    json = new
                    {
                        openid, nickname = "微信用户" + Tail(openid), sex = "1", province = "", city = "", country = "CN",
                        headimgurl = "http://cdn.example/head/" + openid + ".png", privilege = "", unionid = "u" + openid,
                    };
                    break;
                }
                case "graph.qq.com/user/get_user_info":
                {
                    string openid = arg("openid");
                    // Any non-empty access_token passes here and oauth_consumer_key is ignored,
                    // while QQ checks both the token and the app's key.
                    if (openid.Length == 0 || arg("access_token").Length == 0) { json = new { ret = -1, msg = "client request's parameters are invalid" }; break; }
                    json = new
                    {
                        ret = 0, msg = "", nickname = "QQ用户" + Tail(openid),
                        figureurl_qq_1 = "http://cdn.example/head/" + openid + "_50.png",
                        figureurl_qq_2 = "http://cdn.example/head/" + openid + "_100.png",
                    };
                    break;
                }
                case "share":
                {
                    // The link SShareInfoProto hands out; each visit counts for the sharer.
                    lock (gate)
                    {
                        var a = accounts.Values.FirstOrDefault(x => x.Sid == arg("sid"));
                        if (a != null) { ShareDay(a); a.ShareToday++; a.ShareAll++; }
                    }
                    type = "text/html; charset=utf-8";
                    body = Encoding.UTF8.GetBytes("<html><body>坦克大作战</body></html>");
                    return;
                }
                default:
                    if (path.EndsWith(".png", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase))
                    {
                        type = "image/png";
                        body = BlankPng;
                        return;
                    }
                    status = 404;
                    type = "text/plain; charset=utf-8";
                    body = Encoding.UTF8.GetBytes("not found: " + path);
                    return;
            }
            body = JsonSerializer.SerializeToUtf8Bytes(json, json.GetType());
        }

        static object WxAccess(string openid, long issued)
        {
            return new { access_token = "at_" + openid, expires_in = 7200, refresh_token = "rt_" + openid + "." + issued, openid, scope = "snsapi_userinfo" };
        }

        static string Hash(string s)
        {
            return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(s))).Substring(0, 16).ToLowerInvariant();
        }

        static string Tail(string s) { return s.Length > 4 ? s.Substring(s.Length - 4) : s; }

        /// <summary>A 1x1 transparent RGBA PNG.</summary>
        static byte[] MakePng()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            PngChunk(png, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(new byte[] { 0, 0, 0, 0, 0 });
            PngChunk(png, "IDAT", z.ToArray());
            PngChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void PngChunk(Stream s, string type, byte[] data)
        {
            var td = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (byte x in td)
            {
                crc ^= x;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            crc = ~crc;
            s.Write(BigEndian((uint)data.Length));
            s.Write(td);
            s.Write(BigEndian(crc));
        }

        static byte[] BigEndian(uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
    }
}
