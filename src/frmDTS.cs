/*
 * Runs the main window of a desktop tool that reads purchase, sale and stock rows from a SQL
 * Server database reached through Profile.DBConnection and uploads them through FDAService. After
 * a login dialog shown from Load, each upload button reads its query from Config.xml in the
 * startup folder, fills a DataSet, blanks null text cells, saves a backup XML copy and starts an
 * asynchronous upload. The matching Completed handler restores the button and reports the outcome.
 * On success only, it records the day through ReportLogsFactory, so a later click for the same day
 * asks before sending again. Minimizing moves the window to a tray icon whose menu restores it,
 * and closing asks for confirmation before the application exits.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Data.SqlClient;
using FDSMS.DTS.Import;
using FDSMS.DTS.ReportLogs;

namespace FDSMS.DTS
{
    public partial class frmDTS : Form
    {
        /// <summary>
        /// One proxy serves all three uploads. Its Completed events are wired once in the
        /// constructor, so every ...Async call started below reports back through the matching
        /// Service_...Completed handler on this form.
        /// </summary>
        private FDSMS.DTS.Import.FDAService Service = new FDSMS.DTS.Import.FDAService();

        public frmDTS()
        {
            InitializeComponent();
            Service.StoragesImportCompleted += new FDSMS.DTS.Import.StoragesImportCompletedEventHandler(Service_StoragesImportCompleted);
            Service.SaleRecordsImportCompleted += new FDSMS.DTS.Import.SaleRecordsImportCompletedEventHandler(Service_SaleRecordsImportCompleted);
            Service.PurchaseRecordsImportCompleted += new FDSMS.DTS.Import.PurchaseRecordsImportCompletedEventHandler(Service_PurchaseRecordsImportCompleted);
        }


        private void frmDTS_Load(object sender, EventArgs e)
        {
            // Mono raises Load again each time a ShowInTaskbar change re-creates the window; the
            // login runs once.
            this.Load -= new System.EventHandler(this.frmDTS_Load);
            // The main window is hidden while the modal login dialog, owned by this form, is open.
            // The status bar labels below read Profile only after that dialog returns.
            this.Hide();
            new frmLogin().ShowDialog(this);
            sltlEnterpriseName.Text = Profile.UnitName;
            sltlLoginDate.Text = Profile.LoginTime;

            // Both history combo boxes are bound to day lists from the report log. The purchase
            // and stock Completed handlers rebind them after a successful upload, so a new day
            // shows up.
            ReportLogsFactory rlf = new ReportLogsFactory();
            cbPurchaseRecords.DataSource = rlf.GetPurchaseRecordsList();
            cbStorages.DataSource = rlf.GetStoragesList();
        }


        private void menuConfig_Click(object sender, EventArgs e)
        {
            new frmConfig().ShowDialog(this);
        }


        private void menuAbout_Click(object sender, EventArgs e)
        {
            new frmAbout().ShowDialog(this);
        }


        private void menuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void frmDTS_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close path, including both Exit menu items, passes through this prompt.
            // Answering No sets Cancel and the window stays open.
            DialogResult d = MessageBox.Show(this, "您确定要退出本应用程序吗?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if(d == DialogResult.Yes)
            {
                e.Cancel = false;
                return;
            }
            e.Cancel = true;
        }


        private void btnPurchaseRecords_Click(object sender, EventArgs e)
        {
            try
            {
                // The log is keyed by the picked day in yyyy年MM月dd日 form. The backup file name and
                // the Completed handler use the same text, so all three must keep one format.
                if (new ReportLogsFactory().PurchaseRecordsExists(this.dtpPImportDate.Value.ToString("yyyy年MM月dd日")))
                {
                    // The form's own DialogResult property holds the answer. When the day is not
                    // logged it is set to Yes, so both branches meet in the one test below.
                    DialogResult = MessageBox.Show(this, "你已经上报过\"" + this.dtpPImportDate.Value.ToString("yyyy年MM月dd日") + "\"的入库记录,要重新上报吗?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                }
                else
                {
                    DialogResult = DialogResult.Yes;
                }
                if (DialogResult == DialogResult.Yes)
                {
                    // The button stays disabled with its busy text until
                    // Service_PurchaseRecordsImportCompleted or the catch block restores it. This
                    // blocks a second purchase upload while one is running.
                    this.btnPurchaseRecords.Enabled = false;
                    this.btnPurchaseRecords.Text = "入库数据上报中......";
                    string ConfigPath = Application.StartupPath + @"\Config.xml";
                    XmlDocument xd = new XmlDocument();
                    xd.Load(ConfigPath);
                    // The configured query carries a $UpDate marker that becomes the picked day as
                    // yyyy/MM/dd. If the node is missing, SelectSingleNode returns null, InnerText
                    // throws, and the catch below reports it.
                    string SQL = xd.SelectSingleNode("//Config/PurchaseRecords/Value").InnerText.Replace("$UpDate", this.dtpPImportDate.Value.ToString("yyyy/MM/dd"));
                    using (SqlConnection conn = new SqlConnection(Profile.DBConnection))
                    {
                        conn.Open();
                        SqlCommand cmd = new SqlCommand(SQL, conn);
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        // Fill reads every row into memory. The DataSet therefore stays usable
                        // after the using block closes the connection and while the upload runs.
                        sda.Fill(ds, "PurchaseRecords");
                        DataIntegrityCheck(ds);
                        // The backup is written after null text cells are blanked, so it matches
                        // what is sent. WriteXml throws if the backup folder does not exist, and
                        // then no upload starts.
                        ds.WriteXml(Application.StartupPath + @"\backup\P_" + this.dtpPImportDate.Value.ToString("yyyy年MM月dd日") + ".xml");
                        // The call returns at once. Errors from the upload itself arrive in
                        // e.Error of the Completed handler, not in this catch. The table name
                        // passed matches the one given to Fill.
                        Service.PurchaseRecordsImportAsync(Profile.UserID, Profile.UnitID, dtpPImportDate.Value, ds, "PurchaseRecords");
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only failures before the upload starts land here, such as the log check,
                // Config.xml, the query or the backup file. The button is restored because no
                // upload was started to restore it later.
                MessageBox.Show(this, "入库数据上报失败！错误信息：\r\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.btnPurchaseRecords.Enabled = true;
                this.btnPurchaseRecords.Text = "入库数据上报";
            }
        }


        /// <summary>
        /// Follows the same steps as the purchase upload, with the SaleRecords query, an S_ backup
        /// prefix and the sale log. The picked day drives the check, the query and the file name.
        /// </summary>
        private void btnSaleRecords_Click(object sender, EventArgs e)
        {
            try
            {
                if (new ReportLogsFactory().SaleRecordsExists(this.dtpPImportDate.Value.ToString("yyyy年MM月dd日")))
                {
                    DialogResult = MessageBox.Show(this, "你已经上报过\"" + this.dtpPImportDate.Value.ToString("yyyy年MM月dd日") + "\"的出库记录,要重新上报吗?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                }
                else
                {
                    DialogResult = DialogResult.Yes;
                }
                if (DialogResult == DialogResult.Yes)
                {
                    this.btnSaleRecords.Enabled = false;
                    this.btnSaleRecords.Text = "出库数据上报中......";
                    string ConfigPath = Application.StartupPath + @"\Config.xml";
                    XmlDocument xd = new XmlDocument();
                    xd.Load(ConfigPath);
                    string SQL = xd.SelectSingleNode("//Config/SaleRecords/Value").InnerText.Replace("$UpDate", this.dtpPImportDate.Value.ToString("yyyy/MM/dd"));
                    using (SqlConnection conn = new SqlConnection(Profile.DBConnection))
                    {
                        conn.Open();
                        SqlCommand cmd = new SqlCommand(SQL, conn);
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        sda.Fill(ds, "SaleRecords");
                        DataIntegrityCheck(ds);
                        ds.WriteXml(Application.StartupPath + @"\backup\S_" + this.dtpPImportDate.Value.ToString("yyyy年MM月dd日") + ".xml");
                        Service.SaleRecordsImportAsync(Profile.UserID, Profile.UnitID, this.dtpPImportDate.Value, ds, "SaleRecords");
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, "出库数据上报失败！错误信息：\r\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.btnSaleRecords.Enabled = true;
                this.btnSaleRecords.Text = "出库数据上报";
            }
        }


        /// <summary>
        /// Unlike the other two uploads, this one takes no date. The query runs as configured with
        /// no $UpDate substitution. Today's date, not the picker, keys the log check, the ST_
        /// backup file and the entry the Completed handler writes.
        /// </summary>
        private void btnStorages_Click(object sender, EventArgs e)
        {
            try
            {
                if (new ReportLogsFactory().StoragesExists(DateTime.Today.ToString("yyyy年MM月dd日")))
                {
                    DialogResult = MessageBox.Show(this, "你已经上报过\"" + DateTime.Today.ToString("yyyy年MM月dd日") + "\"的库存记录,要重新上报吗?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                }
                else
                {
                    DialogResult = DialogResult.Yes;
                }
                if (DialogResult == DialogResult.Yes)
                {
                    this.btnStorages.Enabled = false;
                    this.btnStorages.Text = "库存数据上报中......";
                    string ConfigPath = Application.StartupPath + @"\Config.xml";
                    XmlDocument xd = new XmlDocument();
                    xd.Load(ConfigPath);
                    string SQL = xd.SelectSingleNode("//Config/Storages/Value").InnerText;
                    using (SqlConnection conn = new SqlConnection(Profile.DBConnection))
                    {
                        conn.Open();
                        SqlCommand cmd = new SqlCommand(SQL, conn);
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        sda.Fill(ds, "Storages");
                        DataIntegrityCheck(ds);
                        ds.WriteXml(Application.StartupPath + @"\backup\ST_" + DateTime.Today.ToString("yyyy年MM月dd日") + ".xml");
                        Service.StoragesImportAsync(Profile.UserID, Profile.UnitID, ds, "Storages");
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, "库存数据上报失败！错误信息：\r\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.btnStorages.Enabled = true;
                this.btnStorages.Text = "库存数据上报";
            }
        }


        private void frmDTS_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing swaps the taskbar button for the tray icon, and any other state swaps
            // them back, so one of the two is shown at a time.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;
                this.notifyIcon.Visible = true;
            }
            else
            {
                this.ShowInTaskbar = true;
                this.notifyIcon.Visible = false;
            }
        }


        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click restores the window. Other buttons are left to the tray icon's
            // context menu, which is set in the designer.
            if (e.Button == MouseButtons.Left)
            {
                cmenuShow_Click(sender, e);
            }
        }


        private void cmenuShow_Click(object sender, EventArgs e)
        {
            // Under Mono the window that the ShowInTaskbar change re-created stays iconic while
            // WindowState reads Normal, and no SizeChanged follows: Activate brings it back and
            // the handler is run here.
            this.Activate();
            this.WindowState = FormWindowState.Normal;
            frmDTS_SizeChanged(this, EventArgs.Empty);
        }


        private void cmenuConfig_Click(object sender, EventArgs e)
        {
            new frmConfig().ShowDialog(this);
        }


        private void cmenuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void Service_PurchaseRecordsImportCompleted(object sender, PurchaseRecordsImportCompletedEventArgs e)
        {
            ReportLogsFactory rlf = new ReportLogsFactory();
            // The button is restored before the error test, so it comes back whether the upload
            // failed or succeeded.
            this.btnPurchaseRecords.Enabled = true;
            this.btnPurchaseRecords.Text = "入库数据上报";
            // On failure the handler returns before logging. The day is not recorded, so retrying
            // it brings no re-report prompt.
            if (e.Error != null)
            {
                MessageBox.Show("入库数据上报失败!错误信息:" + e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show("入库数据上报成功!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // The day logged is the one uploaded, which the call carried as its user state, even if
            // the picker was changed during the upload.
            rlf.PurchaseRecordsAppend(((DateTime)e.UserState).ToString("yyyy年MM月dd日"));
            // Rebinding to a fresh list makes the day just logged appear in the history combo box.
            this.cbPurchaseRecords.DataSource = rlf.GetPurchaseRecordsList();
        }


        private void Service_SaleRecordsImportCompleted(object sender, SaleRecordsImportCompletedEventArgs e)
        {
            ReportLogsFactory rlf = new ReportLogsFactory();
            this.btnSaleRecords.Enabled = true;
            this.btnSaleRecords.Text = "出库数据上报";
            if (e.Error != null)
            {
                MessageBox.Show("出库数据上报失败!错误信息:" + e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show("出库数据上报成功!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // This entry is what SaleRecordsExists finds on the next sale click for the same day.
            rlf.SaleRecordsAppend(((DateTime)e.UserState).ToString("yyyy年MM月dd日"));
        }


        private void Service_StoragesImportCompleted(object sender, StoragesImportCompletedEventArgs e)
        {
            ReportLogsFactory rlf = new ReportLogsFactory();
            this.btnStorages.Enabled = true;
            this.btnStorages.Text = "库存数据上报";
            if (e.Error != null)
            {
                MessageBox.Show("库存数据上报失败!错误信息:" + e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show("库存数据上报成功!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // The entry uses today's date at completion, the same key btnStorages_Click checks
            // before sending.
            rlf.StoragesAppend(DateTime.Today.ToString("yyyy年MM月dd日"));
            this.cbStorages.DataSource = rlf.GetStoragesList();
        }


        private void menuTableSchema_Click(object sender, EventArgs e)
        {
            // Show, not ShowDialog, leaves the schema window open beside the main window, which
            // owns it.
            new frmTableSchema().Show(this);
        }


        private void frmDTS_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Application.Exit ends the message loop and closes any other forms still open, such
            // as a schema window opened from the Help menu.
            Application.Exit();
        }


        /// <summary>
        /// 数据完整性验证
        /// </summary>
        /// <param name="ds"></param>
        private void DataIntegrityCheck(DataSet ds)
        {
            // Fills every null cell of the first table's text columns with an empty string, so
            // those columns are written out as elements by WriteXml and sent in the DataSet. A
            // numeric or date column can't hold an empty string and keeps its nulls. Only
            // Tables[0] is touched; any further result sets from the configured query pass through
            // with their nulls.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Every column is tested in every row, so 200 rows of 10 columns make 2,000
                // checks. A table with no rows leaves the DataSet as filled.
                foreach(DataColumn dc in ds.Tables[0].Columns)
                {
                    if (dr.IsNull(dc) && dc.DataType == typeof(string))
                    {
                        dr[dc] = string.Empty;
                    }
                }
            }
        }

    }
}
