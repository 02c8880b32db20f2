/*
 * A fixed-size, topmost dialog with one label and an OK button that closes it; the label's text is
 * chosen once, in the constructor, from Class1.sending.
 */
using System;
using System.Windows.Forms;

namespace RC_4H
{
    /// <summary>
    /// Tells that the logger was disconnected, or, while Class1.sending is true, that a mail is
    /// being sent.
    /// </summary>
    public class FrmMessage : Form
    {
        /// <summary>The last FrmMessage created.</summary>
        public static FrmMessage FrmMessageShow;

        internal Label label1;
        private Button btnOK;

        public FrmMessage()
        {
            InitializeComponent();
            label1.Text = Class1.sending ? Language.LNG_EmailSending : Language.LNG_Disconnect;
            // Each new instance overwrites this, and nothing here clears it after Close.
            FrmMessageShow = this;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Size = new System.Drawing.Size(336, 40);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.Location = new System.Drawing.Point(140, 60);
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.Text = Language.LNG_OK;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.ClientSize = new System.Drawing.Size(360, 96);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = Language.LNG_Prompts;
            this.ResumeLayout(false);
        }
    }
}
