namespace FDSMS.DTS
{
    partial class frmDTS
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDTS));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.系统ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTableSchema = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPurchaseRecords = new System.Windows.Forms.Button();
            this.btnStorages = new System.Windows.Forms.Button();
            this.dtpPImportDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmenuShow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.splitPanel = new System.Windows.Forms.SplitContainer();
            this.cbPurchaseRecords = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbStorages = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sltlEnterpriseNameTitle = new System.Windows.Forms.ToolStripStatusLabel();
            this.sltlEnterpriseName = new System.Windows.Forms.ToolStripStatusLabel();
            this.slblSpace = new System.Windows.Forms.ToolStripStatusLabel();
            this.sltlLoginDateTitle = new System.Windows.Forms.ToolStripStatusLabel();
            this.sltlLoginDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnSaleRecords = new System.Windows.Forms.Button();
            this.menuStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.splitPanel.Panel1.SuspendLayout();
            this.splitPanel.Panel2.SuspendLayout();
            this.splitPanel.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.系统ToolStripMenuItem,
            this.menuHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(367, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            // 
            // 系统ToolStripMenuItem
            // 
            this.系统ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuConfig,
            this.menuExit});
            this.系统ToolStripMenuItem.Name = "系统ToolStripMenuItem";
            this.系统ToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.系统ToolStripMenuItem.Text = "系统&S";
            // 
            // menuConfig
            // 
            this.menuConfig.Name = "menuConfig";
            this.menuConfig.Size = new System.Drawing.Size(105, 22);
            this.menuConfig.Text = "配置&C";
            this.menuConfig.Click += new System.EventHandler(this.menuConfig_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(105, 22);
            this.menuExit.Text = "退出&E";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTableSchema,
            this.menuAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(50, 20);
            this.menuHelp.Text = "帮助&H";
            // 
            // menuTableSchema
            // 
            this.menuTableSchema.Name = "menuTableSchema";
            this.menuTableSchema.Size = new System.Drawing.Size(116, 22);
            this.menuTableSchema.Text = "表结构&T";
            this.menuTableSchema.Click += new System.EventHandler(this.menuTableSchema_Click);
            // 
            // menuAbout
            // 
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size(116, 22);
            this.menuAbout.Text = "关于&A";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // btnPurchaseRecords
            // 
            this.btnPurchaseRecords.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPurchaseRecords.Location = new System.Drawing.Point(23, 62);
            this.btnPurchaseRecords.Name = "btnPurchaseRecords";
            this.btnPurchaseRecords.Size = new System.Drawing.Size(130, 42);
            this.btnPurchaseRecords.TabIndex = 2;
            this.btnPurchaseRecords.Text = "入库数据上报";
            this.btnPurchaseRecords.UseVisualStyleBackColor = true;
            this.btnPurchaseRecords.Click += new System.EventHandler(this.btnPurchaseRecords_Click);
            // 
            // btnStorages
            // 
            this.btnStorages.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStorages.Location = new System.Drawing.Point(30, 65);
            this.btnStorages.Name = "btnStorages";
            this.btnStorages.Size = new System.Drawing.Size(130, 78);
            this.btnStorages.TabIndex = 3;
            this.btnStorages.Text = "库存数据上报";
            this.btnStorages.UseVisualStyleBackColor = true;
            this.btnStorages.Click += new System.EventHandler(this.btnStorages_Click);
            // 
            // dtpPImportDate
            // 
            this.dtpPImportDate.Location = new System.Drawing.Point(23, 32);
            this.dtpPImportDate.Name = "dtpPImportDate";
            this.dtpPImportDate.Size = new System.Drawing.Size(130, 21);
            this.dtpPImportDate.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "入库数据上报日期:";
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "药品监管系统数据导入导出工具";
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuShow,
            this.cmenuConfig,
            this.cmenuExit});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(106, 70);
            // 
            // cmenuShow
            // 
            this.cmenuShow.Name = "cmenuShow";
            this.cmenuShow.Size = new System.Drawing.Size(105, 22);
            this.cmenuShow.Text = "显示&S";
            this.cmenuShow.Click += new System.EventHandler(this.cmenuShow_Click);
            // 
            // cmenuConfig
            // 
            this.cmenuConfig.Name = "cmenuConfig";
            this.cmenuConfig.Size = new System.Drawing.Size(105, 22);
            this.cmenuConfig.Text = "配置&C";
            this.cmenuConfig.Click += new System.EventHandler(this.cmenuConfig_Click);
            // 
            // cmenuExit
            // 
            this.cmenuExit.Name = "cmenuExit";
            this.cmenuExit.Size = new System.Drawing.Size(105, 22);
            this.cmenuExit.Text = "退出&E";
            this.cmenuExit.Click += new System.EventHandler(this.cmenuExit_Click);
            // 
            // splitPanel
            // 
            this.splitPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanel.Location = new System.Drawing.Point(0, 24);
            this.splitPanel.Name = "splitPanel";
            // 
            // splitPanel.Panel1
            // 
            this.splitPanel.Panel1.Controls.Add(this.cbPurchaseRecords);
            this.splitPanel.Panel1.Controls.Add(this.btnSaleRecords);
            this.splitPanel.Panel1.Controls.Add(this.btnPurchaseRecords);
            this.splitPanel.Panel1.Controls.Add(this.dtpPImportDate);
            this.splitPanel.Panel1.Controls.Add(this.label3);
            this.splitPanel.Panel1.Controls.Add(this.label1);
            // 
            // splitPanel.Panel2
            // 
            this.splitPanel.Panel2.Controls.Add(this.cbStorages);
            this.splitPanel.Panel2.Controls.Add(this.btnStorages);
            this.splitPanel.Panel2.Controls.Add(this.label4);
            this.splitPanel.Panel2.Controls.Add(this.label2);
            this.splitPanel.Size = new System.Drawing.Size(367, 217);
            this.splitPanel.SplitterDistance = 177;
            this.splitPanel.TabIndex = 5;
            // 
            // cbPurchaseRecords
            // 
            this.cbPurchaseRecords.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPurchaseRecords.FormattingEnabled = true;
            this.cbPurchaseRecords.Location = new System.Drawing.Point(23, 181);
            this.cbPurchaseRecords.Name = "cbPurchaseRecords";
            this.cbPurchaseRecords.Size = new System.Drawing.Size(121, 20);
            this.cbPurchaseRecords.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 158);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "上报历史记录:";
            // 
            // cbStorages
            // 
            this.cbStorages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStorages.FormattingEnabled = true;
            this.cbStorages.Location = new System.Drawing.Point(19, 181);
            this.cbStorages.Name = "cbStorages";
            this.cbStorages.Size = new System.Drawing.Size(121, 20);
            this.cbStorages.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 158);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "上报历史记录:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "库存数据每月上报一次:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sltlEnterpriseNameTitle,
            this.sltlEnterpriseName,
            this.slblSpace,
            this.sltlLoginDateTitle,
            this.sltlLoginDate});
            this.statusStrip1.Location = new System.Drawing.Point(0, 241);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(367, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sltlEnterpriseNameTitle
            // 
            this.sltlEnterpriseNameTitle.Name = "sltlEnterpriseNameTitle";
            this.sltlEnterpriseNameTitle.Size = new System.Drawing.Size(59, 17);
            this.sltlEnterpriseNameTitle.Text = "登录单位:";
            // 
            // sltlEnterpriseName
            // 
            this.sltlEnterpriseName.Name = "sltlEnterpriseName";
            this.sltlEnterpriseName.Size = new System.Drawing.Size(0, 17);
            // 
            // slblSpace
            // 
            this.slblSpace.Name = "slblSpace";
            this.slblSpace.Size = new System.Drawing.Size(19, 17);
            this.slblSpace.Text = "    ";
            // 
            // sltlLoginDateTitle
            // 
            this.sltlLoginDateTitle.Name = "sltlLoginDateTitle";
            this.sltlLoginDateTitle.Size = new System.Drawing.Size(59, 17);
            this.sltlLoginDateTitle.Text = "登录时间:";
            // 
            // sltlLoginDate
            // 
            this.sltlLoginDate.Name = "sltlLoginDate";
            this.sltlLoginDate.Size = new System.Drawing.Size(0, 17);
            // 
            // btnSaleRecords
            // 
            this.btnSaleRecords.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleRecords.Location = new System.Drawing.Point(23, 110);
            this.btnSaleRecords.Name = "btnSaleRecords";
            this.btnSaleRecords.Size = new System.Drawing.Size(130, 42);
            this.btnSaleRecords.TabIndex = 2;
            this.btnSaleRecords.Text = "出库数据上报";
            this.btnSaleRecords.UseVisualStyleBackColor = true;
            this.btnSaleRecords.Click += new System.EventHandler(this.btnSaleRecords_Click);
            // 
            // frmDTS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 263);
            this.Controls.Add(this.splitPanel);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "frmDTS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "药品监管系统数据导入导出工具";
            this.Load += new System.EventHandler(this.frmDTS_Load);
            this.SizeChanged += new System.EventHandler(this.frmDTS_SizeChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDTS_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDTS_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.splitPanel.Panel1.ResumeLayout(false);
            this.splitPanel.Panel1.PerformLayout();
            this.splitPanel.Panel2.ResumeLayout(false);
            this.splitPanel.Panel2.PerformLayout();
            this.splitPanel.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem 系统ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuConfig;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.Button btnPurchaseRecords;
        private System.Windows.Forms.Button btnStorages;
        private System.Windows.Forms.DateTimePicker dtpPImportDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem cmenuShow;
        private System.Windows.Forms.ToolStripMenuItem cmenuConfig;
        private System.Windows.Forms.ToolStripMenuItem cmenuExit;
        private System.Windows.Forms.ToolStripMenuItem menuTableSchema;
        private System.Windows.Forms.SplitContainer splitPanel;
        private System.Windows.Forms.ComboBox cbPurchaseRecords;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbStorages;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel sltlEnterpriseNameTitle;
        private System.Windows.Forms.ToolStripStatusLabel sltlEnterpriseName;
        private System.Windows.Forms.ToolStripStatusLabel sltlLoginDateTitle;
        private System.Windows.Forms.ToolStripStatusLabel sltlLoginDate;
        private System.Windows.Forms.ToolStripStatusLabel slblSpace;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSaleRecords;
    }
}
