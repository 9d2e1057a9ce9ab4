/*
 * Tests the result view, the CSV export and the save on close, using files seeded by Ui. Keywords
 * becomes main.bin and Ranks becomes nr1.bin. buttonX5 shows each keyword's rank for the domain
 * typed into textBoxX1, pc2 switches the view from desktop to mobile, and buttonX3 exports the
 * same data through a save dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ViewTests
{
    const string Keywords = "茶叶\t已经执行\r\n咖啡\t已经执行\r\n新词\t无\r\n";
    /// <summary>
    /// Each row holds keyword, label, style, url and position. 茶叶 has example.com desktop hits at 3
    /// and 8, and the view shows 自然3.
    /// </summary>
    const string Ranks = "茶叶\t自然3\t0\twww.example.com/tea/\t3\r\n茶叶\t自然1\t0\twww.other.com/\t1\r\n茶叶\t自然8\t0\twww.example.com/b\t8\r\n"
        + "茶叶\t自然2\t2\tm.example.com/tea\t2\r\n咖啡\t自然5\t0\twww.other.com/c\t5\r\n";

    static void Domain(Ui ui, string text)
    {
        ui.Do(() => ui.Field<TextBox>("textBoxX1").Text = text);
    }

    [Fact]
    public void ResultsShowEachKeywordsRankForTheDomain()
    {
        using (Ui ui = new Ui(Keywords, Ranks))
        {
            ui.Click("buttonX5_Click");
            Assert.Equal("请输入网址", Ui.Message());

            Domain(ui, "example.com");
            ui.Click("buttonX5_Click");
            // 咖啡 was queried but has no example.com match, so only the chosen platform column
            // shows 无排名 and the other two show 无. 新词 was never queried and shows 无排名 in all three
            // columns.
            Assert.Equal(new[] { "茶叶|www.example.com/tea/|自然3|无|无", "咖啡|无|无排名|无|无", "新词|无|无排名|无排名|无排名" }, ui.Shown());
            Assert.Equal(new[] { "关键词", "链接", "百度pc", "百度移动", "百度推广" }, ui.Run(() => ui.Grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray()));

            ui.Do(() => ui.Field<CheckBox>("pc2").Checked = true);
            ui.Click("buttonX5_Click");
            // In mobile mode 茶叶's style 2 row, 自然2, fills the mobile column.
            Assert.Equal(new[] { "茶叶|m.example.com/tea|无|自然2|无", "咖啡|无|无|无排名|无", "新词|无|无排名|无排名|无排名" }, ui.Shown());

            ui.Click("buttonx4_Click");
            Assert.Equal(new[] { "茶叶|已经执行", "咖啡|已经执行", "新词|无" }, ui.Shown());
        }
    }

    [Fact]
    public void ExportWritesDesktopAndMobileRanks()
    {
        string pc = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "pc.csv");
        string wap = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "wap.csv");
        using (Ui ui = new Ui(Keywords, Ranks))
        {
            ui.Click("buttonX3_Click");
            Assert.Equal("请输入网址", Ui.Message());

            Domain(ui, "example.com");
            ui.Click("buttonX3_Click");
            // Answer waits for the save dialog and types the temp path into it; Message then waits
            // for the success box.
            Ui.Answer(pc);
            Assert.Equal("导出成功", Ui.Message());
            ui.Do(() => ui.Field<CheckBox>("pc2").Checked = true);
            ui.Click("buttonX3_Click");
            Ui.Answer(wap);
            Assert.Equal("导出成功", Ui.Message());
        }
        // The files are read after Dispose. Unlike the grid, the export writes 无排名 in both rank
        // columns for a keyword with no match.
        Assert.Equal(new[] { "关键词,网址,pc排名,移动排名", "茶叶,www.example.com/tea/,自然3,无排名", "咖啡,无,无排名,无排名", "新词,无,无排名,无排名" }, File.ReadAllLines(pc));
        Assert.Equal(new[] { "关键词,网址,pc排名,移动排名", "茶叶,m.example.com/tea,无排名,自然2", "咖啡,无,无排名,无排名", "新词,无,无排名,无排名" }, File.ReadAllLines(wap));
    }

    [Fact]
    public void ClosingSavesWhatTheNextStartShows()
    {
        string main = Path.Combine(Ui.Data, "main.bin");
        string nr1 = Path.Combine(Ui.Data, "nr1.bin");
        using (Ui ui = new Ui(Keywords, Ranks))
        {
            // The files are deleted after startup, so whatever exists after Dispose closes the
            // form was written by the close.
            File.Delete(main);
            File.Delete(nr1);
        }
        Assert.Equal(new[] { "茶叶\t已经执行", "咖啡\t已经执行", "新词\t无" }, File.ReadAllLines(main));
        // keep: true reuses the files just saved, and Ui waits for grid rows before going on.
        using (Ui ui = new Ui(keep: true))
        {
            Domain(ui, "example.com");
            ui.Click("buttonX5_Click");
            Assert.Equal(new[] { "茶叶|www.example.com/tea/|自然3|无|无", "咖啡|无|无排名|无|无", "新词|无|无排名|无排名|无排名" }, ui.Shown());
        }
        // nr1.bin is written back with exactly the seeded ranks.
        Assert.Equal(Ranks, File.ReadAllText(nr1));
    }
}
