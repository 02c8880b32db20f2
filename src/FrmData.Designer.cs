using System.Windows.Forms;

namespace RC_4H
{
    partial class FrmData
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

        internal ListBox lstData;
        internal Label lblInfo;
        internal DataGridView dgvData;

        private void InitializeComponent()
        {
            this.lstData = new ListBox();
            this.lblInfo = new Label();
            this.dgvData = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // lstData
            // 
            this.lstData.Dock = DockStyle.Left;
            this.lstData.Width = 180;
            this.lstData.SelectedIndexChanged += new System.EventHandler(this.lstData_SelectedIndexChanged);
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = DockStyle.Top;
            this.lblInfo.Height = 180;
            this.lblInfo.Padding = new Padding(6);
            // 
            // dgvData
            // 
            this.dgvData.Dock = DockStyle.Fill;
            this.dgvData.ReadOnly = true;
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.RowHeadersVisible = false;
            // 
            // FrmData
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lstData);
            this.Load += new System.EventHandler(this.FrmData_Load);
            this.FormClosed += new FormClosedEventHandler(this.FrmData_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
