/*
 * A form that shows either the readings just downloaded or, in the history view, a list of saved
 * data sets and the readings of the one selected. fillSelect rebuilds Class1.selectDt and
 * Class1.selectPar from whichever source is active, so the exports, the info label and printing
 * all work from the same data. Other code reaches the open form through the static dataEvent,
 * which saves, deletes, refreshes or prints. Saving writes the download into Parametric and Record
 * in one transaction, and deleting removes a set from both tables and from Class1.t_Parametric.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace RC_4H
{
    /// <summary>
    /// Shows the downloaded readings (Comm.table_upload) or, in the history view, the saved data
    /// sets and the readings of the one chosen. Class1.selectDt and Class1.selectPar always hold
    /// what is shown.
    /// </summary>
    public partial class FrmData : Form
    {
        /// <summary>The FrmData that is open, which dataEvent acts on.</summary>
        private static FrmData current;
        /// <summary>
        /// Fixed when the form is built, so Class1.nowWork must be set before the form is created.
        /// </summary>
        private readonly bool history;
        /// <summary>
        /// printLines and printAt carry the print position from one page to the next.
        /// </summary>
        private List<string[]> printLines;
        private int printAt;

        public FrmData()
        {
            InitializeComponent();
            history = Class1.nowWork == Language.LNG_HistoricalRecord;
            // The form built most recently becomes the target of dataEvent.
            current = this;
        }

        private void FrmData_Load(object sender, EventArgs e)
        {
            Text = history ? Language.LNG_HistoricalRecord : Language.LNG_UploadData;
            lstData.Visible = history;
            if (history)
                showList();
            else
                fillSelect();
        }

        private void FrmData_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cleared only when it still points to this form, so closing an older form does not
            // drop a newer one.
            if (current == this)
                current = null;
        }

        /// <summary>
        /// 1 save, 2 delete, 3 make the shown readings what the exports write, 4 print.
        /// </summary>
        public static void dataEvent(int x)
        {
            FrmData f = current;
            // With no open form the call does nothing, and unknown codes are ignored.
            if (f == null || f.IsDisposed)
                return;
            switch (x)
            {
                case 1: f.save(); break;
                case 2: f.delete(); break;
                case 3: f.fillSelect(); break;
                case 4: f.print(); break;
                default: break;
            }
        }

        #region 显示数据
        private void showList()
        {
            lstData.Items.Clear();
            foreach (DataRow r in Class1.t_Parametric.Rows)
                lstData.Items.Add(r["DataName"].ToString());
            // Selecting the last set, the most recently saved, fires SelectedIndexChanged and so
            // calls fillSelect; with no sets, fillSelect is called directly to clear the view.
            if (lstData.Items.Count > 0)
                lstData.SelectedIndex = lstData.Items.Count - 1;
            else
                fillSelect();
        }

        private void lstData_SelectedIndexChanged(object sender, EventArgs e)
        {
            fillSelect();
        }

        private DataRow chosenSet()
        {
            int i = lstData.SelectedIndex;
            // The list is built from t_Parametric in the same order, so the list index is the row
            // index.
            return i >= 0 && i < Class1.t_Parametric.Rows.Count ? Class1.t_Parametric.Rows[i] : null;
        }

        /// <summary>
        /// Builds Class1.selectDt and Class1.selectPar from the download or the chosen set, and shows them.
        /// </summary>
        private void fillSelect()
        {
            DataRow par;
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("time", typeof(DateTime));
            dt.Columns.Add("temp", typeof(double));
            if (history)
            {
                par = chosenSet();
                // With no set selected, the grid is shown empty and Class1.selectPar is left as it
                // was.
                if (par == null)
                {
                    Class1.selectDt = dt;
                    Class1.recordNumber = 0;
                    dgvData.DataSource = dt;
                    lblInfo.Text = "";
                    return;
                }
                DataTable rows = Class1.ReadDT("SELECT id, time, temp, hum FROM Record WHERE DataName=@p0 ORDER BY id", par["DataName"].ToString());
                // Whether to show humidity is decided by the model stored with the set.
                bool hum = par["Model"].ToString() == Language.LNG_RC4HA || par["Model"].ToString() == Language.LNG_RC4HC;
                if (hum)
                    dt.Columns.Add("hum", typeof(double));
                foreach (DataRow r in rows.Rows)
                    dt.Rows.Add(hum ? new object[] { r["id"], r["time"], r["temp"], r["hum"] } : new object[] { r["id"], r["time"], r["temp"] });
            }
            else
            {
                // Byte 1 of Comm.property is used as the StationNo.
                byte[] p = Comm.property;
                bool hum = Class1.Model == Language.LNG_RC4HA || Class1.Model == Language.LNG_RC4HC;
                if (hum)
                    dt.Columns.Add("hum", typeof(double));
                foreach (DataRow r in Comm.table_upload.Rows)
                {
                    // Readings are rounded to one decimal, so 21.46 becomes 21.5.
                    double temp = Math.Round(Convert.ToDouble(r["temp"]), 1);
                    dt.Rows.Add(hum ? new object[] { r["id"], r["time"], temp, Math.Round(Convert.ToDouble(r["hum"]), 1) } : new object[] { r["id"], r["time"], temp });
                }
                // NewRow creates a row with t_Parametric's layout that is not yet in the table;
                // only a successful save adds it.
                par = Class1.t_Parametric.NewRow();
                par["DataName"] = "";
                par["Model"] = Class1.Model;
                par["StationNo"] = p[1];
                // The first reading's time is used as the start time, or the current time when
                // there are no readings.
                par["StartTime"] = dt.Rows.Count > 0 ? dt.Rows[0]["time"] : DateTime.Now;
                par["RecordInterval"] = Class1.Interval / 3600 + ":" + (Class1.Interval % 3600) / 60 + ":" + (Class1.Interval % 3600) % 60 + " " + Language.LNG_HMS;
                par["RecordCount"] = dt.Rows.Count;
                par["UserInfo"] = FrmParameter.propertyText(38, 100);
                par["DeviceNo"] = FrmParameter.propertyText(138, 10);
            }
            Class1.selectDt = dt;
            Class1.selectPar = par;
            Class1.recordNumber = dt.Rows.Count;
            dgvData.DataSource = dt;
            dgvData.Columns["id"].HeaderText = Language.LNG_Number;
            dgvData.Columns["time"].HeaderText = Language.LNG_Time;
            dgvData.Columns["time"].DefaultCellStyle.Format = Class1.datetype + " " + Class1.timetype;
            dgvData.Columns["time"].Width = 160;
            dgvData.Columns["temp"].HeaderText = Language.LNG_Temperature;
            if (dt.Columns.Contains("hum"))
                dgvData.Columns["hum"].HeaderText = Language.LNG_Humidity;
            List<string> info = new List<string>();
            // The info label reuses reportHead, so it shows the same lines as the report head.
            foreach (string[] line in Class1.reportHead())
                info.Add(string.Join("  ", line));
            lblInfo.Text = string.Join("\n", info);
        }
        #endregion

        #region 保存 删除
        private void save()
        {
            if (history)
                return;
            // A null result means the input was cancelled.
            string name = RC.InputBox.Input(Language.LNG_Prompts, Language.LNG_InputDatabaseName, null);
            if (name == null)
                return;
            name = name.Trim();
            if (name == "")
            {
                MessageBox.Show(Language.LNG_DNEmpty);
                return;
            }
            foreach (DataRow r in Class1.t_Parametric.Rows)
            {
                if (r["DataName"].ToString() == name)
                {
                    MessageBox.Show(Language.LNG_AlredayExists);
                    return;
                }
            }
            // Rebuilt from the download just before saving, so a fresh, unattached row is stored.
            fillSelect();
            DataRow par = Class1.selectPar;
            par["DataName"] = name;
            par["SaveTime"] = DateTime.Now;
            // && stops at the first failure, so the INSERT runs only after BEGIN TRANSACTION has
            // succeeded.
            bool ok = Class1.WriteDT("BEGIN TRANSACTION")
                && Class1.WriteDT("INSERT INTO Parametric (DataName, Model, StationNo, StartTime, RecordInterval, RecordCount, UserInfo, DeviceNo, SaveTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                    name, par["Model"], par["StationNo"], par["StartTime"], par["RecordInterval"], par["RecordCount"], par["UserInfo"], par["DeviceNo"], par["SaveTime"]);
            bool hum = Class1.selectDt.Columns.Contains("hum");
            foreach (DataRow r in Class1.selectDt.Rows)
            {
                // The loop stops at the first failed INSERT.
                if (!ok)
                    break;
                ok = Class1.WriteDT("INSERT INTO Record (DataName, id, time, temp, hum) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    name, r["id"], r["time"], r["temp"], hum ? r["hum"] : DBNull.Value);
            }
            // COMMIT runs when every insert worked, otherwise ROLLBACK; ok stays true only when
            // both the inserts and the COMMIT succeed.
            ok = Class1.WriteDT(ok ? "COMMIT" : "ROLLBACK") && ok;
            if (ok)
            {
                // Added at the end after the commit, which keeps the rows in SaveTime order as the
                // list expects.
                Class1.t_Parametric.Rows.Add(par);
                MessageBox.Show(Language.LNG_FinishSave);
            }
            else
            {
                // The name is cleared so the row describes an unsaved download again.
                par["DataName"] = "";
                MessageBox.Show(Language.LNG_SaveError);
            }
        }

        private void delete()
        {
            DataRow par = chosenSet();
            if (!history || par == null)
            {
                MessageBox.Show(Language.LNG_NullData);
                return;
            }
            if (MessageBox.Show(Language.LNG_DeleteSureDB, Language.LNG_Prompts, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            string name = par["DataName"].ToString();
            // The set's readings are deleted before the set itself; on success, the list is
            // rebuilt and the last set is selected.
            if (Class1.WriteDT("DELETE FROM Record WHERE DataName=@p0", name) && Class1.WriteDT("DELETE FROM Parametric WHERE DataName=@p0", name))
            {
                Class1.t_Parametric.Rows.Remove(par);
                showList();
            }
            else
            {
                MessageBox.Show(Language.LNG_OperationFailed);
            }
        }
        #endregion

        #region 打印
        private void print()
        {
            try
            {
                // Print is called with no dialog, so the document goes to the default printer.
                PrintDocument doc = new PrintDocument();
                doc.BeginPrint += new PrintEventHandler(this.doc_BeginPrint);
                doc.PrintPage += new PrintPageEventHandler(this.doc_PrintPage);
                doc.Print();
            }
            catch (Exception)
            {
                MessageBox.Show(Language.LNG_PrintError);
            }
        }

        private void doc_BeginPrint(object sender, PrintEventArgs e)
        {
            // The lines are rebuilt and the position reset, so every print job starts from the
            // first report line.
            printLines = Class1.reportLines();
            printAt = 0;
        }

        private void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            {
                float y = e.MarginBounds.Top;
                float height = font.GetHeight(e.Graphics) + 2;
                // Lines are drawn while they fit within the margins, each cell placed 150 units to
                // the right of the one before. With a line height of 16 and margins 900 high, 56
                // lines fit on a page.
                while (printAt < printLines.Count && y + height <= e.MarginBounds.Bottom)
                {
                    string[] line = printLines[printAt];
                    for (int i = 0; i < line.Length; i++)
                        e.Graphics.DrawString(line[i], font, Brushes.Black, e.MarginBounds.Left + i * 150, y);
                    y += height;
                    printAt++;
                }
            }
            // While lines remain, another PrintPage follows and continues from printAt.
            e.HasMorePages = printAt < printLines.Count;
        }
        #endregion
    }
}
