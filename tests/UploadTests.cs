using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using FDSMS.DTS.ReportLogs;
using Xunit;

namespace FDSMS.DTS.Tests
{
    /// <summary>
    /// One StandIns instance is shared by every test in the class, and its Received folder is where
    /// uploaded files land.
    /// </summary>
    public class UploadTests : UITest, IClassFixture<StandIns>
    {
        private readonly StandIns standIns;

        /// <summary>
        /// Before each test this resets the user and unit on Profile, because two tests change
        /// Profile and the received file names assume unit 320100001.
        /// </summary>
        public UploadTests(StandIns standIns)
        {
            this.standIns = standIns;
            Profile.UserID = "test01";
            Profile.UnitID = "320100001";
        }

        /// <summary>
        /// For 2026-12-01 the files checked later are backup P_2026年12月01日.xml and received
        /// 320100001_PurchaseRecords_2026-12-01.xml.
        /// </summary>
        private static frmDTS Main(DateTime day)
        {
            frmDTS main = new frmDTS();
            Field<DateTimePicker>(main, "dtpPImportDate").Value = day;
            return main;
        }

        /// <summary>
        /// Presses an upload button and waits until the upload has ended; returns what it said.
        /// </summary>
        private static List<string> Upload(frmDTS main, string button, DialogResult answer)
        {
            return Answering(answer, () =>
            {
                Call(main, button + "_Click");
                // The button's Enabled state is polled as the sign that the upload has finished.
                WaitFor(() => Field<Button>(main, button).Enabled);
            });
        }

        private static string Backup(string name)
        {
            return ProgramFile(Path.Combine("backup", name));
        }

        /// <summary>
        /// DBNull cells turn into empty strings through ToString, which is why the expected rows
        /// end in "". A table name that is not in the file makes the indexer return null.
        /// </summary>
        private static string[][] Rows(string file, string table)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(file);
            return ds.Tables[table].Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(v => v.ToString()).ToArray()).ToArray();
        }

        /// <summary>
        /// Only the default unit is used in the name, so this path is wrong once a test changes
        /// Profile.UnitID.
        /// </summary>
        private string Received(string table, string day)
        {
            return Path.Combine(standIns.Received, "320100001_" + table + "_" + day + ".xml");
        }

        [Fact]
        public void PurchaseUploadBacksUpSendsAndLogsTheDay()
        {
            OnUIThread(() =>
            {
                frmDTS main = Main(new DateTime(2026, 12, 1));
                Assert.Equal(new[] { "入库数据上报成功!" }, Upload(main, "btnPurchaseRecords", DialogResult.Yes));
                string[][] backup = Rows(Backup("P_2026年12月01日.xml"), "PurchaseRecords");
                Assert.Equal(2, backup.Length);
                Assert.Equal(new[] { "2026/12/01", "86900002", "复方甘草片", "F2610", "", "" }, backup[1]);
                Assert.Equal(backup, Rows(Received("PurchaseRecords", "2026-12-01"), "PurchaseRecords"));
                Assert.Equal(new[] { "2026年12月01日" }, (List<string>)Field<ComboBox>(main, "cbPurchaseRecords").DataSource);

                // The received copy is removed so the declined second upload can be shown to send
                // nothing.
                File.Delete(Received("PurchaseRecords", "2026-12-01"));
                Assert.Equal(new[] { "你已经上报过\"2026年12月01日\"的入库记录,要重新上报吗?" }, Upload(main, "btnPurchaseRecords", DialogResult.No));
                Assert.False(File.Exists(Received("PurchaseRecords", "2026-12-01")));
            });
        }

        [Fact]
        public void SaleUploadBacksUpSendsAndLogsTheDay()
        {
            OnUIThread(() =>
            {
                frmDTS main = Main(new DateTime(2026, 12, 2));
                Assert.Equal(new[] { "出库数据上报成功!" }, Upload(main, "btnSaleRecords", DialogResult.Yes));
                string[][] backup = Rows(Backup("S_2026年12月02日.xml"), "SaleRecords");
                Assert.Equal(new[] { "2026/12/02", "86900003", "布洛芬缓释胶囊", "B2612", "5", "" }, backup[0]);
                Assert.Equal(2, backup.Length);
                Assert.Equal(backup, Rows(Received("SaleRecords", "2026-12-02"), "SaleRecords"));
                Assert.True(new ReportLogsFactory().SaleRecordsExists("2026年12月02日"));
            });
        }

        [Fact]
        public void StockUploadKeepsItsOwnBackupBesideTodaysSales()
        {
            // The saved Config.xml gets a sale query with no day filter, so today's sale backup
            // must hold all three rows.
            XmlDocument config = new XmlDocument();
            config.Load(ProgramFile("Config.xml"));
            config.SelectSingleNode("//Config/SaleRecords/Value").InnerText = "SELECT SaleDate, DrugCode, DrugName, BatchNo, Quantity, Customer FROM SaleRecords";
            config.Save(ProgramFile("Config.xml"));
            string today = DateTime.Today.ToString("yyyy年MM月dd日");
            // Deleting any earlier sale backup for today makes the row count reflect only this
            // run.
            File.Delete(Backup("S_" + today + ".xml"));
            OnUIThread(() =>
            {
                frmDTS main = Main(DateTime.Today);
                Assert.Equal(new[] { "出库数据上报成功!" }, Upload(main, "btnSaleRecords", DialogResult.Yes));
                Assert.Equal(new[] { "库存数据上报成功!" }, Upload(main, "btnStorages", DialogResult.Yes));
                Assert.Equal(3, Rows(Backup("S_" + today + ".xml"), "SaleRecords").Length);
                string[][] backup = Rows(Backup("ST_" + today + ".xml"), "Storages");
                Assert.Equal(new[] { "86900002", "复方甘草片", "", "108" }, backup[1]);
                Assert.Equal(backup, Rows(Received("Storages", DateTime.Today.ToString("yyyy-MM-dd")), "Storages"));
                Assert.Equal(new[] { today }, (List<string>)Field<ComboBox>(main, "cbStorages").DataSource);
            });
        }

        [Fact]
        public void DatabaseFailureShowsTheServerTextAndLeavesTheButtonUsable()
        {
            // A changed password makes the database login fail, and the server's own error text
            // should then appear in the message.
            Profile.DBConnection = Profile.DBConnection.Replace("Password=dts123", "Password=wrong");
            OnUIThread(() =>
            {
                frmDTS main = Main(new DateTime(2026, 12, 1));
                string said = Upload(main, "btnPurchaseRecords", DialogResult.Yes).Single();
                Assert.StartsWith("入库数据上报失败！错误信息：", said);
                Assert.Contains("Login failed for user 'sa'", said);
                Assert.Equal("入库数据上报", Field<Button>(main, "btnPurchaseRecords").Text);
                Assert.Empty(new ReportLogsFactory().GetPurchaseRecordsList());
            });
        }

        [Fact]
        public void UploadRefusedByTheServiceLogsNothing()
        {
            // Unit 320100002 makes the service refuse the data, so the log must stay empty even
            // though the database read succeeded.
            Profile.UnitID = "320100002";
            OnUIThread(() =>
            {
                frmDTS main = Main(new DateTime(2026, 12, 1));
                string said = Upload(main, "btnPurchaseRecords", DialogResult.Yes).Single();
                Assert.StartsWith("入库数据上报失败!错误信息:", said);
                Assert.Contains("用户与单位不符", said);
                Assert.Equal("入库数据上报", Field<Button>(main, "btnPurchaseRecords").Text);
                Assert.Empty(new ReportLogsFactory().GetPurchaseRecordsList());
            });
        }
    }
}
