/*
 * Shows a fixed-size About dialog with the product title and the running assembly's product
 * version. The OK button carries DialogResult.OK and is the accept button, so Enter or a click
 * closes the dialog when it is shown modally.
 */
namespace FDSMS.DTS
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmAbout : Form
    {
        private Button btnOK;
        private Label lblProductName;
        private Label lblVersion;

        public frmAbout()
        {
            this.InitializeComponent();
            this.lblVersion.Text = "版本: " + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            this.lblProductName = new Label();
            this.lblVersion = new Label();
            this.btnOK = new Button();
            base.SuspendLayout();
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new Point(24, 24);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Text = "药品监管系统数据导入导出工具";
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(24, 52);
            this.lblVersion.Name = "lblVersion";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(100, 84);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(280, 125);
            base.Controls.Add(this.lblProductName);
            base.Controls.Add(this.lblVersion);
            base.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关于";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
