/*
 * Runs keyword rank queries end to end through the lsmain form. The search site is either the
 * python stub started by Ui.Serve or a TcpListener inside the test, and BAIDU_HOST points the
 * program at it. Each Ui seeds main.bin with "keyword\tstatus" lines, in which 无 marks a keyword
 * not yet queried. Clicks run the handlers, and Ui.Message waits for the completion box. The
 * results are then read from the static baidu.maxsj dictionary, whose tiaoshu entries carry style,
 * position (wz), label (pm) and url.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using httpclass;
using Xunit;

public class QueryTests
{
    /// <summary>
    /// Throws if the keyword has no entry in maxsj. In these tests style 0 holds desktop natural
    /// results, 1 holds promoted results and 2 holds mobile results.
    /// </summary>
    static List<paimingmodel> Ranks(string keyword, int style)
    {
        return baidu.maxsj[keyword].tiaoshu.Where(m => m.style == style).OrderBy(m => m.wz).ToList();
    }

    static string Label9(Ui ui)
    {
        // The label belongs to the UI thread, so it is read through Run.
        return ui.Run(() => ui.Field<Label>("label9").Text);
    }

    [Fact]
    public void DesktopQueryRecordsNaturalAndPromotedRanks()
    {
        // Serve starts the stub only once per setting, so this call is a no-op after the first
        // test that makes it.
        Ui.Serve("BAIDU_HOST", "baidu/baidu_stub.py");
        using (Ui ui = new Ui("茶叶批发\t无\r\n茶\t无\r\n没有这个词\t无\r\n"))
        {
            ui.Do(() => ui.Field<ComboBox>("pages").SelectedIndex = 0);
            ui.Click("buttonX2_Click");
            Assert.Equal("完成 ", Ui.Message());
            // The progress label is polled because it can still be updating after the message box
            // appears; it must end on the third of the three keywords.
            Ui.Wait(() => Label9(ui) == "查询进度 当前词 共3个 正在查询第3个");
            // Natural and promoted results are numbered separately, so the promoted entry is 推广1
            // while the natural ones run from 1 to 4.
            Assert.Equal(new[] { "自然1 www.example.com/tea/", "自然2 www.site-b.com/green-tea.html", "自然3 http://baike.baidu.com/item/tea", "自然4 www.site-c.cn/news/1.html" },
                Ranks("茶叶批发", 0).Select(m => m.pm + " " + m.url));
            Assert.Equal(new[] { "推广1 www.ad-tea.com/" }, Ranks("茶叶批发", 1).Select(m => m.pm + " " + m.url));
            // 只首页 asks for ten results, though the index holds thirteen for 茶.
            Assert.Equal(Enumerable.Range(1, 10), Ranks("茶", 0).Select(m => m.wz));
            // A keyword with no results still gets an entry, with an empty list.
            Assert.Empty(baidu.maxsj["没有这个词"].tiaoshu);
            ui.Click("buttonx4_Click");
            // buttonx4 shows the keyword list again, in which every keyword, even the one with no
            // results, is now marked 已经执行.
            Assert.Equal(new[] { "茶叶批发|已经执行", "茶|已经执行", "没有这个词|已经执行" }, ui.Shown());
        }
    }

    [Fact]
    public void AladdinQueryKeepsCardsAndResolvesPeiLinks()
    {
        Ui.Serve("BAIDU_HOST", "baidu/baidu_stub.py");
        using (Ui ui = new Ui("茶叶批发\t无\r\n", pei: "site-b"))
        {
            ui.Do(() => ui.Field<CheckBox>("alading").Checked = true);
            ui.Click("buttonX2_Click");
            Assert.Equal("完成 ", Ui.Message());
            Assert.Equal(new[] { "自然1 www.example.com/tea/", "自然2 http://www.site-b.com/green-tea.html", "自然3 http://baike.baidu.com/item/tea", "自然4 www.site-c.cn/news/1.html" },
                Ranks("茶叶批发", 0).Select(m => m.pm + " " + m.url));
            Assert.Empty(Ranks("茶叶批发", 1));
        }
    }

    [Fact]
    public void MobileQueryFetchesEachChosenPage()
    {
        Ui.Serve("BAIDU_HOST", "baidu/baidu_stub.py");
        using (Ui ui = new Ui("茶\t无\r\n咖啡豆\t无\r\n"))
        {
            ui.Do(() => { ui.Field<ComboBox>("pages").SelectedIndex = 1; ui.Field<CheckBox>("pc2").Checked = true; });
            // Checking pc2 unchecks pc1, so only the mobile search runs.
            Assert.False(ui.Run(() => ui.Field<CheckBox>("pc1").Checked));
            ui.Click("buttonX2_Click");
            Assert.Equal("完成 ", Ui.Message());
            // Pages index 1 fetches every page, so positions continue from 1 to 13 across them.
            Assert.Equal(Enumerable.Range(1, 13), Ranks("茶", 2).Select(m => m.wz));
            Assert.Equal(new[] { "自然1 www.example.com/coffee/", "自然2 www.site-b.com/coffee.html", "自然3 map.baidu.com/coffee" }, Ranks("咖啡豆", 2).Select(m => m.pm + " " + m.url));
            Assert.Empty(Ranks("茶", 0));
        }
    }

    [Fact]
    public void StopSavesAndStopsTheQuery()
    {
        Ui.Serve("BAIDU_HOST", "baidu/baidu_stub.py");
        // Forty keywords keep the query running long enough to be stopped partway through.
        string keywords = string.Concat(Enumerable.Range(0, 40).Select(i => "茶" + i + "\t无\r\n"));
        using (Ui ui = new Ui(keywords))
        {
            ui.Click("buttonX2_Click");
            DataTable klist = ui.Field<DataTable>("klist");
            Func<int> done = () => ui.Run(() => klist.Select("stat<>'无'").Length);
            Ui.Wait(() => done() >= 2);
            // Deleting main.bin proves that the stop click, not an earlier save, writes the file
            // checked below.
            File.Delete(Path.Combine(Ui.Data, "main.bin"));
            // A second click on the same button while a query runs stops it; the button text then
            // returns to 开始查询.
            ui.Click("buttonX2_Click");
            Ui.Wait(() => ui.Run(() => ui.Field<Control>("buttonX2").Text) == "开始查询");
            Assert.Contains("茶0\t已经执行", File.ReadAllLines(Path.Combine(Ui.Data, "main.bin")));
            Thread.Sleep(1000);
            int stopped = done();
            Thread.Sleep(1500);
            // The done count must not move after the stop, so no worker may go on marking
            // keywords.
            Assert.Equal(stopped, done());
            Assert.True(stopped < 40);
        }
    }

    static TcpClient Accept(TcpListener server)
    {
        // server.Stop makes a pending accept throw, and the null return ends the serving loop.
        try { return server.AcceptTcpClient(); } catch (SocketException) { return null; }
    }

    /// <summary>
    /// A page of 2600 characters or fewer is a failed fetch and the keyword stays 无, as it does when
    /// the second fetch fails; a page with no result list is read once for promoted entries and not
    /// fetched again; a pei result with no redirect link is ranked by its shown address.
    /// </summary>
    [Fact]
    public void ShortFailedAndVerificationPagesAreNotRanked()
    {
        // Counts requests per keyword. It is locked because the server thread writes to it while
        // the test reads it.
        Dictionary<string, int> asked = new Dictionary<string, int>();
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        string address = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port;
        new Thread(() =>
        {
            TcpClient client;
            while ((client = Accept(server)) != null)
            {
                using (client)
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    string request = reader.ReadLine();
                    // The request line carries the keyword percent-escaped, so each keyword is
                    // matched by its escaped form.
                    string word = new[] { "验证", "短", "断", "无链" }.First(w => request.Contains(Uri.EscapeDataString(w)));
                    // Skips the headers up to the blank line that ends them.
                    while (reader.ReadLine() != "") { }
                    lock (asked) asked[word] = asked.TryGetValue(word, out int n) ? n + 1 : 1;
                    // The second request for 断 is closed with no reply, so that keyword's second
                    // fetch fails.
                    if (word == "断" && asked[word] == 2) continue;
                    // 验证 gets 3000 characters with no content_left list, and 短 gets a body far
                    // below 2600 characters. Every other keyword gets one result with no redirect
                    // link, padded past 3000 characters.
                    string body = word == "验证" ? new string('验', 3000) : word == "短" ? "短"
                        : "<div id=\"content_left\"><div id=\"1\" class=\"result\"><h3>站点B</h3><span>www.site-b.com/x.html</span></div></div>" + new string('页', 3000);
                    byte[] page = Encoding.UTF8.GetBytes("<html><body>" + body + "</body></html>");
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + page.Length + "\r\nConnection: close\r\n\r\n");
                    client.GetStream().Write(head, 0, head.Length);
                    client.GetStream().Write(page, 0, page.Length);
                }
            }
        }) { IsBackground = true }.Start();
        // Serve caches BAIDU_HOST once per run, so the old value must be restored for later tests.
        string host = Environment.GetEnvironmentVariable("BAIDU_HOST");
        Environment.SetEnvironmentVariable("BAIDU_HOST", address);
        try
        {
            using (Ui ui = new Ui("短\t无\r\n验证\t无\r\n断\t无\r\n无链\t无\r\n", pei: "site-b"))
            {
                ui.Click("buttonX2_Click");
                Assert.Equal("完成 ", Ui.Message());
                ui.Click("buttonx4_Click");
                Assert.Equal(new[] { "短|无", "验证|已经执行", "断|无", "无链|已经执行" }, ui.Shown());
                // A short page leaves no maxsj entry at all, whereas 验证 gets an empty one.
                Assert.False(baidu.maxsj.ContainsKey("短"));
                Assert.Empty(baidu.maxsj["验证"].tiaoshu);
                Assert.Equal(1, asked["验证"]);
                Assert.Equal(2, asked["断"]);
                Assert.Equal(new[] { "自然1 www.site-b.com/x.html" }, Ranks("无链", 0).Select(m => m.pm + " " + m.url));
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("BAIDU_HOST", host);
            // Stopping the listener makes the pending accept throw, which ends the server thread.
            server.Stop();
        }
    }
}
