/*
 * Fills a read-only grid from the Column table that DataSet.ReadXml infers from Column elements in
 * TableSchema.xml.
 */
namespace FDSMS.DTS
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 上报数据表结构说明,读取程序目录下的TableSchema.xml。
    /// </summary>
    public class frmTableSchema : Form
    {
        private DataGridView dgvSchema;

        public frmTableSchema()
        {
            this.InitializeComponent();
            DataSet ds = new DataSet();
            ds.ReadXml(Application.StartupPath + @"\TableSchema.xml");
            // If the file has no Column elements, the indexer returns null and the grid stays
            // empty.
            this.dgvSchema.DataSource = ds.Tables["Column"];
        }

        private void InitializeComponent()
        {
            this.dgvSchema = new DataGridView();
            this.dgvSchema.AllowUserToAddRows = false;
            this.dgvSchema.AllowUserToDeleteRows = false;
            this.dgvSchema.AutoGenerateColumns = false;
            this.dgvSchema.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSchema.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Table", HeaderText = "表名" });
            this.dgvSchema.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "列名" });
            this.dgvSchema.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Description", HeaderText = "说明" });
            this.dgvSchema.Dock = DockStyle.Fill;
            this.dgvSchema.Name = "dgvSchema";
            this.dgvSchema.ReadOnly = true;
            this.dgvSchema.RowHeadersVisible = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 360);
            base.Controls.Add(this.dgvSchema);
            base.Name = "frmTableSchema";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "表结构";
        }
    }
}
