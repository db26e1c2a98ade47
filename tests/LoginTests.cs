/*
 * Tests the login dialog against the fda.py server that the StandIns fixture runs on port 8080 for
 * this class. The tests check what reaches Profile on success, on a rejected password and on an
 * empty field.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FDSMS.DTS.Tests
{
    public class LoginTests : UITest, IClassFixture<StandIns>
    {
        /// <summary>
        /// Shows the dialog non-modally, so that its Close disposes it, and fills its private text
        /// boxes.
        /// </summary>
        private static frmLogin Filled(string userID, string password)
        {
            frmLogin login = new frmLogin();
            login.Show();
            Field<TextBox>(login, "txtUserID").Text = userID;
            Field<TextBox>(login, "txtPassword").Text = password;
            return login;
        }

        [Fact]
        public void RightPasswordFillsProfileAndCloses()
        {
            OnUIThread(() =>
            {
                frmLogin login = Filled("test02", "654321");
                // No message box may appear on success. Close in the handler disposes the
                // non-modal form, which IsDisposed confirms.
                Assert.Empty(Answering(DialogResult.OK, () => Call(login, "btnLogin_Click")));
                Assert.Equal("test02", Profile.UserID);
                Assert.Equal("320100002", Profile.UnitID);
                Assert.Equal("南京仁和医药有限公司", Profile.UnitName);
                Assert.NotEmpty(Profile.LoginTime);
                Assert.True(login.IsDisposed);
            });
        }

        [Fact]
        public void WrongPasswordOrEmptyFieldLeavesProfileEmpty()
        {
            OnUIThread(() =>
            {
                frmLogin login = Filled("test01", "654321");
                // The service's error text reaches the box through the exception message.
                Assert.Contains("用户名或密码错误", Answering(DialogResult.OK, () => Call(login, "btnLogin_Click")).Single());
                Field<TextBox>(login, "txtPassword").Text = "";
                // With the password cleared, the field check answers before any service call.
                Assert.Equal(new[] { "请输入用户名和密码!" }, Answering(DialogResult.OK, () => Call(login, "btnLogin_Click")));
                // UnitID stays null as UITest set it, and the dialog stays open after both
                // failures.
                Assert.Null(Profile.UnitID);
                Assert.True(login.Visible);
                login.Close();
            });
        }
    }
}
