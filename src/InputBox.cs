/*
 * Input creates the dialog, shows it modally and reads the text before the using block disposes
 * it.
 */
using System;
using System.Windows.Forms;

namespace RC
{
    /// <summary>
    /// A modal dialog that asks for one line of text.
    /// </summary>
    public class InputBox : Form
    {
        internal TextBox txtInput;
        internal Label lblPrompt;
        internal Button btnOK;
        internal Button btnCancel;

        private InputBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK gives the text typed, Cancel gives defaultValue.
        /// </summary>
        public static string Input(string title, string prompt, string defaultValue)
        {
            using (InputBox box = new InputBox())
            {
                box.Text = title;
                box.lblPrompt.Text = prompt;
                // Escape or the window's close box also give Cancel; the text box starts empty,
                // not with defaultValue.
                return box.ShowDialog() == DialogResult.OK ? box.txtInput.Text : defaultValue;
            }
        }

        private void InitializeComponent()
        {
            this.lblPrompt = new Label();
            this.txtInput = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblPrompt.Location = new System.Drawing.Point(12, 12);
            this.lblPrompt.Size = new System.Drawing.Size(336, 20);
            this.txtInput.Location = new System.Drawing.Point(12, 38);
            this.txtInput.Size = new System.Drawing.Size(336, 20);
            this.btnOK.Location = new System.Drawing.Point(182, 70);
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.Text = RC_4H.Language.LNG_OK;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new System.Drawing.Point(268, 70);
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.Text = RC_4H.Language.LNG_Cancel;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 106);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
