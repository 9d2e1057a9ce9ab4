/*
 * Tests keyword import through buttonX1_Click, answering the file dialog with a temp file. A text
 * import trims entries, drops blanks and duplicates, and replaces the old list in main.bin. .xls
 * and .xlsx imports read only the first column of the first sheet, remove apostrophes and empty
 * the saved rankings in baidu.maxsj. A broken or locked file shows a "try again" message and
 * leaves the old list and main.bin unchanged. The last test puts a script named explorer.exe first
 * on PATH and checks that the template link opens the sample folder with its three sample files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

public class ImportTests
{
    static string Temp(string name)
    {
        // A Guid prefix makes each path unique, and name ends the path, so ".xls" or ".txt"
        // becomes the file's extension.
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + name);
    }

    /// <summary>
    /// 批量导入关键词 with the file given, waiting for the label the import ends with.
    /// </summary>
    static void Import(Ui ui, string file, int count)
    {
        ui.Click("buttonX1_Click");
        Ui.Answer(file);
        // Waits for the label the import ends with; count 2 gives "导入2个关键词".
        Ui.Wait(() => ui.Run(() => ui.Field<Label>("label9").Text) == "导入" + count + "个关键词");
    }

    [Fact]
    public void TxtImportDropsDuplicatesBlanksAndSpaces()
    {
        string file = Temp(".txt");
        // These seven lines reduce to two: " 茶叶 " trims to a duplicate of 茶叶, empty and space-only
        // lines go, the last 茶叶 repeats, and first-seen order is kept.
        File.WriteAllText(file, "茶叶\r\n 茶叶 \r\n\r\n咖啡豆\r\n   \r\n\r\n茶叶\r\n");
        using (Ui ui = new Ui("旧词\t无\r\n"))
        {
            Import(ui, file, 2);
            Assert.Equal(new[] { "茶叶|无", "咖啡豆|无" }, ui.Shown());
            // The old keyword 旧词 is gone, so an import replaces the list instead of adding to it,
            // and each keyword is saved with a tab and the status 无.
            Assert.Equal(new[] { "茶叶\t无", "咖啡豆\t无" }, File.ReadAllLines(Path.Combine(Ui.Data, "main.bin")));
            Assert.True(ui.Run(() => ui.Field<Control>("buttonX1").Enabled));
        }
    }

    [Theory]
    [InlineData(".xls")]
    [InlineData(".xlsx")]
    public void SpreadsheetImportReadsFirstColumnAndClearsRankings(string ext)
    {
        string file = Temp(ext);
        IWorkbook book = ext == ".xls" ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
        ISheet sheet = book.CreateSheet("Sheet1");
        // Row 0 has a second cell, 备注, which must not be imported. Row 1 must lose its apostrophe,
        // and row 2 repeats row 0.
        string[][] rows = { new[] { "茶叶", "备注" }, new[] { "咖啡'豆" }, new[] { "茶叶" } };
        for (int i = 0; i < rows.Length; i++)
        {
            IRow row = sheet.CreateRow(i);
            for (int j = 0; j < rows[i].Length; j++) row.CreateCell(j).SetCellValue(rows[i][j]);
        }
        // A keyword on a second sheet must not appear in the list.
        book.CreateSheet("Sheet2").CreateRow(0).CreateCell(0).SetCellValue("第二页");
        using (FileStream fs = File.Create(file)) book.Write(fs);

        using (Ui ui = new Ui("旧词\t已经执行\r\n", "旧词\t自然1\t0\twww.example.com\t1\r\n"))
        {
            Import(ui, file, 2);
            Assert.Equal(new[] { "茶叶|无", "咖啡豆|无" }, ui.Shown());
            // The form starts with a saved ranking for 旧词, and the import must empty the static
            // ranking table.
            Assert.Empty(httpclass.baidu.maxsj);
        }
    }

    /// <summary>
    /// A spreadsheet that is not one, or a text file held open by another program, is reported and
    /// the old list is kept.
    /// </summary>
    [Theory]
    [InlineData(".xls")]
    [InlineData(".txt")]
    public void UnreadableFileSaysTryAgain(string ext)
    {
        string file = Temp(ext);
        // As .xls this text is not a workbook. As .txt, the FileShare.None stream below keeps the
        // file from being opened.
        File.WriteAllText(file, "这不是表格");
        using (Ui ui = new Ui("旧词\t无\r\n"))
        using (ext == ".txt" ? new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None) : null)
        {
            ui.Click("buttonX1_Click");
            Ui.Answer(file);
            Assert.StartsWith("在试一次", Ui.Message());
            Assert.True(ui.Run(() => ui.Field<Control>("buttonX1").Enabled));
            // After the failure the label still counts the one old keyword.
            Ui.Wait(() => ui.Run(() => ui.Field<Label>("label9").Text) == "导入1个关键词");
            Assert.Equal(new[] { "旧词\t无" }, File.ReadAllLines(Path.Combine(Ui.Data, "main.bin")));
        }
    }

    [Fact]
    public void TemplateLinkOpensSampleFolder()
    {
        string bin = Temp("bin");
        Directory.CreateDirectory(bin);
        string opened = Path.Combine(bin, "opened.txt");
        // The script passes its arguments to the explorer.exe under stubs, writing to a .part file
        // and then renaming it, so File.Exists only becomes true once the output is complete.
        File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\n" + Path.Combine(Ui.Root, "stubs", "explorer.exe") + " \"$@\" > " + opened + ".part && mv " + opened + ".part " + opened + "\n");
        // The script must be executable to be found and run through PATH.
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        // The ':' separator and putting bin first make this script win over any other explorer.exe
        // on PATH.
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            using (Ui ui = new Ui())
            {
                ui.Click("linkLabel1_LinkClicked");
                Ui.Wait(() => File.Exists(opened));
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }
        string[] shown = File.ReadAllLines(opened);
        Assert.Equal(Path.Combine(Application.StartupPath, "导入格式示例") + ":", shown[0]);
        // After the first two lines, the last space-separated word of each line is a file name,
        // and the three sample files must appear in this order.
        Assert.Equal(new[] { "导入示例.txt", "导入示例.xls", "导入示例.xlsx" }, shown.Skip(2).Select(l => l.Split(' ').Last()));
    }
}
