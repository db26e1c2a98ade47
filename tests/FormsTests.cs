/*
 * Drives the settings form, the main window's help menu and tray behaviour, and the report log,
 * mostly through private handlers and fields on the shared UI thread. UITest restores Config.xml
 * and ReportLogs.xml after each test, so the saves made here do not carry over between tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using FDSMS.DTS.ReportLogs;
using Xunit;

namespace FDSMS.DTS.Tests
{
    public class FormsTests : UITest
    {
        /// <summary>
        /// Reloads Config.xml on every call, so the asserts see what is on disk rather than what
        /// the form holds.
        /// </summary>
        private static string ConfigValue(string xpath)
        {
            XmlDocument xd = new XmlDocument();
            xd.Load(ProgramFile("Config.xml"));
            return xd.SelectSingleNode(xpath).InnerText;
        }

        [Fact]
        public void EachSettingsTabLoadsAndSavesItsOwnSection()
        {
            OnUIThread(() =>
            {
                frmConfig form = new frmConfig();
                form.Show();
                TextBox server = Field<TextBox>(form, "txtServer");
                Assert.Equal(ConfigValue("//Config/DBConnection/Server"), server.Text);
                server.Text = "dbhost";
                // Saving the database tab must show exactly one confirmation box and update
                // Profile.DBConnection in the same step.
                Assert.Equal(new[] { "数据库参数保存成功!" }, Answering(DialogResult.OK, () => Call(form, "btnDBSave_Click")));
                Assert.StartsWith("Data Source=dbhost;Initial Catalog=DrugStore;", Profile.DBConnection);

                string[] sections = { "PurchaseRecords", "SaleRecords", "Storages" };
                string[] values = { "txtPurchaseRecordValue", "txtSaleRecordValue", "txtStorageValue" };
                string[] saves = { "btnPurchaseRecordSave_Click", "btnSaleRecordSave_Click", "btnStorageSave_Click" };
                for (int i = 0; i < 3; i++)
                {
                    // Tab 0 holds the database settings, so section i is selected on tab i + 1
                    // before its field is read.
                    Field<TabControl>(form, "tcConfig").SelectedIndex = i + 1;
                    TextBox value = Field<TextBox>(form, values[i]);
                    Assert.Equal(ConfigValue("//Config/" + sections[i] + "/Value"), value.Text);
                    value.Text = "SELECT " + i;
                    Assert.Single(Answering(DialogResult.OK, () => Call(form, saves[i])));
                }
                // These checks run only after all three saves, so a later save that rewrote an
                // earlier section, or the server, would fail here. Each section's Type is expected
                // to be SQL.
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal("SELECT " + i, ConfigValue("//Config/" + sections[i] + "/Value"));
                    Assert.Equal("SQL", ConfigValue("//Config/" + sections[i] + "/Type"));
                }
                Assert.Equal("dbhost", ConfigValue("//Config/DBConnection/Server"));
                form.Close();
            });
        }

        [Fact]
        public void HelpMenuShowsTheTableSchemaAndAbout()
        {
            OnUIThread(() =>
            {
                frmDTS main = new frmDTS();
                // The schema window opens non-modally, so the test finds it in OpenForms rather
                // than through Answering; Controls[0] is its only control, the grid.
                Call(main, "menuTableSchema_Click");
                Form schema = Application.OpenForms.Cast<Form>().Single(f => f is frmTableSchema);
                DataGridView grid = (DataGridView)schema.Controls[0];
                // Sixteen rows are expected from the program folder's TableSchema.xml, with the
                // Supplier column of PurchaseRecords at index 5.
                Assert.Equal(16, grid.Rows.Count);
                Assert.Equal(new object[] { "PurchaseRecords", "Supplier" }, new[] { grid.Rows[5].Cells[0].Value, grid.Rows[5].Cells[1].Value });
                schema.Close();

                // About has no msgbox_text field, so Answering closes it and returns the joined
                // text of its controls, which include the title and version labels.
                string about = Answering(DialogResult.OK, () => Call(main, "menuAbout_Click")).Single();
                Assert.Contains("药品监管系统数据导入导出工具", about);
                Assert.Contains(Application.ProductVersion, about);
            });
        }

        [Fact]
        public void MinimisingHidesInTheTrayShowBringsItBackAndExitAsksFirst()
        {
            OnUIThread(() =>
            {
                frmDTS main = new frmDTS();
                // Any modal window that opens while the main form is being shown is answered with
                // OK.
                Answering(DialogResult.OK, main.Show);
                NotifyIcon tray = Field<NotifyIcon>(main, "notifyIcon");
                int shown = Environment.TickCount;
                WaitFor(() => Environment.TickCount - shown > 500); // the window manager takes the window
                // Neither way asks for the login again.
                Assert.Empty(Answering(DialogResult.OK, () =>
                {
                    // Minimizing must move the window to the tray: the icon shows and the taskbar
                    // entry goes. cmenuShow then restores it.
                    main.WindowState = FormWindowState.Minimized;
                    WaitFor(() => tray.Visible);
                    Assert.False(main.ShowInTaskbar);
                    Field<ToolStripMenuItem>(main, "cmenuShow").PerformClick();
                }));
                Assert.Equal(FormWindowState.Normal, main.WindowState);
                Assert.True(main.ShowInTaskbar, "in taskbar");
                Assert.False(tray.Visible);

                // Answering No to the exit question must leave the main form open.
                Assert.Equal(new[] { "您确定要退出本应用程序吗?" }, Answering(DialogResult.No, () => Call(main, "menuExit_Click")));
                Assert.True(main.Visible, "visible after No");
                main.Hide();
            });
        }

        [Fact]
        public void ReportLogsKeepEachDateOncePerSectionAcrossRestarts()
        {
            // Works on the program folder's ReportLogs.xml directly; the date must be absent at
            // the start.
            ReportLogsFactory rlf = new ReportLogsFactory();
            Assert.False(rlf.PurchaseRecordsExists("2026年12月01日"));
            rlf.PurchaseRecordsAppend("2026年12月01日");
            // The second append of the same date must not add a second entry.
            rlf.PurchaseRecordsAppend("2026年12月01日");
            rlf.StoragesAppend("2026年12月02日");

            // A new instance rereads the file, which checks what was saved. It also checks that
            // sections stay apart: the purchase date is not found among sale records.
            ReportLogsFactory again = new ReportLogsFactory();
            Assert.Equal(new[] { "2026年12月01日" }, again.GetPurchaseRecordsList());
            Assert.True(again.PurchaseRecordsExists("2026年12月01日"));
            Assert.False(again.SaleRecordsExists("2026年12月01日"));
            Assert.True(again.StoragesExists("2026年12月02日"));
            Assert.Equal(new[] { "2026年12月02日" }, again.GetStoragesList());
        }
    }
}
