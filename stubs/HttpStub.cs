// Stand-ins for the HTTP services: the organisation service (getOrgInfo, from data/org.json), the
// POS service (/Pos/PosMain QueryHy and CheckHyMm, the print data posSaleDay and ywNoJzDetail, from
// the stand-in's POS database) and a host of sample pictures (any .jpg/.jpeg path).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace stubs
{
    public class HttpStub
    {
        readonly SqlEngine db;
        readonly JObject orgs;

        static readonly string[] PayKinds = { "xyk", "ng", "ngq", "xj", "hyk", "wx", "ali", "yhe", "jdj", "dj", "gwq", "jfje",
            "cz", "czssxj", "zkje", "zdyzf", "zdyzf1", "zdyzf2", "zdyzf3", "zdyzf4", "zdyzf5" };

        public HttpStub(SqlEngine db, string orgFile)
        {
            this.db = db;
            orgs = JObject.Parse(File.ReadAllText(orgFile));
        }

        /// <summary>Listens on each prefix; an https prefix takes its certificate from ~/.config/.mono/httplistener.</summary>
        public void Start(params string[] prefixes)
        {
            foreach (string prefix in prefixes)
            {
                var l = new HttpListener();
                l.Prefixes.Add(prefix);
                try { l.Start(); }
                catch (Exception e) { Console.Error.WriteLine("HTTP stand-in: " + prefix + ": " + e.Message); continue; }
                new Thread(() =>
                {
                    while (true)
                    {
                        var ctx = l.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
                    }
                }) { IsBackground = true }.Start();
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            try
            {
                string path = ctx.Request.Url.AbsolutePath;
                if (path.EndsWith(".jpg") || path.EndsWith(".jpeg"))
                {
                    Reply(ctx, SampleImage(), "image/jpeg");
                    return;
                }
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                JObject req = body.Trim().Length > 0 ? JObject.Parse(body) : new JObject();
                JObject res;
                if (path == "/api/app/getOrgInfo") res = OrgInfo(req);
                else if (path == "/Pos/PosMain" && (string)req["method"] == "QueryHy") res = QueryHy(req);
                else if (path == "/Pos/PosMain" && (string)req["method"] == "CheckHyMm") res = CheckHyMm(req);
                else if (path == "/api/ywMxPrintCommon/posSaleDay") res = PosSaleDay(req);
                else if (path == "/api/ywMxPrintCommon/ywNoJzDetail") res = YwNoJzDetail(req);
                else res = new JObject { ["code"] = "404", ["message"] = "no such service: " + path };
                Reply(ctx, Encoding.UTF8.GetBytes(res.ToString()), "application/json;charset=UTF-8");
            }
            catch (Exception e)
            {
                Reply(ctx, Encoding.UTF8.GetBytes(new JObject { ["code"] = "500", ["message"] = e.Message }.ToString()), "application/json;charset=UTF-8");
            }
        }

        static void Reply(HttpListenerContext ctx, byte[] data, string type)
        {
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }

        static byte[] SampleImage()
        {
            using (var bmp = new Bitmap(60, 40))
            using (var g = Graphics.FromImage(bmp))
            using (var ms = new MemoryStream())
            {
                g.Clear(Color.SteelBlue);
                g.FillEllipse(Brushes.White, 20, 10, 20, 20);
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        JObject OrgInfo(JObject req)
        {
            var org = orgs[(string)req["sixCode"] ?? ""] as JObject;
            if (org == null) return new JObject { ["code"] = "404", ["message"] = "企业编码不存在：" + req["sixCode"] };
            return new JObject { ["code"] = "200", ["message"] = "", ["body"] = org };
        }

        List<Dictionary<string, object>> Query(string sql, params object[] nameValues)
        {
            var pars = new Dictionary<string, object>();
            for (int i = 0; i < nameValues.Length; i += 2) pars[(string)nameValues[i]] = nameValues[i + 1];
            SqlResult r = db.Execute(sql, pars).Last();
            return r.Rows.Select(row => r.Names.Select((n, i) => new { n, v = row[i] }).ToDictionary(x => x.n, x => x.v)).ToList();
        }

        static string Text(object v)
        {
            if (v == null || v is DBNull) return "";
            if (v is double || v is decimal) return Convert.ToDecimal(v).ToString("0.00", CultureInfo.InvariantCulture);
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        JObject QueryHy(JObject req)
        {
            string kh = (string)req["kh"] ?? "";
            var rows = Query(@"SELECT a.hyh, j.hyzk, j.zszkl, a.bkbm, b.bmmc AS bkbmname, a.img, k.kh, a.dh, a.xm,
                    CASE a.xb WHEN '1' THEN N'男' ELSE N'女' END AS xbname,
                    CASE k.klx WHEN '1' THEN N'普通卡' ELSE N'储值卡' END AS klxname,
                    k.dqye, k.kzt, j.xj, k.dqjf, j.zkfsmc, k.hyjb, j.zkfs, k.klx, a.xb
                FROM da_hy_hyda_kmx k JOIN da_hy_hyda a ON a.hyh = k.hyh
                LEFT JOIN da_hy_hyjb j ON j.bh = k.hyjb LEFT JOIN da_bmda b ON b.bmbh = a.bkbm
                WHERE k.kh = @kh OR a.dh = @kh OR a.hyh = @kh OR a.xm LIKE @like ORDER BY k.kh", "@kh", kh, "@like", "%" + kh + "%");
            if (kh == "" || rows.Count == 0) return new JObject { ["code"] = "N", ["message"] = "没有找到会员：" + kh };
            var body = new JArray();
            foreach (var r in rows) body.Add(new JObject(r.Select(p => new JProperty(p.Key, Text(p.Value)))));
            return new JObject { ["code"] = "Y", ["message"] = "", ["body"] = body };
        }

        JObject CheckHyMm(JObject req)
        {
            var rows = Query("SELECT kh FROM da_hy_hyda_kmx WHERE hyh = @hyh AND klx <> '1' AND mm = @mm",
                "@hyh", (string)req["hyh"] ?? "", "@mm", (string)req["mm"] ?? "");
            return rows.Count > 0 ? new JObject { ["code"] = "Y", ["message"] = "" }
                : new JObject { ["code"] = "N", ["message"] = "会员密码错误" };
        }

        JObject PosSaleDay(JObject req)
        {
            string bmbh = (string)req["bmbh"] ?? "", jqbh = (string)req["jqbh"] ?? "", rq = SqlEngine.NormalizeDate((string)req["rq"] ?? "");
            var bm = Query("SELECT bmmc FROM da_bmda WHERE bmbh = @bmbh", "@bmbh", bmbh);
            if (bm.Count == 0) return new JObject { ["code"] = "404", ["message"] = "部门不存在：" + bmbh };
            const string day = "z.bmbh = @bmbh AND z.jqbh = @jqbh AND CONVERT(DATE, z.rq) = @rq";
            var sum = Query("SELECT COUNT(DISTINCT z.jyh) AS jycs, SUM(m.sl) AS sl, SUM(m.xsje) AS zje FROM yw_pos_zb z JOIN yw_pos_mx m ON m.jyh = z.jyh WHERE " + day,
                "@bmbh", bmbh, "@jqbh", jqbh, "@rq", rq)[0];
            var kdr = Query("SELECT DISTINCT y.ygmc FROM yw_pos_zb z JOIN da_ygda y ON y.ygbh = z.skyh WHERE " + day, "@bmbh", bmbh, "@jqbh", jqbh, "@rq", rq);
            var byj = Query("SELECT SUM(byj) AS byj FROM yw_pos_byj WHERE bmbh = @bmbh AND jqbh = @jqbh AND rq = @rq", "@bmbh", bmbh, "@jqbh", jqbh, "@rq", rq)[0];
            var body = new JObject
            {
                ["bmmc"] = Text(bm[0]["bmmc"]),
                ["jycs"] = Text(sum["jycs"]),
                ["rq"] = rq,
                ["sl"] = sum["sl"] is DBNull ? "0" : Text(sum["sl"]),
                ["zje"] = Money(sum["zje"]),
                ["kdr"] = string.Join(",", kdr.Select(k => Text(k["ygmc"]))),
                ["zl"] = "0.00",
                ["byj"] = Money(byj["byj"]),
            };
            var paid = Query("SELECT s.skfs, SUM(s.skje) AS je, MAX(c.csmc) AS mc FROM yw_pos_sk s JOIN yw_pos_zb z ON z.jyh = s.jyh LEFT JOIN da_qj_csb c ON c.csfl = 'SKFS' AND c.csbh = s.skfs WHERE " + day + " GROUP BY s.skfs",
                "@bmbh", bmbh, "@jqbh", jqbh, "@rq", rq);
            foreach (string kind in PayKinds)
            {
                var p = paid.FirstOrDefault(x => Text(x["skfs"]) == kind);
                body[kind] = p == null ? "0.00" : Money(p["je"]);
                body[kind + "mc"] = p == null || p["mc"] is DBNull ? kind : Text(p["mc"]);
            }
            return new JObject { ["code"] = "200", ["message"] = "", ["body"] = body };
        }

        static string Money(object v)
        {
            return v == null || v is DBNull ? "0.00" : Convert.ToDecimal(v).ToString("0.00", CultureInfo.InvariantCulture);
        }

        JObject YwNoJzDetail(JObject req)
        {
            string pzh = (string)req["pzh"] ?? "";
            var head = Query(@"SELECT z.jyh, z.rq, b.bmmc, y.ygmc AS kdr, z.bzxx, z.hykh, z.hyjf, h.xm AS hymc, k.dqjf, k.dqye
                FROM yw_pos_zb z LEFT JOIN da_bmda b ON b.bmbh = z.bmbh LEFT JOIN da_ygda y ON y.ygbh = z.skyh
                LEFT JOIN da_hy_hyda h ON h.hyh = z.hyh LEFT JOIN da_hy_hyda_kmx k ON k.kh = z.hykh WHERE z.jyh = @pzh", "@pzh", pzh);
            if (head.Count == 0) return new JObject { ["code"] = "404", ["message"] = "单据不存在：" + pzh };
            var h0 = head[0];
            var lines = Query(@"SELECT m.spkh, d.ksmc, d.jldw, m.ysbh, y.ysmc, x.bxmc, m.cm, m.sl, m.lsj, m.zkl, m.xsje, g.ygmc
                FROM yw_pos_mx m LEFT JOIN da_sp_spda d ON d.spkh = m.spkh LEFT JOIN da_sp_ysda y ON y.yslsh = m.yslsh
                LEFT JOIN da_sp_bxda x ON x.bxbh = m.bxbh LEFT JOIN da_ygda g ON g.ygbh = m.yyyh WHERE m.jyh = @pzh ORDER BY m.xh", "@pzh", pzh);
            var sk = Query(@"SELECT s.skje, c.csmc FROM yw_pos_sk s LEFT JOIN da_qj_csb c ON c.csfl = 'SKFS' AND c.csbh = s.skfs WHERE s.jyh = @pzh", "@pzh", pzh);
            decimal zje = lines.Sum(l => Convert.ToDecimal(l["xsje"]));
            decimal lsje = lines.Sum(l => Convert.ToDecimal(l["lsj"]) * Convert.ToInt32(l["sl"]));
            var sklb = new JArray(sk.Select(s => new JObject { ["mc"] = Text(s["csmc"]), ["val"] = Money(s["skje"]) }));
            sklb.Add(new JObject { ["mc"] = "合计", ["val"] = Money(sk.Sum(s => Convert.ToDecimal(s["skje"]))) });
            var list = new JArray();
            foreach (var g in lines.GroupBy(l => Text(l["spkh"]) + "|" + Text(l["ysbh"])))
            {
                var f = g.First();
                int sl = g.Sum(l => Convert.ToInt32(l["sl"]));
                decimal je = g.Sum(l => Convert.ToDecimal(l["xsje"]));
                list.Add(new JObject
                {
                    ["spkh"] = Text(f["spkh"]), ["spkm"] = Text(f["ksmc"]), ["ysmc"] = Text(f["ysmc"]), ["jldw"] = Text(f["jldw"]),
                    ["khsl"] = sl.ToString(), ["khje"] = Money(je), ["lsj"] = Money(f["lsj"]), ["zkl"] = Money(f["zkl"]),
                    ["jj"] = Money(sl == 0 ? 0 : je / sl),
                    ["detailList"] = new JArray(g.Select(l => new JObject
                    {
                        ["ysbxcm"] = Text(l["ysmc"]) + "/" + Text(l["bxmc"]) + "/" + Text(l["cm"]),
                        ["sl"] = Text(l["sl"]), ["lsj"] = Money(l["lsj"]), ["zkl"] = Money(l["zkl"]),
                        ["jsj"] = Money(Convert.ToDecimal(l["xsje"]) / Convert.ToInt32(l["sl"])), ["je"] = Money(l["xsje"]),
                    })),
                });
            }
            var body = new JObject
            {
                ["pzh"] = Text(h0["jyh"]), ["kdrq"] = Text(h0["rq"]), ["bmmc"] = Text(h0["bmmc"]), ["kdr"] = Text(h0["kdr"]),
                ["cgy"] = string.Join(",", lines.Select(l => Text(l["ygmc"])).Distinct()), ["bzxx"] = Text(h0["bzxx"]),
                ["zje"] = Money(zje), ["zsl"] = lines.Sum(l => Convert.ToInt32(l["sl"])).ToString(), ["zl"] = "0.00",
                ["yhje"] = Money(lsje - zje), ["hykh"] = Text(h0["hykh"]), ["hymc"] = Text(h0["hymc"]),
                ["hyjf"] = h0["hykh"] is DBNull || Text(h0["hykh"]) == "" ? "0" : Convert.ToInt32(h0["hyjf"]).ToString(),
                ["dqjf"] = h0["dqjf"] is DBNull ? "0" : Convert.ToInt32(h0["dqjf"]).ToString(), ["hyczkye"] = Money(h0["dqye"]),
                ["orderURL"] = "", ["shopURL"] = "", ["sklb"] = sklb, ["list"] = list,
            };
            return new JObject { ["code"] = "200", ["message"] = "", ["body"] = body };
        }
    }
}
