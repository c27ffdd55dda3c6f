// Stand-in for the report server the add-in talks to; serves the contract in shared/server-api.md
// over JSON/HTTP on http://127.0.0.1:{port}/, computing every answer from data.json (in memory).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalneTor.Stubs
{
    /// <summary>Runs the stand-in: <c>Server.exe [port]</c> (default 8080) until the process is stopped.</summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8080;
            var server = new ReportServer(ReportServer.DefaultDataFile);
            server.Start(port);
            Console.WriteLine("Report server stand-in on http://127.0.0.1:" + port + "/ (user admin / admin123)");
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }

    /// <summary>
    /// The report server stand-in: an HttpListener on 127.0.0.1 answering the add-in's endpoints
    /// with the envelope {"code":20000,"message","data":{...}}; failures use code 50000.
    /// </summary>
    public class ReportServer
    {
        private const int Ok = 20000, Error = 50000;
        private readonly CubeData data;
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly object sync = new object();
        private HttpListener listener;
        private Thread loop;

        /// <summary>data.json beside the server's assembly, whatever the working directory.</summary>
        public static string DefaultDataFile =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");

        /// <summary>Loads the data file; writes later stay in memory.</summary>
        public ReportServer(string dataFile)
        {
            data = CubeData.Load(dataFile);
        }

        /// <summary>Starts listening on http://127.0.0.1:{port}/ and returns at once.</summary>
        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            loop = new Thread(Accept) { IsBackground = true, Name = "ReportServer" };
            loop.Start();
        }

        /// <summary>Stops listening and waits for the accept loop to end.</summary>
        public void Stop()
        {
            if (listener == null) return;
            listener.Stop();
            listener.Close();
            loop.Join(2000);
            listener = null;
        }

        private void Accept()
        {
            var l = listener;
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); }
                catch (Exception) { break; } // the listener was stopped
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            int code = Ok;
            string message = "成功";
            JObject result;
            try
            {
                string body;
                using (var reader = new StreamReader(req.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                lock (sync)
                    result = Route(req.HttpMethod, req.Url.AbsolutePath, req.QueryString, body, req.Headers["M-TOKEN"]);
            }
            catch (Failure f) { code = Error; message = f.Message; result = new JObject(); }
            catch (JsonException) { code = Error; message = "请求格式错误"; result = new JObject(); }
            catch (Exception e) { code = Error; message = "服务器错误: " + e.Message; result = new JObject(); }
            Console.WriteLine("{0} {1} -> {2} {3}", req.HttpMethod, req.Url.PathAndQuery, code, code == Ok ? "" : message);

            var reply = new JObject { ["code"] = code, ["message"] = message, ["data"] = result };
            var bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            try
            {
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception) { } // the client went away
        }

        /// <summary>Checks the token (except for login) and dispatches on method and path.</summary>
        private JObject Route(string method, string path, NameValueCollection query, string body, string token)
        {
            if (method == "POST" && path == "/user/login")
                return Login(body);
            if (string.IsNullOrEmpty(token) || !tokens.Contains(token))
                throw new Failure("登录已失效，请重新登录");
            switch (method + " " + path)
            {
                case "GET /dimension/list":
                    return Items(data.Dimensions.Select(DimensionJson));
                case "GET /factTableGroup/getAll":
                    return Items(data.Groups.Select(GroupJson));
                case "GET /factTable/getSimpleList":
                    return new JObject { ["list"] = new JArray(data.Tables.Select(Info)) };
                case "GET /dimension/getDimensionByTableId":
                    var table = data.TableOf(data.TableOrView(IntParam(query, "tableId")));
                    return Items(table.DimensionIds.Select(id => DimensionJson(data.Dimension(id))));
                case "GET /dimension-attr/list":
                    return Items(data.Dimension(IntParam(query, "dimensionId")).Attributes
                        .Select(a => new JObject { ["id"] = a.Id, ["name"] = a.Name }));
                case "GET /factTable/getFactTableInfo":
                    return FactTableInfo(data.TableOrView(IntParam(query, "id")));
                case "GET /factTable/getElements":
                    var dim = data.Dimension(IntParam(query, "dId"));
                    return Items(new[] { new JObject { ["id"] = dim.Id, ["label"] = dim.Name, ["children"] = WholeTree(dim) } });
                case "POST /factTable/modify":
                    return Modify(ParseObject(body));
                case "POST /factTable/getDatas":
                    return GetDatas(ParseObject(body));
                case "POST /element/queryElements":
                    return QueryElements(ParseObject(body));
                case "POST /fix-report/getPFFunctions":
                    return PfCells(body, false);
                case "POST /fix-report/writePFFunctionsValue":
                    return PfCells(body, true);
                default:
                    throw new Failure("接口不存在: " + method + " " + path);
            }
        }

        // ---- login -------------------------------------------------------------------------

        /// <summary>POST /user/login {"userName","password"} -> {"mainToken","refreshToken"}.</summary>
        private JObject Login(string body)
        {
            var o = ParseObject(body);
            string name = (string)o["userName"], password = (string)o["password"];
            if (!data.Users.Any(u => u.Name == name && u.Password == password))
                throw new Failure("用户名或密码错误");
            string main = Guid.NewGuid().ToString("N");
            tokens.Add(main);
            return new JObject { ["mainToken"] = main, ["refreshToken"] = Guid.NewGuid().ToString("N") };
        }

        // ---- tables, views and their layout ------------------------------------------------

        /// <summary>{"item":{"table","rows","columns","pages","dimensions"}} for a table or view.</summary>
        private JObject FactTableInfo(TableViewRec tv)
        {
            var table = data.TableOf(tv);
            data.LayoutOf(tv, out var rows, out var columns, out var pages);
            Func<AxisRec, JObject> onAxis = a =>
            {
                var d = data.Dimension(a.DimensionId);
                var tree = CubeData.AxisTree(d, a.SelElementIds);
                return Ftd(d, new JArray(tree.Select(AxisJson)), tree.SelectMany(n => n.Flatten()).Select(n => n.Element));
            };
            Func<AxisRec, JObject> onPage = a =>
            {
                var d = data.Dimension(a.DimensionId);
                return Ftd(d, WholeTree(d), a.SelElementIds.Select(id => d.AllElements().First(e => e.Id == id)));
            };
            return new JObject
            {
                ["item"] = new JObject
                {
                    ["table"] = Info(tv),
                    ["rows"] = new JArray(rows.Select(onAxis)),
                    ["columns"] = new JArray(columns.Select(onAxis)),
                    ["pages"] = new JArray(pages.Select(onPage)),
                    ["dimensions"] = new JArray(table.DimensionIds.Select(id => Ftd(data.Dimension(id), WholeTree(data.Dimension(id)), new ElementRec[0]))),
                }
            };
        }

        /// <summary>POST /factTable/modify: saves a view's rows, columns and pages with their selections.</summary>
        private JObject Modify(JObject body)
        {
            var tv = data.TableOrView(IntOf(body["table"]?["id"], "table.id"));
            if (!(tv is ViewRec view))
                throw new Failure("只能修改视图");
            var table = data.TableOf(view);
            var seen = new HashSet<int>();
            var axes = new List<List<AxisRec>>();
            foreach (var (key, title) in new[] { ("rows", "行"), ("columns", "列"), ("pages", "页") })
            {
                var list = new List<AxisRec>();
                foreach (var ftd in (body[key] as JArray) ?? new JArray())
                {
                    var d = data.Dimension(IntOf(ftd["id"], key + ".id"));
                    if (!table.DimensionIds.Contains(d.Id))
                        throw new Failure("维度不属于该表: " + d.Name);
                    if (!seen.Add(d.Id))
                        throw new Failure("维度重复: " + d.Name);
                    var ids = ((ftd["selElementIds"] as JArray) ?? new JArray()).Select(t => (int)t).Where(id => id != -1).Distinct().ToList();
                    foreach (var id in ids)
                        if (!d.AllElements().Any(e => e.Id == id))
                            throw new Failure("元素不存在: " + id);
                    list.Add(new AxisRec { DimensionId = d.Id, SelElementIds = ids });
                }
                if (list.Count == 0)
                    throw new Failure(title + "维度为空");
                axes.Add(list);
            }
            var missing = table.DimensionIds.FirstOrDefault(id => !seen.Contains(id));
            if (missing != 0)
                throw new Failure("缺少维度: " + data.Dimension(missing).Name);
            view.Rows = axes[0];
            view.Columns = axes[1];
            view.Pages = axes[2];
            view.GmtModified = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return new JObject();
        }

        // ---- the data grid -----------------------------------------------------------------

        /// <summary>POST /factTable/getDatas {"id","pages"} -> {"data":[Sheet],"pages":[FTD]}.</summary>
        private JObject GetDatas(JObject body)
        {
            var tv = data.TableOrView(IntOf(body["id"], "id"));
            var table = data.TableOf(tv);
            data.LayoutOf(tv, out var rows, out var columns, out var pages);

            // The page element: the posted page's first selection, else the stored one, else the first element.
            var pageElements = new Dictionary<int, ElementRec>();
            var pagesJson = new JArray();
            foreach (var p in pages)
            {
                var d = data.Dimension(p.DimensionId);
                var posted = ((body["pages"] as JArray) ?? new JArray()).FirstOrDefault(x => (int?)x["id"] == d.Id);
                var postedIds = posted?["selElementIds"] as JArray;
                int id = postedIds != null && postedIds.Count > 0 ? (int)postedIds[0]
                    : p.SelElementIds.Count > 0 ? p.SelElementIds[0] : d.AllElements().First().Id;
                var e = d.AllElements().FirstOrDefault(x => x.Id == id) ?? throw new Failure("页面元素不存在: " + id);
                pageElements[d.Id] = e;
                pagesJson.Add(Ftd(d, WholeTree(d), new[] { e }, e.Label));
            }

            // Each axis dimension's list of elements in axis order, then the tuples (first dimension outermost).
            Func<AxisRec, List<ElementRec>> axisList = a =>
                CubeData.AxisTree(data.Dimension(a.DimensionId), a.SelElementIds).SelectMany(n => n.Flatten()).Select(n => n.Element).ToList();
            var rowLists = rows.Select(axisList).ToList();
            var colLists = columns.Select(axisList).ToList();
            var rowTuples = Product(rowLists);
            var colTuples = Product(colLists);
            int C = colLists.Count, R = rowLists.Count;

            var sheetRows = new JObject { ["len"] = C + rowTuples.Count };
            Func<int, JObject> cellsOf = r =>
            {
                var key = r.ToString(CultureInfo.InvariantCulture);
                if (sheetRows[key] == null) sheetRows[key] = new JObject { ["cells"] = new JObject() };
                return (JObject)sheetRows[key]["cells"];
            };
            // Column headers: row k holds column dimension k, a cell where its element's block starts.
            for (int k = 0; k < C; k++)
            {
                int block = BlockSize(colLists, k);
                for (int j = 0; j < colTuples.Count; j += block)
                    cellsOf(k)[(R + j).ToString(CultureInfo.InvariantCulture)] = Header(colTuples[j][k]);
            }
            for (int i = 0; i < rowTuples.Count; i++)
            {
                var cells = cellsOf(C + i);
                // Row headers: column k holds row dimension k.
                for (int k = 0; k < R; k++)
                    if (i % BlockSize(rowLists, k) == 0)
                        cells[k.ToString(CultureInfo.InvariantCulture)] = Header(rowTuples[i][k]);
                for (int j = 0; j < colTuples.Count; j++)
                {
                    var chosen = rowTuples[i].Concat(colTuples[j]).Concat(pageElements.Values).ToDictionary(e => e.Dimension.Id);
                    var tuple = table.DimensionIds.Select(id => chosen[id]).ToList();
                    cells[(R + j).ToString(CultureInfo.InvariantCulture)] = new JObject { ["text"] = Num(CubeData.Value(table, tuple)) };
                }
            }
            var sheet = new JObject
            {
                ["name"] = tv.Name,
                ["cols"] = new JObject { ["len"] = R + colTuples.Count },
                ["rows"] = sheetRows,
            };
            return new JObject { ["data"] = new JArray(sheet), ["pages"] = pagesJson };
        }

        /// <summary>All combinations of one element per list, the first list outermost.</summary>
        private static List<List<ElementRec>> Product(List<List<ElementRec>> lists)
        {
            var result = new List<List<ElementRec>> { new List<ElementRec>() };
            foreach (var list in lists)
                result = result.SelectMany(t => list.Select(e => t.Concat(new[] { e }).ToList())).ToList();
            return result;
        }

        /// <summary>How many tuples one element of axis k spans: the product of the deeper lists' lengths.</summary>
        private static int BlockSize(List<List<ElementRec>> lists, int k) =>
            lists.Skip(k + 1).Aggregate(1, (n, l) => n * l.Count);

        private static JObject Header(ElementRec e) => new JObject
        {
            ["text"] = e.Label, ["title"] = true, ["finalElement"] = e.IsLeaf, ["elementId"] = e.Id, ["dimensionId"] = e.Dimension.Id,
        };

        // ---- element queries ---------------------------------------------------------------

        /// <summary>
        /// POST /element/queryElements: the dimension's tree with siblings sorted by elementValue or
        /// sortIndex (asc/desc) and numbered depth first from 1; valueFilter gives a flat list of
        /// matches numbered from 1; index picks just the element with that number.
        /// </summary>
        private JObject QueryElements(JObject q)
        {
            var d = data.Dimension(IntOf(q["dimensionId"], "dimensionId"));
            bool byLabel = (string)q["orderName"] == "elementValue";
            bool desc = string.Equals((string)q["orderType"], "desc", StringComparison.OrdinalIgnoreCase);
            Func<IEnumerable<ElementRec>, IEnumerable<ElementRec>> sort = xs =>
                byLabel ? (desc ? xs.OrderByDescending(e => e.Label, StringComparer.OrdinalIgnoreCase) : xs.OrderBy(e => e.Label, StringComparer.OrdinalIgnoreCase))
                        : (desc ? xs.OrderByDescending(e => e.SortIndex) : xs.OrderBy(e => e.SortIndex));

            var numbered = new List<(ElementRec Element, JObject Json)>();
            Func<ElementRec, JObject> build = null;
            build = e =>
            {
                var jo = ElementJson(e, new JArray(), numbered.Count + 1);
                numbered.Add((e, jo));
                foreach (var c in sort(e.Children))
                    ((JArray)jo["children"]).Add(build(c));
                return jo;
            };
            var roots = sort(d.Elements).Select(build).ToList();

            string filter = (string)q["valueFilter"];
            List<JObject> items;
            if (!string.IsNullOrEmpty(filter))
            {
                items = numbered.Where(x => x.Element.Label.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select((x, i) => ElementJson(x.Element, new JArray(), i + 1)).ToList();
                if (q["index"] != null && q["index"].Type != JTokenType.Null)
                    items = items.Where(x => (int)x["index"] == (int)q["index"]).ToList();
            }
            else if (q["index"] != null && q["index"].Type != JTokenType.Null)
                items = numbered.Where(x => (int)x.Json["index"] == (int)q["index"]).Select(x => x.Json).ToList();
            else
                items = roots;
            return Items(items);
        }

        // ---- PF formulas -------------------------------------------------------------------

        /// <summary>
        /// The fix-report handlers: each posted cell {"pf","r","c",...} answers {"pf","r","c","v"}
        /// or, when refused, {"pf","r","c","ps":{"value":reason}}, in the order posted.
        /// </summary>
        private JObject PfCells(string body, bool write)
        {
            var posted = JToken.Parse(string.IsNullOrWhiteSpace(body) ? "[]" : body) as JArray ?? throw new Failure("请求格式错误");
            var cells = new JArray();
            foreach (var p in posted)
            {
                var cell = new JObject { ["pf"] = p["pf"], ["r"] = (int?)p["r"] ?? 0, ["c"] = (int?)p["c"] ?? 0 };
                try { cell["v"] = write ? WritePf((string)p["pf"]) : ReadPf((string)p["pf"]); }
                catch (Failure f) { cell["ps"] = new JObject { ["value"] = f.Message }; }
                cells.Add(cell);
            }
            return new JObject { ["cells"] = cells };
        }

        /// <summary>=pf("Table","label",...): the value at that tuple.</summary>
        private string ReadPf(string text)
        {
            var args = ParseCall(text, "pf");
            var (table, tuple) = Resolve(args[0], args.Skip(1).ToList());
            return Num(CubeData.Value(table, tuple));
        }

        /// <summary>=entrypf("value","Table","label",...): stores the number at that leaf tuple.</summary>
        private string WritePf(string text)
        {
            var args = ParseCall(text, "entrypf");
            if (args.Count < 2)
                throw new Failure("参数个数错误");
            var (table, tuple) = Resolve(args[1], args.Skip(2).ToList());
            var consolidated = tuple.FirstOrDefault(e => !e.IsLeaf);
            if (consolidated != null)
                throw new Failure("不能写入汇总元素: " + consolidated.Label);
            if (!double.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double value)
                || double.IsNaN(value) || double.IsInfinity(value))
                throw new Failure("不是数字: " + args[0]);
            table.Values[CubeData.Key(tuple)] = value;
            return Num(value);
        }

        /// <summary>A table by name and one element per table dimension by label, in the table's order.</summary>
        private (TableRec, List<ElementRec>) Resolve(string tableName, List<string> labels)
        {
            var table = data.Tables.FirstOrDefault(t => t.Name == tableName) ?? throw new Failure("表不存在: " + tableName);
            if (labels.Count != table.DimensionIds.Count)
                throw new Failure("参数个数错误: " + table.Name + " 需要 " + table.DimensionIds.Count + " 个元素");
            var tuple = new List<ElementRec>();
            for (int i = 0; i < labels.Count; i++)
                tuple.Add(data.Dimension(table.DimensionIds[i]).ByLabel(labels[i]) ?? throw new Failure("元素不存在: " + labels[i]));
            return (table, tuple);
        }

        /// <summary>
        /// Splits =name("a","b",...) into its arguments; "" inside a quoted argument is a quote,
        /// an unquoted argument runs to the next comma and is trimmed.
        /// </summary>
        private static List<string> ParseCall(string text, string expectedName)
        {
            string s = (text ?? "").Trim();
            if (s.StartsWith("=")) s = s.Substring(1);
            int open = s.IndexOf('('), end = s.Length - 1;
            if (open <= 0 || !s.EndsWith(")"))
                throw new Failure("公式格式错误");
            if (!string.Equals(s.Substring(0, open).Trim(), expectedName, StringComparison.OrdinalIgnoreCase))
                throw new Failure("应为 " + expectedName + " 公式");
            var args = new List<string>();
            int i = open + 1;
            while (true)
            {
                while (i < end && s[i] == ' ') i++;
                var sb = new StringBuilder();
                if (i < end && s[i] == '"')
                {
                    for (i++; ; i++)
                    {
                        if (i >= end) throw new Failure("公式格式错误");
                        if (s[i] != '"') sb.Append(s[i]);
                        else if (i + 1 < end && s[i + 1] == '"') sb.Append(s[++i]);
                        else { i++; break; }
                    }
                    while (i < end && s[i] == ' ') i++;
                    args.Add(sb.ToString());
                }
                else
                {
                    while (i < end && s[i] != ',') sb.Append(s[i++]);
                    args.Add(sb.ToString().Trim());
                }
                if (i >= end) return args;
                if (s[i] != ',') throw new Failure("公式格式错误");
                i++;
            }
        }

        // ---- JSON shapes -------------------------------------------------------------------

        private static JObject Items(IEnumerable<JObject> items) => new JObject { ["items"] = new JArray(items) };

        private static JObject DimensionJson(DimensionRec d) => new JObject { ["id"] = d.Id, ["dimensionName"] = d.Name };

        /// <summary>TableViewInfo {"id","name","tableType","groupId","gmtCreate","gmtModified","sortIndex"}.</summary>
        private static JObject Info(TableViewRec t) => new JObject
        {
            ["id"] = t.Id, ["name"] = t.Name, ["tableType"] = t.TableType, ["groupId"] = t.GroupId,
            ["gmtCreate"] = t.GmtCreate, ["gmtModified"] = t.GmtModified, ["sortIndex"] = t.SortIndex,
        };

        /// <summary>A group with its child groups and the tables and views placed in it.</summary>
        private JObject GroupJson(GroupRec g) => new JObject
        {
            ["id"] = g.Id,
            ["label"] = g.Label,
            ["children"] = new JArray(g.Children.Select(GroupJson)),
            ["tables"] = new JArray(data.Tables.Where(t => t.GroupId == g.Id).Select(Info)),
            ["views"] = new JArray(data.Views.Where(v => v.GroupId == g.Id).Select(Info)),
        };

        /// <summary>Element {"id","label","children","index","dimensionId","dimensionName"}.</summary>
        private static JObject ElementJson(ElementRec e, JArray children, int index = 0) => new JObject
        {
            ["id"] = e.Id, ["label"] = e.Label, ["children"] = children, ["index"] = index,
            ["dimensionId"] = e.Dimension.Id, ["dimensionName"] = e.Dimension.Name,
        };

        private static JObject TreeJson(ElementRec e) => ElementJson(e, new JArray(e.Children.Select(TreeJson)));

        private static JArray WholeTree(DimensionRec d) => new JArray(d.Elements.Select(TreeJson));

        private static JObject AxisJson(AxisNode n) => ElementJson(n.Element, new JArray(n.Children.Select(AxisJson)));

        /// <summary>FactTableDimension {"id","dimensionName","elements","selElementIds","selElementNames"}.</summary>
        private static JObject Ftd(DimensionRec d, JArray elements, IEnumerable<ElementRec> selected, string names = null) => new JObject
        {
            ["id"] = d.Id,
            ["dimensionName"] = d.Name,
            ["elements"] = elements,
            ["selElementIds"] = new JArray(selected.Select(e => e.Id)),
            ["selElementNames"] = names ?? string.Join(",", selected.Select(e => e.Label)),
        };

        // ---- small helpers -----------------------------------------------------------------

        /// <summary>Numbers as the add-in reads them: invariant culture, e.g. "1234.5", "0".</summary>
        private static string Num(double v) => v.ToString(CultureInfo.InvariantCulture);

        private static JObject ParseObject(string body) =>
            JToken.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body) as JObject ?? throw new Failure("请求格式错误");

        private static int IntParam(NameValueCollection query, string name) =>
            int.TryParse(query[name], NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : throw new Failure("参数错误: " + name);

        private static int IntOf(JToken token, string name)
        {
            try { return (int?)token ?? throw new Failure("参数错误: " + name); }
            catch (Exception e) when (!(e is Failure)) { throw new Failure("参数错误: " + name); }
        }
    }
}
