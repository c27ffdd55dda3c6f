/*
 * Checks loading, login and the refresh and write buttons through the shared AddIn by reading back
 * the registry, setup.ini, dialog fields and cell text. The first argument of BPF and BEntryPF
 * names the cell the ribbon fills, so the formula sits in A5 while its value or outcome shows in
 * C5 or D5.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TalneTor.Tests
{
    /// <summary>
    /// R0-R3: load, login, and the BPF/BEntryPF cells that the ribbon reads and writes.
    /// </summary>
    [Collection("AddIn")]
    public class RibbonTests
    {
        private readonly AddIn addIn;

        public RibbonTests(AddIn addIn)
        {
            this.addIn = addIn;
        }

        [Fact]
        public void R0_load_copies_the_Excel_add_ins_to_the_WPS_key()
        {
            // Loading the add-in copies Excel's add-in entries under this current-user key. The
            // check looks for the name talnetor in any letter case.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Kingsoft\Office\ET\AddinsWL"))
            {
                Assert.Contains(key.GetValueNames(), n => n.ToLower() == "talnetor");
            }
        }

        [Fact]
        public void R1_login_saves_the_details_and_a_wrong_password_keeps_the_dialog_open()
        {
            addIn.Reset(loggedIn: false);
            // A wrong password returns the error message and keeps the dialog open, so the same
            // dialog is then given the right password.
            Assert.Equal("用户名或密码错误", addIn.Login("wrong"));
            Assert.True(addIn.IsOpen("FrmLogin"));
            Form frm = addIn.Dialog("FrmLogin");
            addIn.On(frm, () => AddIn.Set(frm, "tbxPassword", "admin123"));
            addIn.Press(frm, "btnLogin");
            Assert.Equal("登录成功", addIn.Message());
            Assert.Equal("admin", GlobalHelper.LoginUser.UserName);
            Assert.Contains("user-name = admin", File.ReadAllText("setup.ini"));
            // setup.ini keeps the user name but never the password text itself, yet the next
            // dialog below still shows the password.
            Assert.DoesNotContain("admin123", File.ReadAllText("setup.ini"));

            // The next login starts from the saved details; a port where no server listens fails.
            addIn.Click("系统登录");
            frm = addIn.Dialog("FrmLogin");
            Assert.Equal(new[] { "admin", "admin123", "127.0.0.1", addIn.Port.ToString() },
                new[] { "tbxUserName", "tbxPassword", "tbxHost", "tbxPort" }.Select(n => AddIn.Find<TextBox>(frm, n).Text));
            // Nothing listens on port 1, so this login gets the network error message instead of
            // the wrong-password one.
            addIn.On(frm, () => AddIn.Set(frm, "tbxPort", "1"));
            addIn.Press(frm, "btnLogin");
            Assert.Equal("服务器地址错误或网络错误", addIn.Message());
            addIn.Press(frm, "btnCancel");
        }

        [Fact]
        public void R2_refresh_puts_each_bpf_value_into_its_named_cell()
        {
            addIn.Reset(loggedIn: false);
            addIn.Excel.Type("A5", "=BPF(C5,\"Sales\",\"East\",\"Phone\",\"2026\",\"Revenue\")");
            addIn.Excel.Type("A6", "=BPF(C6,\"Sales\",\"Total\",\"All Products\",\"2025\",\"Cost\")");
            addIn.Click("功能", "刷新数据");
            Assert.Equal("还没有登录，请先登录", addIn.Message());

            addIn.Reset(loggedIn: true);
            addIn.Excel.Type("A5", "=BPF(C5,\"Sales\",\"East\",\"Phone\",\"2026\",\"Revenue\")");
            addIn.Excel.Type("A6", "=BPF(C6,\"Sales\",\"Total\",\"All Products\",\"2025\",\"Cost\")");
            addIn.Click("功能", "刷新数据");
            // Waits on C6, the second target, before checking both values.
            addIn.Until(() => addIn.Text("C6") != "");
            Assert.Equal("2220", addIn.Text("C5"));
            Assert.Equal("2730", addIn.Text("C6"));
        }

        [Fact]
        public void R3_write_sends_each_bentrypf_value_and_shows_the_outcome_in_its_named_cell()
        {
            addIn.Reset(loggedIn: true);
            addIn.Excel.Type("A5", "=BEntryPF(D5,\"7\",\"Sales\",\"Hangzhou\",\"Laptop\",\"2026\",\"Cost\")");
            addIn.Excel.Type("A6", "=BEntryPF(D6,\"7\",\"Sales\",\"East\",\"Laptop\",\"2026\",\"Cost\")");
            addIn.Click("写入数据");
            addIn.Until(() => addIn.Text("D6") != "");
            // Hangzhou takes the value and D5 shows the success text, while East gets text naming
            // it. Reading Hangzhou back with BPF into C7 then gives 7.
            Assert.Equal("成功", addIn.Text("D5"));
            Assert.Contains("East", addIn.Text("D6"));
            addIn.Excel.Type("A7", "=BPF(C7,\"Sales\",\"Hangzhou\",\"Laptop\",\"2026\",\"Cost\")");
            addIn.Click("功能", "刷新数据");
            addIn.Until(() => addIn.Text("C7") != "");
            Assert.Equal("7", addIn.Text("C7"));
        }
    }
}
