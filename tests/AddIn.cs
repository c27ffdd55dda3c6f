using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExcelStandIn;
using TalneTor.Entity;
using TalneTor.Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalneTor.Tests
{
    [CollectionDefinition("AddIn")]
    public class AddInCollection : ICollectionFixture<AddIn> { }

    /// <summary>
    /// The report server stand-in on a free loopback port and the add-in loaded into the Excel
    /// stand-in on a UI thread of its own; the test thread clicks, answers dialogs and waits.
    /// </summary>
    public sealed class AddIn : IDisposable
    {
        public readonly int Port;
        public ReportServer Server;
        public Loader Excel;
        private Control invoker;
        private Exception failure;

        public AddIn()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new ReportServer(ReportServer.DefaultDataFile);
            Server.Start(Port);
            var ready = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                Excel = new Loader();
                ready.Set();
                System.Windows.Forms.Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.Wait();
        }

        public void Dispose()
        {
            Server.Stop();
        }

        public ExcelWorksheet Sheet => Excel.Application.ActiveSheet;

        /// <summary>A new empty sheet, with no login and no report in the add-in.</summary>
        public void Reset(bool loggedIn)
        {
            GlobalHelper.TableInfo = null;
            if (!loggedIn || GlobalHelper.LoginUser?.MainToken == "expired")
                GlobalHelper.LoginUser = null;
            if (loggedIn && GlobalHelper.LoginUser == null)
                Login("admin123");
            Do(() => Excel.Application.ActiveWorkbook.Worksheets.Add());
        }

        /// <summary>The add-in keeps a login whose token the server no longer knows, as after a server restart.</summary>
        public void ExpireSession()
        {
            User user = GlobalHelper.LoginUser;
            GlobalHelper.LoginUser = new User { UserName = user.UserName, Host = user.Host, port = user.port, MainToken = "expired", RefreshToken = "expired" };
        }

        /// <summary>R1 as the user does it: 系统登录, the dialog's fields, 登录; answers the message.</summary>
        public string Login(string password)
        {
            Start(() => Excel.Click("系统登录"));
            Form frm = Dialog("FrmLogin");
            On(frm, () =>
            {
                Set(frm, "tbxUserName", "admin");
                Set(frm, "tbxPassword", password);
                Set(frm, "tbxHost", "127.0.0.1");
                Set(frm, "tbxPort", Port.ToString());
            });
            Press(frm, "btnLogin");
            return Message();
        }

        /// <summary>Runs on the UI thread and waits for it.</summary>
        public void Do(Action action)
        {
            Start(action);
            Until(() => true);
        }

        /// <summary>Starts on the UI thread without waiting: a click that opens a modal dialog.</summary>
        public void Start(Action action)
        {
            invoker.BeginInvoke(new Action(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = ex; }
            }));
        }

        public void Click(params string[] path)
        {
            Start(() => Excel.Click(path));
        }

        /// <summary>Waits until the condition holds, checked on the UI thread between its messages.</summary>
        public void Until(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                bool done = (bool)invoker.Invoke(condition);
                if (failure != null)
                {
                    Exception ex = failure;
                    failure = null;
                    throw new Exception("UI thread failed", ex);
                }
                if (done) return;
                Assert.True(DateTime.Now < end, "timed out; open: " + string.Join(", ", OpenForms().Select(f => f.GetType().Name + " " + f.Text)));
                Thread.Sleep(50);
            }
        }

        /// <summary>The open, shown form whose type has this name (a dialog may run on another thread).</summary>
        public Form Dialog(string typeName)
        {
            Form found = null;
            Until(() => (found = OpenForms().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible)) != null);
            return found;
        }

        public bool IsOpen(string typeName)
        {
            return OpenForms().Any(f => f.GetType().Name == typeName && f.Visible && !f.IsDisposed);
        }

        /// <summary>Waits for a message box, presses the button with this text and returns the message.</summary>
        public string Message(string button = "OK")
        {
            Form box = Dialog("MessageBoxForm");
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.BeginInvoke(new Action(() => box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick()));
            Until(() => !box.Visible);
            return text;
        }

        /// <summary>Runs on the thread of the form and waits for it.</summary>
        public void On(Form form, Action action)
        {
            form.Invoke(action);
        }

        /// <summary>Clicks a button of the form without waiting: the click may open a modal dialog.</summary>
        public void Press(Form form, string button)
        {
            form.BeginInvoke(new Action(() => Find<Button>(form, button).PerformClick()));
        }

        private static readonly FieldInfo functionsLoginUser = typeof(Functions).GetField("loginUser", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>The worksheet functions forget their PF_Login.</summary>
        public void FunctionsLogout()
        {
            functionsLoginUser.SetValue(null, null);
        }

        /// <summary>W2 as the user does it: types =PF_Login(...) and waits until the functions are logged in.</summary>
        public void FunctionsLogin()
        {
            FunctionsLogout();
            Excel.Type("Z1", "=PF_Login(\"admin\",\"admin123\",\"127.0.0.1\",\"" + Port + "\")");
            Until(() => functionsLoginUser.GetValue(null) != null);
        }

        /// <summary>A new server with the data file's content, on the same port; the add-in must log in again.</summary>
        public void RestartServer()
        {
            Server.Stop();
            Server = new ReportServer(ReportServer.DefaultDataFile);
            Server.Start(Port);
            GlobalHelper.LoginUser = null;
        }

        /// <summary>The first node, depth first, with this text.</summary>
        public static TreeNode Node(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = node.Text == text ? node : Node(node.Nodes, text);
                if (found != null) return found;
            }
            return null;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Set(Form form, string name, string text)
        {
            Find<Control>(form, name).Text = text;
        }

        /// <summary>Raises a protected event method of a control as the user's action does.</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        private static Form[] OpenForms()
        {
            try { return System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return new Form[0]; }
        }

        /// <summary>Selects cells of the active sheet, as the user's mouse does.</summary>
        public void Select(string address)
        {
            Do(() => Sheet.get_Range(address).Select());
        }

        public string Text(string address) => (string)Sheet.get_Range(address).Text;
        public string Formula(string address) => (string)Sheet.get_Range(address).Formula;
        public bool RowHidden(int row) => (bool)Sheet.Rows[row].Hidden;
        public bool ColumnHidden(int column) => (bool)Sheet.Columns[column].Hidden;
    }
}
