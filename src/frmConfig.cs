/*
 * Shows a four-tab dialog that reads and writes sections of Config.xml in the startup folder. The
 * tabs hold the database connection fields, plus a type and value text for each of the purchase,
 * sale and storage record sections. A tab is filled from the file when the form loads with it
 * selected, and again each time it becomes the selected tab. Each Save button reloads the whole
 * file, overwrites only its own tab's nodes and saves it, so the other sections stay as they are
 * on disk. No file content is kept in fields between calls.
 */
namespace FDSMS.DTS
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public class frmConfig : Form
    {
        private IContainer components;
        private Button btnDBClose;
        private Button btnDBSave;
        private Button btnPurchaseRecordClose;
        private Button btnPurchaseRecordSave;
        private Button btnSaleRecordClose;
        private Button btnSaleRecordSave;
        private Button btnStorageClose;
        private Button btnStorageSave;
        private ComboBox ddlPurchaseRecordType;
        private ComboBox ddlSaleRecordType;
        private ComboBox ddlStorageType;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private TabControl tcConfig;
        private TabPage tpDBConnection;
        private TabPage tpPurchaseRecords;
        private TabPage tpSaleRecords;
        private TabPage tpStorages;
        private TextBox txtDataBase;
        private TextBox txtPassword;
        private TextBox txtPurchaseRecordValue;
        private TextBox txtSaleRecordValue;
        private TextBox txtServer;
        private TextBox txtStorageValue;
        private TextBox txtUserID;

        public frmConfig()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Closes from the database tab without writing anything, so unsaved edits on every tab are
        /// dropped.
        /// </summary>
        private void btnDBClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnDBSave_Click(object sender, EventArgs e)
        {
            // The path is rebuilt from StartupPath on each call, and the file and all four
            // DBConnection nodes must already exist. A missing node makes SelectSingleNode return
            // null, and the InnerText assignment then throws before Save, leaving the file
            // unchanged.
            string filename = Application.StartupPath + @"\Config.xml";
            XmlDocument document = new XmlDocument();
            document.Load(filename);
            // All four go through InnerText, which stores the text literally, as tpDBConnection_Load
            // reads it back.
            document.SelectSingleNode(@"//Config/DBConnection/Server").InnerText = this.txtServer.Text;
            document.SelectSingleNode(@"//Config/DBConnection/DataBase").InnerText = this.txtDataBase.Text;
            document.SelectSingleNode(@"//Config/DBConnection/UserID").InnerText = this.txtUserID.Text;
            document.SelectSingleNode(@"//Config/DBConnection/Password").InnerText = this.txtPassword.Text;
            document.Save(filename);
            // Profile.Init is called only from this save, and only after the file has been
            // written; the three record-section saves never call it.
            Profile.Init();
            MessageBox.Show("数据库参数保存成功!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnPurchaseRecordClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnPurchaseRecordSave_Click(object sender, EventArgs e)
        {
            string filename = Application.StartupPath + @"\Config.xml";
            XmlDocument document = new XmlDocument();
            document.Load(filename);
            // SelectedValue comes from the TypeValue column bound in tpPurchases_Load, whose only
            // row is "SQL". So with that item chosen, the Type node receives "SQL" rather than the
            // displayed text.
            document.SelectSingleNode(@"//Config/PurchaseRecords/Type").InnerText = this.ddlPurchaseRecordType.SelectedValue.ToString();
            // The value is stored exactly as typed, including line breaks and any ($UpDate)
            // placeholder that the tab's hint label mentions.
            document.SelectSingleNode(@"//Config/PurchaseRecords/Value").InnerText = this.txtPurchaseRecordValue.Text;
            document.Save(filename);
            MessageBox.Show("入库记录参数保存成功!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnSaleRecordClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnSaleRecordSave_Click(object sender, EventArgs e)
        {
            string filename = Application.StartupPath + @"\Config.xml";
            XmlDocument document = new XmlDocument();
            document.Load(filename);
            // Same pattern as the purchase save, applied to the SaleRecords nodes.
            document.SelectSingleNode(@"//Config/SaleRecords/Type").InnerText = this.ddlSaleRecordType.SelectedValue.ToString();
            document.SelectSingleNode(@"//Config/SaleRecords/Value").InnerText = this.txtSaleRecordValue.Text;
            document.Save(filename);
            MessageBox.Show("出库记录参数保存成功!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnStorageClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnStorageSave_Click(object sender, EventArgs e)
        {
            string filename = Application.StartupPath + @"\Config.xml";
            XmlDocument document = new XmlDocument();
            document.Load(filename);
            // Same pattern again, applied to the Storages nodes.
            document.SelectSingleNode(@"//Config/Storages/Type").InnerText = this.ddlStorageType.SelectedValue.ToString();
            document.SelectSingleNode(@"//Config/Storages/Value").InnerText = this.txtStorageValue.Text;
            document.Save(filename);
            MessageBox.Show("库存记录参数保存成功!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// components is released only on explicit disposal; base.Dispose then disposes the form
        /// and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmConfig_Load(object sender, EventArgs e)
        {
            // InitializeComponent sets SelectedIndex to 0, so the first load fills only the
            // database tab. The other tabs are filled when tcConfig_SelectedIndexChanged fires for
            // them.
            switch (this.tcConfig.SelectedIndex)
            {
                case 0:
                    this.tpDBConnection_Load();
                    break;

                case 1:
                    this.tpPurchases_Load();
                    break;

                case 2:
                    this.tpSales_Load();
                    break;

                case 3:
                    this.tpStorages_Load();
                    break;
            }
        }

        /// <summary>
        /// A tab's position comes from the order of Controls.Add, not from TabIndex. Index 2 is
        /// tpSaleRecords (TabIndex 3) and index 3 is tpStorages (TabIndex 2), which is the mapping
        /// both SelectedIndex switches rely on. SelectedIndexChanged is attached after
        /// SelectedIndex is set to 0, so that assignment triggers no load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(frmConfig));
            this.tcConfig = new TabControl();
            this.tpDBConnection = new TabPage();
            this.txtServer = new TextBox();
            this.label9 = new Label();
            this.btnDBClose = new Button();
            this.btnDBSave = new Button();
            this.txtPassword = new TextBox();
            this.txtUserID = new TextBox();
            this.txtDataBase = new TextBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.tpPurchaseRecords = new TabPage();
            this.btnPurchaseRecordClose = new Button();
            this.btnPurchaseRecordSave = new Button();
            this.ddlPurchaseRecordType = new ComboBox();
            this.txtPurchaseRecordValue = new TextBox();
            this.label8 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.tpSaleRecords = new TabPage();
            this.btnSaleRecordClose = new Button();
            this.btnSaleRecordSave = new Button();
            this.ddlSaleRecordType = new ComboBox();
            this.txtSaleRecordValue = new TextBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.tpStorages = new TabPage();
            this.btnStorageClose = new Button();
            this.btnStorageSave = new Button();
            this.ddlStorageType = new ComboBox();
            this.txtStorageValue = new TextBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.tcConfig.SuspendLayout();
            this.tpDBConnection.SuspendLayout();
            this.tpPurchaseRecords.SuspendLayout();
            this.tpSaleRecords.SuspendLayout();
            this.tpStorages.SuspendLayout();
            base.SuspendLayout();
            this.tcConfig.Controls.Add(this.tpDBConnection);
            this.tcConfig.Controls.Add(this.tpPurchaseRecords);
            this.tcConfig.Controls.Add(this.tpSaleRecords);
            this.tcConfig.Controls.Add(this.tpStorages);
            this.tcConfig.Dock = DockStyle.Fill;
            this.tcConfig.Location = new Point(0, 0);
            this.tcConfig.Name = "tcConfig";
            this.tcConfig.SelectedIndex = 0;
            this.tcConfig.Size = new Size(0x147, 0xce);
            this.tcConfig.TabIndex = 0;
            this.tcConfig.SelectedIndexChanged += new EventHandler(this.tcConfig_SelectedIndexChanged);
            this.tpDBConnection.Controls.Add(this.txtServer);
            this.tpDBConnection.Controls.Add(this.label9);
            this.tpDBConnection.Controls.Add(this.btnDBClose);
            this.tpDBConnection.Controls.Add(this.btnDBSave);
            this.tpDBConnection.Controls.Add(this.txtPassword);
            this.tpDBConnection.Controls.Add(this.txtUserID);
            this.tpDBConnection.Controls.Add(this.txtDataBase);
            this.tpDBConnection.Controls.Add(this.label3);
            this.tpDBConnection.Controls.Add(this.label2);
            this.tpDBConnection.Controls.Add(this.label1);
            this.tpDBConnection.Location = new Point(4, 0x15);
            this.tpDBConnection.Name = "tpDBConnection";
            this.tpDBConnection.Padding = new Padding(3);
            this.tpDBConnection.Size = new Size(0x13f, 0xb5);
            this.tpDBConnection.TabIndex = 0;
            this.tpDBConnection.Text = "数据库配置";
            this.tpDBConnection.UseVisualStyleBackColor = true;
            this.txtServer.Location = new Point(0x62, 15);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new Size(180, 0x15);
            this.txtServer.TabIndex = 6;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(9, 18);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x53, 12);
            this.label9.TabIndex = 7;
            this.label9.Text = "数据库服务器:";
            this.btnDBClose.Location = new Point(0xbc, 0x8d);
            this.btnDBClose.Name = "btnDBClose";
            this.btnDBClose.Size = new Size(0x4b, 0x17);
            this.btnDBClose.TabIndex = 5;
            this.btnDBClose.Text = "关闭";
            this.btnDBClose.UseVisualStyleBackColor = true;
            this.btnDBClose.Click += new EventHandler(this.btnDBClose_Click);
            this.btnDBSave.Location = new Point(0x4a, 0x8d);
            this.btnDBSave.Name = "btnDBSave";
            this.btnDBSave.Size = new Size(0x4b, 0x17);
            this.btnDBSave.TabIndex = 4;
            this.btnDBSave.Text = "保存";
            this.btnDBSave.UseVisualStyleBackColor = true;
            this.btnDBSave.Click += new EventHandler(this.btnDBSave_Click);
            this.txtPassword.Location = new Point(0x61, 0x6c);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(180, 0x15);
            this.txtPassword.TabIndex = 3;
            this.txtUserID.Location = new Point(0x61, 0x4d);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new Size(180, 0x15);
            this.txtUserID.TabIndex = 2;
            this.txtDataBase.Location = new Point(0x61, 0x2d);
            this.txtDataBase.Name = "txtDataBase";
            this.txtDataBase.Size = new Size(180, 0x15);
            this.txtDataBase.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x2a, 0x6c);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x23, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "密码:";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(30, 0x50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x2f, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "用户名:";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 0x30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x47, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "数据库名称:";
            this.tpPurchaseRecords.Controls.Add(this.btnPurchaseRecordClose);
            this.tpPurchaseRecords.Controls.Add(this.btnPurchaseRecordSave);
            this.tpPurchaseRecords.Controls.Add(this.ddlPurchaseRecordType);
            this.tpPurchaseRecords.Controls.Add(this.txtPurchaseRecordValue);
            this.tpPurchaseRecords.Controls.Add(this.label8);
            this.tpPurchaseRecords.Controls.Add(this.label5);
            this.tpPurchaseRecords.Controls.Add(this.label4);
            this.tpPurchaseRecords.Location = new Point(4, 0x15);
            this.tpPurchaseRecords.Name = "tpPurchaseRecords";
            this.tpPurchaseRecords.Padding = new Padding(3);
            this.tpPurchaseRecords.Size = new Size(0x13f, 0xb5);
            this.tpPurchaseRecords.TabIndex = 1;
            this.tpPurchaseRecords.Text = "入库数据配置";
            this.tpPurchaseRecords.UseVisualStyleBackColor = true;
            this.btnPurchaseRecordClose.Location = new Point(0xae, 150);
            this.btnPurchaseRecordClose.Name = "btnPurchaseRecordClose";
            this.btnPurchaseRecordClose.Size = new Size(0x4b, 0x17);
            this.btnPurchaseRecordClose.TabIndex = 4;
            this.btnPurchaseRecordClose.Text = "关闭";
            this.btnPurchaseRecordClose.UseVisualStyleBackColor = true;
            this.btnPurchaseRecordClose.Click += new EventHandler(this.btnPurchaseRecordClose_Click);
            this.btnPurchaseRecordSave.Location = new Point(0x3b, 150);
            this.btnPurchaseRecordSave.Name = "btnPurchaseRecordSave";
            this.btnPurchaseRecordSave.Size = new Size(0x4b, 0x17);
            this.btnPurchaseRecordSave.TabIndex = 3;
            this.btnPurchaseRecordSave.Text = "保存";
            this.btnPurchaseRecordSave.UseVisualStyleBackColor = true;
            this.btnPurchaseRecordSave.Click += new EventHandler(this.btnPurchaseRecordSave_Click);
            this.ddlPurchaseRecordType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ddlPurchaseRecordType.FormattingEnabled = true;
            this.ddlPurchaseRecordType.Location = new Point(0x49, 14);
            this.ddlPurchaseRecordType.Name = "ddlPurchaseRecordType";
            this.ddlPurchaseRecordType.Size = new Size(0x79, 20);
            this.ddlPurchaseRecordType.TabIndex = 1;
            this.txtPurchaseRecordValue.Location = new Point(0x49, 40);
            this.txtPurchaseRecordValue.Multiline = true;
            this.txtPurchaseRecordValue.Name = "txtPurchaseRecordValue";
            this.txtPurchaseRecordValue.ScrollBars = ScrollBars.Vertical;
            this.txtPurchaseRecordValue.Size = new Size(0xeb, 80);
            this.txtPurchaseRecordValue.TabIndex = 2;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(0x47, 0x7b);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x77, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "日期用($UpDate)代替";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(20, 0x3e);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x2f, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "参数值:";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 0x11);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x3b, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "参数类型:";
            this.tpSaleRecords.Controls.Add(this.btnSaleRecordClose);
            this.tpSaleRecords.Controls.Add(this.btnSaleRecordSave);
            this.tpSaleRecords.Controls.Add(this.ddlSaleRecordType);
            this.tpSaleRecords.Controls.Add(this.txtSaleRecordValue);
            this.tpSaleRecords.Controls.Add(this.label10);
            this.tpSaleRecords.Controls.Add(this.label11);
            this.tpSaleRecords.Controls.Add(this.label12);
            this.tpSaleRecords.Location = new Point(4, 0x15);
            this.tpSaleRecords.Name = "tpSaleRecords";
            this.tpSaleRecords.Padding = new Padding(3);
            this.tpSaleRecords.Size = new Size(0x13f, 0xb5);
            this.tpSaleRecords.TabIndex = 3;
            this.tpSaleRecords.Text = "出库数据配置";
            this.tpSaleRecords.UseVisualStyleBackColor = true;
            this.btnSaleRecordClose.Location = new Point(0xaf, 0x93);
            this.btnSaleRecordClose.Name = "btnSaleRecordClose";
            this.btnSaleRecordClose.Size = new Size(0x4b, 0x17);
            this.btnSaleRecordClose.TabIndex = 11;
            this.btnSaleRecordClose.Text = "关闭";
            this.btnSaleRecordClose.UseVisualStyleBackColor = true;
            this.btnSaleRecordClose.Click += new EventHandler(this.btnSaleRecordClose_Click);
            this.btnSaleRecordSave.Location = new Point(60, 0x93);
            this.btnSaleRecordSave.Name = "btnSaleRecordSave";
            this.btnSaleRecordSave.Size = new Size(0x4b, 0x17);
            this.btnSaleRecordSave.TabIndex = 10;
            this.btnSaleRecordSave.Text = "保存";
            this.btnSaleRecordSave.UseVisualStyleBackColor = true;
            this.btnSaleRecordSave.Click += new EventHandler(this.btnSaleRecordSave_Click);
            this.ddlSaleRecordType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ddlSaleRecordType.FormattingEnabled = true;
            this.ddlSaleRecordType.Location = new System.Drawing.Point(74, 11);
            this.ddlSaleRecordType.Name = "ddlSaleRecordType";
            this.ddlSaleRecordType.Size = new Size(0x79, 20);
            this.ddlSaleRecordType.TabIndex = 8;
            this.txtSaleRecordValue.Location = new System.Drawing.Point(74, 0x25);
            this.txtSaleRecordValue.Multiline = true;
            this.txtSaleRecordValue.Name = "txtSaleRecordValue";
            this.txtSaleRecordValue.ScrollBars = ScrollBars.Vertical;
            this.txtSaleRecordValue.Size = new Size(0xeb, 80);
            this.txtSaleRecordValue.TabIndex = 9;
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0x48, 120);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x77, 12);
            this.label10.TabIndex = 5;
            this.label10.Text = "日期用($UpDate)代替";
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(0x15, 0x3b);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x2f, 12);
            this.label11.TabIndex = 6;
            this.label11.Text = "参数值:";
            this.label12.AutoSize = true;
            this.label12.Location = new Point(9, 14);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x3b, 12);
            this.label12.TabIndex = 7;
            this.label12.Text = "参数类型:";
            this.tpStorages.Controls.Add(this.btnStorageClose);
            this.tpStorages.Controls.Add(this.btnStorageSave);
            this.tpStorages.Controls.Add(this.ddlStorageType);
            this.tpStorages.Controls.Add(this.txtStorageValue);
            this.tpStorages.Controls.Add(this.label6);
            this.tpStorages.Controls.Add(this.label7);
            this.tpStorages.Location = new Point(4, 0x15);
            this.tpStorages.Name = "tpStorages";
            this.tpStorages.Padding = new Padding(3);
            this.tpStorages.Size = new Size(0x13f, 0xb5);
            this.tpStorages.TabIndex = 2;
            this.tpStorages.Text = "库存数据配置";
            this.tpStorages.UseVisualStyleBackColor = true;
            this.btnStorageClose.Location = new Point(0xaf, 150);
            this.btnStorageClose.Name = "btnStorageClose";
            this.btnStorageClose.Size = new Size(0x4b, 0x17);
            this.btnStorageClose.TabIndex = 4;
            this.btnStorageClose.Text = "关闭";
            this.btnStorageClose.UseVisualStyleBackColor = true;
            this.btnStorageClose.Click += new EventHandler(this.btnStorageClose_Click);
            this.btnStorageSave.Location = new Point(60, 150);
            this.btnStorageSave.Name = "btnStorageSave";
            this.btnStorageSave.Size = new Size(0x4b, 0x17);
            this.btnStorageSave.TabIndex = 3;
            this.btnStorageSave.Text = "保存";
            this.btnStorageSave.UseVisualStyleBackColor = true;
            this.btnStorageSave.Click += new EventHandler(this.btnStorageSave_Click);
            this.ddlStorageType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ddlStorageType.FormattingEnabled = true;
            this.ddlStorageType.Location = new Point(0x49, 14);
            this.ddlStorageType.Name = "ddlStorageType";
            this.ddlStorageType.Size = new Size(0x79, 20);
            this.ddlStorageType.TabIndex = 1;
            this.txtStorageValue.Location = new Point(0x49, 40);
            this.txtStorageValue.Multiline = true;
            this.txtStorageValue.Name = "txtStorageValue";
            this.txtStorageValue.ScrollBars = ScrollBars.Vertical;
            this.txtStorageValue.Size = new Size(0xeb, 80);
            this.txtStorageValue.TabIndex = 2;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(20, 0x3e);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x2f, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "参数值:";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(8, 0x11);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x3b, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "参数类型:";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(0x147, 0xce);
            this.ControlBox = false;
            base.Controls.Add(this.tcConfig);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon) manager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "frmConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "系统配置";
            base.Load += new EventHandler(this.frmConfig_Load);
            this.tcConfig.ResumeLayout(false);
            this.tpDBConnection.ResumeLayout(false);
            this.tpDBConnection.PerformLayout();
            this.tpPurchaseRecords.ResumeLayout(false);
            this.tpPurchaseRecords.PerformLayout();
            this.tpSaleRecords.ResumeLayout(false);
            this.tpSaleRecords.PerformLayout();
            this.tpStorages.ResumeLayout(false);
            this.tpStorages.PerformLayout();
            base.ResumeLayout(false);
        }

        private void tcConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tab is reloaded from disk on every switch, so text typed into a tab and not
            // saved is replaced when the user comes back to it.
            switch (this.tcConfig.SelectedIndex)
            {
                case 0:
                    this.tpDBConnection_Load();
                    break;

                case 1:
                    this.tpPurchases_Load();
                    break;

                case 2:
                    this.tpSales_Load();
                    break;

                case 3:
                    this.tpStorages_Load();
                    break;
            }
        }

        /// <summary>
        /// Copies the four DBConnection nodes into the text boxes; each node must exist, or the
        /// InnerText read throws.
        /// </summary>
        private void tpDBConnection_Load()
        {
            string filename = Application.StartupPath + @"\Config.xml";
            XmlDocument document = new XmlDocument();
            document.Load(filename);
            this.txtServer.Text = document.SelectSingleNode(@"//Config/DBConnection/Server").InnerText;
            this.txtDataBase.Text = document.SelectSingleNode(@"//Config/DBConnection/DataBase").InnerText;
            this.txtUserID.Text = document.SelectSingleNode(@"//Config/DBConnection/UserID").InnerText;
            this.txtPassword.Text = document.SelectSingleNode(@"//Config/DBConnection/Password").InnerText;
        }

        private void tpPurchases_Load()
        {
            // A fresh one-row table is built and bound on every load. Its TypeValue "SQL" is what
            // SelectedValue is matched against and what the save writes back; TypeText is only
            // what the list shows.
            DataTable table = new DataTable();
            table.Columns.Add("TypeValue");
            table.Columns.Add("TypeText");
            table.Rows.Add("SQL", "SQL语句");
            table.AcceptChanges();
            this.ddlPurchaseRecordType.DataSource = table.DefaultView;
            this.ddlPurchaseRecordType.ValueMember = "TypeValue";
            this.ddlPurchaseRecordType.DisplayMember = "TypeText";
            string filename = Application.StartupPath + @"\Config.xml";
            XmlDocument document = new XmlDocument();
            document.Load(filename);
            // This runs after ValueMember is set, so the stored Type text is compared with the
            // TypeValue column. A stored "SQL" selects the single row.
            this.ddlPurchaseRecordType.SelectedValue = document.SelectSingleNode(@"//Config/PurchaseRecords/Type").InnerText;
            this.txtPurchaseRecordValue.Text = document.SelectSingleNode(@"//Config/PurchaseRecords/Value").InnerText;
        }

        private void tpSales_Load()
        {
            // Same binding and read as tpPurchases_Load, applied to the SaleRecords nodes and
            // controls.
            DataTable table = new DataTable();
            table.Columns.Add("TypeValue");
            table.Columns.Add("TypeText");
            table.Rows.Add("SQL", "SQL语句");
            table.AcceptChanges();
            this.ddlSaleRecordType.DataSource = table.DefaultView;
            this.ddlSaleRecordType.ValueMember = "TypeValue";
            this.ddlSaleRecordType.DisplayMember = "TypeText";
            string filename = Application.StartupPath + @"\Config.xml";
            XmlDocument document = new XmlDocument();
            document.Load(filename);
            this.ddlSaleRecordType.SelectedValue = document.SelectSingleNode(@"//Config/SaleRecords/Type").InnerText;
            this.txtSaleRecordValue.Text = document.SelectSingleNode(@"//Config/SaleRecords/Value").InnerText;
        }

        private void tpStorages_Load()
        {
            // Same binding and read as tpPurchases_Load, applied to the Storages nodes and
            // controls.
            DataTable table = new DataTable();
            table.Columns.Add("TypeValue");
            table.Columns.Add("TypeText");
            table.Rows.Add("SQL", "SQL语句");
            table.AcceptChanges();
            this.ddlStorageType.DataSource = table.DefaultView;
            this.ddlStorageType.ValueMember = "TypeValue";
            this.ddlStorageType.DisplayMember = "TypeText";
            string filename = Application.StartupPath + @"\Config.xml";
            XmlDocument document = new XmlDocument();
            document.Load(filename);
            this.ddlStorageType.SelectedValue = document.SelectSingleNode(@"//Config/Storages/Type").InnerText;
            this.txtStorageValue.Text = document.SelectSingleNode(@"//Config/Storages/Value").InnerText;
        }
    }
}
