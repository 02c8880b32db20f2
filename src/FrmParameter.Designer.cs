using System.Drawing;
using System.Windows.Forms;

namespace RC_4H
{
    partial class FrmParameter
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

        internal Label lblModelV, lblStatusV, lblStartV, lblCountV, lblOnlineV, lblClockV;
        internal NumericUpDown numStation, numHour, numMinute, numSecond, numUpT, numLowT, numCalT, numUpH, numLowH, numCalH;
        internal ComboBox cboStopKey, cboDelay, cboTone, cboAlarm, cboUnit;
        internal TextBox txtUser, txtID;
        internal Button btnSave, btnClock, btnID, btnUser;
        private TableLayoutPanel table;

        private static NumericUpDown number(decimal min, decimal max, int decimals)
        {
            NumericUpDown n = new NumericUpDown();
            n.Minimum = min;
            n.Maximum = max;
            n.DecimalPlaces = decimals;
            n.Increment = decimals == 0 ? 1m : 0.1m;
            n.Width = 80;
            return n;
        }

        private static ComboBox list()
        {
            ComboBox c = new ComboBox();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Width = 120;
            return c;
        }

        private static Button button(string text, System.EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.AutoSize = true;
            b.Click += click;
            return b;
        }

        // One row of the table: a caption and its controls side by side.
        private void row(string caption, params Control[] controls)
        {
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.AutoSize = true;
            flow.WrapContents = false;
            flow.Controls.AddRange(controls);
            Label l = new Label();
            l.Text = caption;
            l.AutoSize = true;
            l.Anchor = AnchorStyles.Left;
            table.Controls.Add(l);
            table.Controls.Add(flow);
        }

        private static Label value()
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Anchor = AnchorStyles.Left;
            return l;
        }

        private void InitializeComponent()
        {
            this.table = new TableLayoutPanel();
            this.table.ColumnCount = 2;
            this.table.AutoScroll = true;
            this.table.Dock = DockStyle.Fill;
            this.table.Padding = new Padding(10);
            this.lblModelV = value();
            this.lblStatusV = value();
            this.lblStartV = value();
            this.lblCountV = value();
            this.lblOnlineV = value();
            this.lblClockV = value();
            this.numStation = number(0, 255, 0);
            this.numHour = number(0, 24, 0);
            this.numMinute = number(0, 59, 0);
            this.numSecond = number(0, 59, 0);
            this.numUpT = number(-3276.8m, 3276.7m, 1);
            this.numLowT = number(-3276.8m, 3276.7m, 1);
            this.numCalT = number(-12.8m, 12.7m, 1);
            this.numUpH = number(0, 100, 1);
            this.numLowH = number(0, 100, 1);
            this.numCalH = number(-12.8m, 12.7m, 1);
            this.cboStopKey = list();
            this.cboDelay = list();
            this.cboTone = list();
            this.cboAlarm = list();
            this.cboUnit = list();
            this.txtUser = new TextBox();
            this.txtUser.MaxLength = 100;
            this.txtUser.Width = 400;
            this.txtID = new TextBox();
            this.txtID.Width = 120;
            this.btnSave = button(Language.LNG_Save, new System.EventHandler(this.btnSave_Click));
            this.btnClock = button(Language.LNG_Clock, new System.EventHandler(this.btnClock_Click));
            this.btnID = button(Language.LNG_SetNumber, new System.EventHandler(this.btnID_Click));
            this.btnUser = button(Language.LNG_SetUserInformation, new System.EventHandler(this.btnUser_Click));
            this.SuspendLayout();
            row(Language.LNG_Model, lblModelV);
            row(Language.LNG_WorkStatus, lblStatusV);
            row(Language.LNG_StartTime, lblStartV);
            row(Language.LNG_RecordedCount, lblCountV);
            row(Language.LNG_LastOnlineTime, lblOnlineV);
            row(Language.LNG_ClockOfDataLogger, lblClockV, btnClock);
            row(Language.LNG_StationNo, numStation);
            row(Language.LNG_RecordInterval + " (" + Language.LNG_HMS + ")", numHour, numMinute, numSecond);
            row(Language.LNG_TemperatureUpperLimit, numUpT);
            row(Language.LNG_TemperatureLowerLimit, numLowT);
            row(Language.LNG_Regulate, numCalT);
            row(Language.LNG_TemUnit, cboUnit);
            row(Language.LNG_Humidity + " " + Language.LNG_UpperLimit, numUpH);
            row(Language.LNG_Humidity + " " + Language.LNG_LowerLimit, numLowH);
            row(Language.LNG_Humidity + " " + Language.LNG_Regulate, numCalH);
            row(Language.LNG_StopByButton, cboStopKey);
            row(Language.LNG_DelayStart + " (" + Language.LNG_Hour + ")", cboDelay);
            row(Language.LNG_VoiceSet, cboTone);
            row(Language.LNG_AlarmSetting, cboAlarm);
            row("", btnSave);
            row(Language.LNG_TerminalNumber, txtID, btnID);
            row(Language.LNG_UserInformation, txtUser, btnUser);
            this.ClientSize = new Size(700, 640);
            this.Controls.Add(this.table);
            this.Load += new System.EventHandler(this.FrmParameter_Load);
            this.ResumeLayout(false);
        }
    }
}
