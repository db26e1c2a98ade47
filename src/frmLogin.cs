/*
 * Checks both fields, calls the service's Login synchronously on the UI thread, and on success
 * copies the user and unit into Profile before closing.
 */
namespace FDSMS.DTS
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using FDSMS.DTS.Import;

    /// <summary>
    /// 登录对话框。登录成功后填写Profile并关闭;取消则退出程序,主窗体不会在未登录时显示。
    /// </summary>
    public class frmLogin : Form
    {
        private Button btnCancel;
        private Button btnLogin;
        private Label label1;
        private Label label2;
        private TextBox txtPassword;
        private TextBox txtUserID;

        public frmLogin()
        {
            this.InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Only the user ID is trimmed, so a password made of spaces passes this check and is
            // sent as typed.
            if (this.txtUserID.Text.Trim() == string.Empty || this.txtPassword.Text == string.Empty)
            {
                MessageBox.Show(this, "请输入用户名和密码!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                // Profile is written only after Login returns, so a fault from the service leaves
                // Profile unchanged and the dialog stays open showing the exception's message.
                UnitInfo unit = new FDAService().Login(this.txtUserID.Text.Trim(), this.txtPassword.Text);
                Profile.UserID = this.txtUserID.Text.Trim();
                Profile.UnitID = unit.UnitID;
                Profile.UnitName = unit.UnitName;
                Profile.LoginTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                base.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "登录失败!错误信息:\r\n" + ex.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Environment.Exit ends the whole process at once. ControlBox is off, so Login and
            // Cancel are the only ways to leave the dialog.
            Environment.Exit(0);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtUserID = new TextBox();
            this.txtPassword = new TextBox();
            this.btnLogin = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(30, 24);
            this.label1.Name = "label1";
            this.label1.Text = "用户名:";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(30, 56);
            this.label2.Name = "label2";
            this.label2.Text = "密码:";
            this.txtUserID.Location = new Point(90, 21);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new Size(150, 21);
            this.txtUserID.TabIndex = 0;
            this.txtPassword.Location = new Point(90, 53);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(150, 21);
            this.txtPassword.TabIndex = 1;
            this.btnLogin.Location = new Point(60, 92);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 23);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.btnCancel.Location = new Point(150, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnLogin;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(280, 135);
            this.ControlBox = false;
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txtUserID);
            base.Controls.Add(this.txtPassword);
            base.Controls.Add(this.btnLogin);
            base.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "frmLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
