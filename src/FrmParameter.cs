/*
 * Decodes the logger's settings by fixed offsets from the shared array Comm.property and sends
 * edits through events attached from outside. Each button checks its input, raises one event and
 * redraws only if a handler returns true; the clock, number and user writes first raise eConn.
 * Redrawing reads Comm.property again, so new values appear only if the handlers have updated it.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace RC_4H
{
    #region 委托
    public delegate bool dSetID(string userid);
    public delegate bool dSetUser(string strUser);
    public delegate bool dClock();
    /// <summary>
    /// Limits and calibrations arrive in the boxes' decimal units, pdelay and palarm as codes from
    /// delayCodes and alarmCodes, and pstop, pvoice and punit as PERMIT or PROHIBIT, with PERMIT
    /// for punit meaning ℉.
    /// </summary>
    public delegate bool dPar(DateTime pinterval, float plimitupT, float plimitdownT, int pdelay, int paddress, int pstop, int palarm, int pvoice, int punit, float pregulateT, float pLimitUpH, float plimitDownH, float pRegulateH);
    public delegate bool dConn();
    #endregion

    /// <summary>
    /// Shows the settings the logger holds (Comm.property) and writes them through its events.
    /// </summary>
    public partial class FrmParameter : Form
    {
        public event dSetID eSetID;
        public event dSetUser eSetUser;
        public event dClock eClock;
        public event dPar ePar;
        public event dConn eConn;

        // Byte codes of the settings block and of the write frame.
        private const int PERMIT = 0x13, PROHIBIT = 0x31;
        /// <summary>
        /// Index i of cboDelay's items, 0 to 2.5 hours, maps to delayCodes[i]: 1.5 hours is index
        /// 3, code 0x11.
        /// </summary>
        private static readonly int[] delayCodes = { 0x00, 0x01, 0x10, 0x11, 0x20, 0x21 };
        /// <summary>
        /// Likewise for cboAlarm: prohibit, 3 times and 10 times give 0x00, 0x03 and 0x0A.
        /// </summary>
        private static readonly int[] alarmCodes = { 0x00, 0x03, 0x0A };

        public FrmParameter()
        {
            InitializeComponent();
        }

        private void FrmParameter_Load(object sender, EventArgs e)
        {
            Text = Language.LNG_ParameterSet;
            cboStopKey.Items.AddRange(new object[] { Language.LNG_Permit, Language.LNG_Prohibit });
            cboTone.Items.AddRange(new object[] { Language.LNG_Permit, Language.LNG_Prohibit });
            cboDelay.Items.AddRange(new object[] { "0", "0.5", "1", "1.5", "2", "2.5" });
            cboAlarm.Items.AddRange(new object[] { Language.LNG_Prohibit, Language.LNG_3Time, Language.LNG_10Time });
            cboUnit.Items.AddRange(new object[] { "℃", "℉" });
            showProperty();
        }

        #region 显示参数
        private static float tenths(int high, int low)
        {
            // Big-endian signed 16-bit value in tenths; the short cast makes bytes 0xFF,0x9C read
            // as -100, giving -10.0.
            return (short)((Comm.property[high] << 8) | Comm.property[low]) / 10f;
        }

        private static string time(int at)
        {
            byte[] p = Comm.property;
            // Two-byte big-endian year, then month, day, hour, minute and second; only minute and
            // second are padded to two digits.
            return (p[at] * 256 + p[at + 1]) + "-" + p[at + 2] + "-" + p[at + 3] + " " + p[at + 4] + ":" + p[at + 5].ToString("00") + ":" + p[at + 6].ToString("00");
        }

        internal static string propertyText(int at, int length)
        {
            // Trailing NULs are trimmed, so a zero-filled field shows as empty.
            return Encoding.GetEncoding(0).GetString(Comm.property, at, length).TrimEnd('\0');
        }

        /// <summary>
        /// Fills every box from Comm.property, as the last settings read left it.
        /// </summary>
        internal void showProperty()
        {
            byte[] p = Comm.property;
            if (p == null || p.Length < 154)
                return;
            bool humidity = Class1.Model == Language.LNG_RC4HA || Class1.Model == Language.LNG_RC4HC;
            lblModelV.Text = Class1.Model + "  (" + Language.LNG_TotalSpace + ": " + Class1.RecordingCapacity + ")";
            switch (p[19])
            {
                case 1: lblStatusV.Text = Language.LNG_Start; break;
                case 2: lblStatusV.Text = Language.LNG_Stop; break;
                default: lblStatusV.Text = Language.LNG_NoStart; break;
            }
            lblStartV.Text = time(20);
            lblCountV.Text = (p[29] * 256 + p[30]).ToString();
            lblOnlineV.Text = time(12);
            lblClockV.Text = time(31);
            numStation.Value = p[1];
            // Min keeps an out-of-range byte from making the NumericUpDown throw; an hour byte of
            // 30 shows as 24.
            numHour.Value = Math.Min(p[5], (int)numHour.Maximum);
            numMinute.Value = Math.Min(p[6], (int)numMinute.Maximum);
            numSecond.Value = Math.Min(p[7], (int)numSecond.Maximum);
            numUpT.Value = (decimal)tenths(8, 9);
            numLowT.Value = (decimal)tenths(10, 11);
            cboStopKey.SelectedIndex = p[27] == PROHIBIT ? 1 : 0;
            // IndexOf gives -1 for an unknown code and Max turns it into 0, so such codes show as
            // the first item.
            cboDelay.SelectedIndex = Math.Max(Array.IndexOf(delayCodes, (int)p[148]), 0);
            cboTone.SelectedIndex = p[149] == PROHIBIT ? 1 : 0;
            cboAlarm.SelectedIndex = Math.Max(Array.IndexOf(alarmCodes, (int)p[150]), 0);
            // Reversed from the other flags: PERMIT selects ℉, any other byte ℃.
            cboUnit.SelectedIndex = p[151] == PERMIT ? 1 : 0;
            // Signed byte in tenths: 0xF6 is -10, shown as -1.0.
            numCalT.Value = (sbyte)p[152] / 10m;
            txtUser.Text = propertyText(38, 100);
            txtID.Text = propertyText(138, 10);
            // Disabled boxes keep their old values, which btnSave still passes to ePar.
            numUpH.Enabled = numLowH.Enabled = numCalH.Enabled = humidity;
            if (humidity)
            {
                numUpH.Value = (decimal)tenths(153, 154);
                numLowH.Value = (decimal)tenths(155, 156);
                numCalH.Value = (sbyte)p[158] / 10m;
            }
        }
        #endregion

        #region 写入参数
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Equal limits are refused too; humidity limits are checked only while their boxes are
            // enabled.
            if (numUpT.Value <= numLowT.Value || (numUpH.Enabled && numUpH.Value <= numLowH.Value))
            {
                MessageBox.Show(Language.LNG_LimitError);
                return;
            }
            DateTime interval = new DateTime(2000, 1, 1, (int)numHour.Value, (int)numMinute.Value, (int)numSecond.Value);
            if (ePar != null && ePar(interval, (float)numUpT.Value, (float)numLowT.Value, delayCodes[cboDelay.SelectedIndex], (int)numStation.Value,
                cboStopKey.SelectedIndex == 0 ? PERMIT : PROHIBIT, alarmCodes[cboAlarm.SelectedIndex], cboTone.SelectedIndex == 0 ? PERMIT : PROHIBIT,
                cboUnit.SelectedIndex == 1 ? PERMIT : PROHIBIT, (float)numCalT.Value, (float)numUpH.Value, (float)numLowH.Value, (float)numCalH.Value))
                showProperty();
        }

        private void btnClock_Click(object sender, EventArgs e)
        {
            if (eClock != null && eClock())
                reread();
        }

        private void btnID_Click(object sender, EventArgs e)
        {
            // Bytes, not characters, are counted, in the code page propertyText decodes with,
            // because propertyText reads txtID's field as 10 bytes at offset 138.
            if (Encoding.GetEncoding(0).GetByteCount(txtID.Text) > 10)
            {
                MessageBox.Show(Language.LNG_IDLength);
                return;
            }
            if (eSetID != null && eSetID(txtID.Text))
                reread();
        }

        private void btnUser_Click(object sender, EventArgs e)
        {
            // txtUser's MaxLength counts characters; this counts bytes against the 100-byte field
            // at offset 38.
            if (Encoding.GetEncoding(0).GetByteCount(txtUser.Text) > 100)
            {
                MessageBox.Show(Language.LNG_InputCharacters);
                return;
            }
            if (eSetUser != null && eSetUser(txtUser.Text))
                reread();
        }

        private void reread()
        {
            // If the reread fails or has no handler, the boxes keep what the user typed.
            if (eConn != null && eConn())
                showProperty();
        }
        #endregion
    }
}
