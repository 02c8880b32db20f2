/*
 * Its timer is enabled in InitializeComponent and polls the shared flag every 100 ms on the UI
 * thread; the form has no control box.
 */
using System;
using System.Windows.Forms;

namespace RC_4H
{
    /// <summary>
    /// Shown while an automatic download connects; closes itself once Class1.closeFrmWait is set.
    /// </summary>
    public class FrmWait : Form
    {
        internal Label label1;
        private Timer timer1;

        public FrmWait()
        {
            InitializeComponent();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Class1.closeFrmWait)
            {
                // Reset so the next FrmWait does not close on its first tick.
                Class1.closeFrmWait = false;
                timer1.Enabled = false;
                this.Close();
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.timer1 = new Timer();
            this.SuspendLayout();
            this.label1.Dock = DockStyle.Fill;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Text = Language.LNG_FindDevice + " " + Language.LNG_PleaseWait;
            this.timer1.Interval = 100;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.timer1.Enabled = true;
            this.ClientSize = new System.Drawing.Size(320, 80);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = Language.LNG_BeingConnecting;
            this.ResumeLayout(false);
        }
    }
}
