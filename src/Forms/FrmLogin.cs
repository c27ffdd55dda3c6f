/*
 * Collects the user name, password, server and port, filling them on load from the user that
 * LoginService read back, and logs in asynchronously. The user returned by a successful login is
 * saved, and the form closes with DialogResult OK, which lets a caller tell success from Cancel.
 * Cancel only closes the form.
 */
using CCWin;
using TalneTor.Entity;
using TalneTor.Service;
using System;
using System.Windows.Forms;

namespace TalneTor.Forms
{
    /// <summary>
    /// 系统登录窗体
    /// </summary>
    public partial class FrmLogin : CCSkinMain
    {
        private LoginService loginService = new LoginService();

        public FrmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 用上次保存在setup.ini中的登录信息填充窗体
        /// </summary>
        private void FrmLogin_Load(object sender, EventArgs e)
        {
            User user = loginService.ReadUserInfoFromIni();
            if (user != null)
            {
                tbxUserName.Text = user.UserName;
                tbxPassword.Text = user.Password;
                tbxHost.Text = user.Host;
                // Port is held as a number on the user, so it is turned back into text for the
                // box; the other three fields are copied as they are.
                tbxPort.Text = user.port.ToString();
            }
        }

        private async void btnLogin_Click(object sender, EventArgs e)
        {
            // Each box only has to be non-empty, so a box holding only spaces passes this check
            // and is sent on.
            if (string.IsNullOrEmpty(tbxUserName.Text) || string.IsNullOrEmpty(tbxPassword.Text)
                || string.IsNullOrEmpty(tbxHost.Text) || string.IsNullOrEmpty(tbxPort.Text))
            {
                MessageBox.Show("请填写用户名、密码、服务器和端口");
                return;
            }
            int port;
            // TryParse rejects text such as "80a" or a number outside the int range, but it
            // accepts any int, for example 0 or 70000.
            if (!int.TryParse(tbxPort.Text, out port))
            {
                MessageBox.Show("端口必须是数字");
                return;
            }
            try
            {
                // The user that is saved is the one LoginAsync returns, not one built from the
                // boxes. Only AlteTixException is caught and shown here, so other exception types
                // are not handled by this method.
                User user = await loginService.LoginAsync(tbxUserName.Text, tbxPassword.Text, tbxHost.Text, port);
                // The user is written before the form closes, so the next time this form loads it
                // can read back this login.
                loginService.WriteLoginUserInfoToIni(user);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (AlteTixException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
