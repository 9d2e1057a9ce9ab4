/*
 * Starts lsmain with two saved keyword lines and checks its initial state. The page choice lists
 * five options with 前三页 selected, pc1 and ben1 are checked, pnage holds "30", and the saved
 * keywords are shown as keyword|status in saved order.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

public class AppTests
{
    [Fact]
    public void StartShowsSavedKeywords()
    {
        using (Ui ui = new Ui("茶叶\t无\r\n咖啡\t已经执行\r\n"))
        {
            ComboBox pages = ui.Field<ComboBox>("pages");
            Assert.Equal(new object[] { "只首页", "前二页", "前三页", "前四页", "前五页" }, ui.Run(() => { object[] items = new object[pages.Items.Count]; pages.Items.CopyTo(items, 0); return items; }));
            Assert.Equal("前三页", ui.Run(() => pages.Text));
            Assert.True(ui.Run(() => ui.Field<CheckBox>("pc1").Checked && ui.Field<CheckBox>("ben1").Checked));
            Assert.Equal("30", ui.Field<string>("pnage"));
            Assert.Equal(new[] { "茶叶|无", "咖啡|已经执行" }, ui.Shown());
        }
    }
}
