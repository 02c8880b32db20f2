/*
 * A topmost dialog with no control box; every update goes through one method that redraws a bar
 * and a label on the UI thread.
 */
using System;
using System.Windows.Forms;

namespace RC_4H
{
    /// <summary>
    /// Shows how far a download is: packets fetched of all packets, and the number of readings.
    /// </summary>
    public class FrmProgress : Form
    {
        private delegate void dProgress(int nowvalue, int total1, int total2);

        internal ProgressBar progressBar1;
        internal Label label1;

        public FrmProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// nowvalue packets of total1 done, total2 readings in all; callable from any thread.
        /// </summary>
        public void frmProgress_MyEvent(int nowvalue, int total1, int total2)
        {
            if (this.InvokeRequired)
            {
                // Invoke waits for the UI thread to run the update; the return keeps the worker
                // off the controls.
                this.Invoke(new dProgress(frmProgress_MyEvent), nowvalue, total1, total2);
                return;
            }
            // Maximum stays at least 1 and Value is clamped into 0..Maximum, so a zero total or 7
            // of 5 never throws.
            progressBar1.Maximum = Math.Max(total1, 1);
            progressBar1.Value = Math.Min(Math.Max(nowvalue, 0), progressBar1.Maximum);
            label1.Text = Language.LNG_UploadingData + " " + nowvalue + " / " + total1 + "  (" + Language.LNG_DataSum + ": " + total2 + ")";
        }

        private void InitializeComponent()
        {
            this.progressBar1 = new ProgressBar();
            this.label1 = new Label();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Size = new System.Drawing.Size(360, 20);
            this.progressBar1.Location = new System.Drawing.Point(12, 40);
            this.progressBar1.Size = new System.Drawing.Size(360, 23);
            this.ClientSize = new System.Drawing.Size(384, 80);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = Language.LNG_UploadDataProgress;
            this.ResumeLayout(false);
        }
    }
}
