/*
 * A fixed dialog that shows the localized product text in one label and closes when OK is clicked.
 */
using System;
using System.Windows.Forms;

namespace RC_4H
{
    /// <summary>
    /// The product's name, version, copyright, address and description.
    /// </summary>
    public class FrmAbout : Form
    {
        internal Label lblText;
        private Button btnOK;

        public FrmAbout()
        {
            InitializeComponent();
            // Each item goes on its own line, with a blank line before the description.
            lblText.Text = Language.LNG_ProductName + "\n" + Language.LNG_Veision + "\n" + Language.LNG_CopyRight + "\n"
                + Language.LNG_URL + "\n\n" + Language.LNG_Description;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblText = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.lblText.Location = new System.Drawing.Point(12, 12);
            this.lblText.Size = new System.Drawing.Size(376, 120);
            this.btnOK.Location = new System.Drawing.Point(308, 140);
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.Text = Language.LNG_OK;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.ClientSize = new System.Drawing.Size(400, 176);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Language.LNG_About;
            this.ResumeLayout(false);
        }
    }
}
