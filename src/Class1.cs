/*
 * Keeps the program's shared state in static fields and stores it in a SQL Server Compact file
 * beside the executable. ConnDataBase creates the file on first run and then loads the settings,
 * the email parameters, the recipients and the saved data sets into those fields. Every query runs
 * on the one connection CEConn, so ConnDataBase must run before ReadDT or WriteDT. Callers fill
 * selectDt and selectPar first; reportHead and reportLines turn them into rows of text cells,
 * which the text, Excel, Word and PDF exports write out, each ending in exportEnd's message.
 * sendEmail either sends a test mail on the caller's thread or sends the report files from a
 * background thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XWPF.UserModel;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace RC_4H
{
    /// <summary>
    /// The program's shared state, its database, the report exports and email.
    /// </summary>
    class Class1
    {
        #region 公共变量
        /// <summary>
        /// A recipient address and its check box; only checked entries get the test mail.
        /// </summary>
        public struct EmailAdd
        {
            public string email;
            public bool chk;
        }

        /// <summary>
        /// Holds the single EmailT row: chk1 adds the current time to the subject, chk2 adds the
        /// shown set's UserInfo, and chk3 to chk6 attach the Word, Excel, PDF and text files.
        /// </summary>
        public struct EmailParameter
        {
            public string smtp;
            public string sende;
            public string pwd;
            public string topic;
            public bool chk1;
            public bool chk2;
            public bool chk3;
            public bool chk4;
            public bool chk5;
            public bool chk6;
        }

        /// <summary>
        /// FrmData compares this with Language.LNG_HistoricalRecord when it is built, to choose
        /// between the history view and the download view.
        /// </summary>
        public static string nowWork = "";
        /// <summary>
        /// The model of the download; Language.LNG_RC4HA or Language.LNG_RC4HC gives the readings a
        /// humidity column.
        /// </summary>
        public static string Model = "";
        /// <summary>
        /// Recording interval in seconds; FrmData writes it as hours:minutes:seconds with no
        /// padding, so 3725 becomes "1:2:5".
        /// </summary>
        public static int Interval = 0;
        public static string str_Interval = "";
        public static int RecordingCapacity = 0;
        public static int RecorderModel = 0;
        /// <summary>
        /// A fixed culture, so report numbers always use a dot as the decimal separator whatever
        /// the system locale; the Excel export parses them back with it.
        /// </summary>
        public static CultureInfo cultureInfoUS = new CultureInfo("en-US");
        public static bool upLoadInterrupt = false;
        public static bool autoUpNum = false;
        public static bool autoupload = false;
        public static bool synchronous = false;
        public static bool closeFrmP = false;
        public static bool closeFrmWait = false;
        public static bool sending = false;
        /// <summary>
        /// When false, a successful export shows no message; a failed export is always reported.
        /// </summary>
        public static bool ExportSucessPrompt = true;
        public static bool dataBaseError = false;
        /// <summary>
        /// FrmData sets this to the number of rows in selectDt.
        /// </summary>
        public static int recordNumber = 0;
        /// <summary>
        /// The suffix in the attachment file names that sendEmail looks for in the provisional
        /// folder.
        /// </summary>
        public static string nameStr = "";
        /// <summary>
        /// Comma-separated report recipients; sendEmail drops a trailing comma and then empties
        /// this field.
        /// </summary>
        public static string addressee = "";
        /// <summary>
        /// datetype and timetype are joined with a space for every time shown in the grid, the
        /// reports and the mail subject; ConnDataBase loads both from table CS.
        /// </summary>
        public static string datetype = "yyyy-MM-dd";
        public static string timetype = "HH:mm:ss";
        public static string DBName = Path.Combine(Application.StartupPath, "RC4H.sdf");
        /// <summary>
        /// The one connection every query runs on; it stays null until ConnDataBase opens it.
        /// </summary>
        public static SqlCeConnection CEConn;
        /// <summary>The saved data sets, one row each (table Parametric).</summary>
        public static DataTable t_Parametric = new DataTable();
        /// <summary>The readings shown: id, time, temp and, on models with humidity, hum.</summary>
        public static DataTable selectDt = new DataTable();
        /// <summary>The details of the shown readings, a row of t_Parametric's layout.</summary>
        public static DataRow selectPar;
        /// <summary>
        /// ConnDataBase adds one entry per ReceiveT row to this list and does not clear it first.
        /// </summary>
        public static List<EmailAdd> EAlist = new List<EmailAdd>();
        public static EmailAdd EA;
        public static EmailParameter EP;
        #endregion

        #region 数据库
        /// <summary>
        /// Runs in order only when the database file is new. CS and EmailT each get a default row
        /// because ConnDataBase reads Rows[0] of both. Record rows point to their set through
        /// DataName, which is Parametric's primary key.
        /// </summary>
        private static readonly string[] createSql = {
            "CREATE TABLE CS (num INTEGER, AutoUpLoad NVARCHAR(1), cs_data INTEGER, datetype NVARCHAR(30), timetype NVARCHAR(30))",
            "INSERT INTO CS VALUES (1, '0', 0, 'yyyy-MM-dd', 'HH:mm:ss')",
            "CREATE TABLE EmailT (smtp NVARCHAR(100), sendemail NVARCHAR(100), pwd NVARCHAR(100), topic NVARCHAR(200), chk1 INTEGER, chk2 INTEGER, chk3 INTEGER, chk4 INTEGER, chk5 INTEGER, chk6 INTEGER)",
            "INSERT INTO EmailT VALUES ('', '', '', '', 0, 0, 0, 0, 0, 0)",
            "CREATE TABLE ReceiveT (ReceiveMail NVARCHAR(100), Chk INTEGER)",
            "CREATE TABLE Parametric (DataName NVARCHAR(50) PRIMARY KEY, Model NVARCHAR(20), StationNo INTEGER, StartTime DATETIME, RecordInterval NVARCHAR(30), RecordCount INTEGER, UserInfo NVARCHAR(100), DeviceNo NVARCHAR(10), SaveTime DATETIME)",
            "CREATE TABLE Record (DataName NVARCHAR(50), id INTEGER, time DATETIME, temp FLOAT, hum FLOAT)"
        };

        /// <summary>
        /// Opens the database, creating it on first run, and loads the settings, the email
        /// parameters, the recipients and the saved data sets. 0: done; 1: the file is not a
        /// database; 2: any other failure.
        /// </summary>
        public static int ConnDataBase()
        {
            // Checked before anything is created, so the catch below can tell a new file from an
            // existing one.
            bool create = !File.Exists(DBName);
            DataTable cs;
            try
            {
                if (create)
                    new SqlCeEngine("Data Source=" + DBName).CreateDatabase();
                CEConn = new SqlCeConnection("Data Source=" + DBName);
                CEConn.Open();
                if (create)
                {
                    foreach (string sql in createSql)
                        new SqlCeCommand(sql, CEConn).ExecuteNonQuery();
                }
                // This read is inside the first try, so an existing file that can't be opened or
                // has no CS table returns 1.
                cs = ReadDT("SELECT AutoUpLoad, cs_data, datetype, timetype FROM CS WHERE num=1");
            }
            catch (Exception)
            {
                // A failure while creating a new file returns 2; any failure with an existing file
                // returns 1.
                return create ? 2 : 1;
            }
            try
            {
                // AutoUpLoad is stored as the text '1' or '0', while cs_data is an integer that
                // counts as on only when it is 1.
                autoupload = cs.Rows[0]["AutoUpLoad"].ToString() == "1";
                synchronous = Convert.ToInt32(cs.Rows[0]["cs_data"]) == 1;
                datetype = cs.Rows[0]["datetype"].ToString();
                timetype = cs.Rows[0]["timetype"].ToString();

                // If EmailT has no rows, Rows[0] throws, and the catch turns that into code 2.
                DataRow e = ReadDT("SELECT * FROM EmailT").Rows[0];
                EP.smtp = e["smtp"].ToString();
                EP.sende = e["sendemail"].ToString();
                EP.pwd = e["pwd"].ToString();
                EP.topic = e["topic"].ToString();
                EP.chk1 = Convert.ToInt32(e["chk1"]) == 1;
                EP.chk2 = Convert.ToInt32(e["chk2"]) == 1;
                EP.chk3 = Convert.ToInt32(e["chk3"]) == 1;
                EP.chk4 = Convert.ToInt32(e["chk4"]) == 1;
                EP.chk5 = Convert.ToInt32(e["chk5"]) == 1;
                EP.chk6 = Convert.ToInt32(e["chk6"]) == 1;

                foreach (DataRow r in ReadDT("SELECT ReceiveMail, Chk FROM ReceiveT").Rows)
                {
                    EmailAdd add;
                    add.email = r["ReceiveMail"].ToString();
                    add.chk = Convert.ToInt32(r["Chk"]) == 1;
                    EAlist.Add(add);
                }

                // Rows are ordered by SaveTime, and FrmData's list relies on list position
                // matching row position.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(new SqlCeCommand("SELECT * FROM Parametric ORDER BY SaveTime", CEConn)))
                {
                    da.Fill(t_Parametric);
                }
            }
            catch (Exception)
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Errors are ignored, and CEConn keeps its closed connection rather than becoming null.
        /// </summary>
        public static void DisConnectDB()
        {
            try
            {
                if (CEConn != null)
                    CEConn.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The connection is closed first, before the file is deleted; any failure is ignored and
        /// reported to no one.
        /// </summary>
        public static void DeleteDB()
        {
            try
            {
                DisConnectDB();
                File.Delete(DBName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs one SQL statement; values, where given, are its parameters @p0, @p1, ...
        /// </summary>
        public static bool WriteDT(string sql, params object[] values)
        {
            // A failed statement returns false instead of throwing, which lets FrmData chain its
            // statements with &&.
            try
            {
                Command(sql, values).ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs sql exactly as given, with no parameters.
        /// </summary>
        public static bool UpDateCS(string sql)
        {
            return WriteDT(sql);
        }

        /// <summary>
        /// Unlike WriteDT, this lets exceptions through, and ConnDataBase relies on that to detect
        /// a bad database.
        /// </summary>
        public static DataTable ReadDT(string sql, params object[] values)
        {
            DataTable dt = new DataTable();
            using (SqlCeDataAdapter da = new SqlCeDataAdapter(Command(sql, values)))
            {
                da.Fill(dt);
            }
            return dt;
        }

        private static SqlCeCommand Command(string sql, object[] values)
        {
            SqlCeCommand cmd = new SqlCeCommand(sql, CEConn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }
        #endregion

        #region 报告
        /// <summary>
        /// The head of the report of the shown readings, a row of cells per line: the details,
        /// then the maximum, minimum and average.
        /// </summary>
        public static List<string[]> reportHead()
        {
            // selectPar must not be null, because every line below reads one of its columns.
            List<string[]> lines = new List<string[]>();
            DataRow p = selectPar;
            // An unsaved download has an empty DataName, so its report has no name line.
            if (p["DataName"].ToString() != "")
                lines.Add(new[] { Language.LNG_DataName, p["DataName"].ToString() });
            lines.Add(new[] { Language.LNG_Model, p["Model"].ToString() });
            lines.Add(new[] { Language.LNG_StationNo, p["StationNo"].ToString() });
            lines.Add(new[] { Language.LNG_StartTime, Convert.ToDateTime(p["StartTime"]).ToString(datetype + " " + timetype) });
            lines.Add(new[] { Language.LNG_RecordInterval, p["RecordInterval"].ToString() });
            lines.Add(new[] { Language.LNG_DataSum, p["RecordCount"].ToString() });
            lines.Add(new[] { Language.LNG_UserInformation, p["UserInfo"].ToString() });
            lines.Add(new[] { Language.LNG_TerminalNumber, p["DeviceNo"].ToString() });

            // Humidity is included exactly when selectDt has a hum column, so the stats and the
            // reading rows always match it.
            bool hum = selectDt.Columns.Contains("hum");
            // The first cell is empty so that Temperature and Humidity sit above the values in the
            // maximum, minimum and average rows.
            List<string> head = new List<string> { "", Language.LNG_Temperature };
            List<string> max = new List<string> { Language.LNG_MaximumC, stat(selectDt, "temp", "MAX") };
            List<string> min = new List<string> { Language.LNG_MinimumC, stat(selectDt, "temp", "MIN") };
            List<string> avg = new List<string> { Language.LNG_Average, stat(selectDt, "temp", "AVG") };
            if (hum)
            {
                head.Add(Language.LNG_Humidity);
                max.Add(stat(selectDt, "hum", "MAX"));
                min.Add(stat(selectDt, "hum", "MIN"));
                avg.Add(stat(selectDt, "hum", "AVG"));
            }
            lines.Add(head.ToArray());
            lines.Add(max.ToArray());
            lines.Add(min.ToArray());
            lines.Add(avg.ToArray());
            return lines;
        }

        /// <summary>
        /// The whole report: its head, the column titles, then every reading.
        /// </summary>
        public static List<string[]> reportLines()
        {
            // Builds on reportHead, so the same preconditions on selectPar apply.
            List<string[]> lines = reportHead();
            bool hum = selectDt.Columns.Contains("hum");
            lines.Add(hum ? new[] { Language.LNG_Number, Language.LNG_Time, Language.LNG_Temperature, Language.LNG_Humidity }
                          : new[] { Language.LNG_Number, Language.LNG_Time, Language.LNG_Temperature });
            foreach (DataRow r in selectDt.Rows)
            {
                string time = Convert.ToDateTime(r["time"]).ToString(datetype + " " + timetype);
                // Values use one decimal and the US culture, so every export writes the same text.
                string temp = Convert.ToDouble(r["temp"]).ToString("0.0", cultureInfoUS);
                lines.Add(hum ? new[] { r["id"].ToString(), time, temp, Convert.ToDouble(r["hum"]).ToString("0.0", cultureInfoUS) }
                              : new[] { r["id"].ToString(), time, temp });
            }
            return lines;
        }

        /// <summary>
        /// Uses DataTable.Compute with an aggregate. On an empty table the result is DBNull and the
        /// cell is left empty. For example, temps 20.04 and 21.36 give AVG 20.7, written "20.7".
        /// </summary>
        private static string stat(DataTable dt, string column, string function)
        {
            object v = dt.Compute(function + "(" + column + ")", "");
            return v == DBNull.Value ? "" : Convert.ToDouble(v).ToString("0.0", cultureInfoUS);
        }

        /// <summary>
        /// Shows the right message and returns its argument, so each export can end with return
        /// exportEnd(...).
        /// </summary>
        private static bool exportEnd(bool written)
        {
            if (!written)
                MessageBox.Show(Language.LNG_ExportError);
            else if (ExportSucessPrompt)
                MessageBox.Show(Language.LNG_FinishSave);
            return written;
        }

        /// <summary>
        /// One line per report row, with cells separated by tabs. Any exception, including one from
        /// reportLines, returns false after the error message.
        /// </summary>
        public static bool saveTxt(string path)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                foreach (string[] line in reportLines())
                    sb.AppendLine(string.Join("\t", line));
                File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
                return exportEnd(true);
            }
            catch (Exception)
            {
                return exportEnd(false);
            }
        }

        public static bool DataGridViewToExcel(string path, int sheetCount)
        {
            try
            {
                // HSSF writes the older binary .xls format.
                HSSFWorkbook book = new HSSFWorkbook();
                ISheet sheet = book.CreateSheet(Language.LNG_DataTable);
                List<string[]> lines = reportLines();
                for (int i = 0; i < lines.Count; i++)
                {
                    IRow row = sheet.CreateRow(i);
                    for (int j = 0; j < lines[i].Length; j++)
                    {
                        double number;
                        // Column 0 holds labels and ids, so it always stays text; other cells
                        // become numbers if they parse, and a time such as 12:00:00 fails to parse
                        // and stays text.
                        if (j > 0 && double.TryParse(lines[i][j], NumberStyles.Float, cultureInfoUS, out number))
                            row.CreateCell(j).SetCellValue(number);
                        else
                            row.CreateCell(j).SetCellValue(lines[i][j]);
                    }
                }
                // FileMode.Create overwrites any existing file at path.
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    book.Write(fs);
                }
                return exportEnd(true);
            }
            catch (Exception)
            {
                return exportEnd(false);
            }
        }

        public static bool saveWord(string path)
        {
            try
            {
                // XWPF writes the .docx format; each report row becomes one paragraph, with cells
                // separated by four spaces.
                XWPFDocument doc = new XWPFDocument();
                foreach (string[] line in reportLines())
                    doc.CreateParagraph().CreateRun().SetText(string.Join("    ", line));
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    doc.Write(fs);
                }
                return exportEnd(true);
            }
            catch (Exception)
            {
                return exportEnd(false);
            }
        }

        /// <summary>
        /// fontPath is "file" or "collection,index"; where the file is missing, Helvetica is used.
        /// </summary>
        public static bool savePdf(string path, string fontPath, float fontSize)
        {
            try
            {
                // Only the file part is checked for existence; for "fonts.ttc,1" that is
                // "fonts.ttc". The full string goes to CreateFont so the collection index is kept.
                string fontFile = fontPath.Contains(",") ? fontPath.Substring(0, fontPath.LastIndexOf(',')) : fontPath;
                // The chosen font is embedded with IDENTITY_H encoding; the Helvetica fallback
                // uses WINANSI, which covers only Latin characters.
                BaseFont bf = File.Exists(fontFile)
                    ? BaseFont.CreateFont(fontPath, BaseFont.IDENTITY_H, BaseFont.EMBEDDED)
                    : BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);
                iTextSharp.text.Font font = new iTextSharp.text.Font(bf, fontSize);
                iTextSharp.text.Document doc = new iTextSharp.text.Document(PageSize.A4);
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    PdfWriter.GetInstance(doc, fs);
                    doc.Open();
                    foreach (string[] line in reportLines())
                        doc.Add(new Paragraph(string.Join("    ", line), font));
                    // Closing the document writes the PDF, so it must happen before the using
                    // block disposes the stream.
                    doc.Close();
                }
                return exportEnd(true);
            }
            catch (Exception)
            {
                return exportEnd(false);
            }
        }
        #endregion

        #region 电子邮件
        /// <summary>
        /// test: a short mail through the server, sender and password in userEParameter to every
        /// checked address. Otherwise the report with its attachments to Class1.addressee, sent on
        /// its own thread while Class1.sending is true.
        /// </summary>
        public static void sendEmail(string[] userEParameter, EmailParameter EP, List<EmailAdd> EAlist, bool test)
        {
            // The test is sent on the caller's thread, and its outcome is shown at once.
            if (test)
            {
                try
                {
                    using (MailMessage mail = new MailMessage())
                    {
                        // userEParameter holds the server at index 0, the sender at 1 and the
                        // password at 2.
                        mail.From = new MailAddress(userEParameter[1]);
                        foreach (EmailAdd add in EAlist)
                            if (add.chk)
                                mail.To.Add(add.email);
                        mail.Subject = Language.LNG_Test;
                        mail.Body = Language.LNG_Test;
                        smtp(userEParameter[0], userEParameter[1], userEParameter[2]).Send(mail);
                    }
                    MessageBox.Show(Language.LNG_EmailSuccess);
                }
                catch (Exception)
                {
                    MessageBox.Show(Language.LNG_EmailFailed);
                }
                return;
            }
            string subject = EP.topic;
            if (EP.chk1)
                subject += " " + DateTime.Now.ToString(datetype + " " + timetype);
            if (EP.chk2 && selectPar != null)
                subject += " " + selectPar["UserInfo"];
            // The attachments must already exist in this folder; a missing file makes Attachment
            // throw, and the mail then fails.
            string folder = Application.StartupPath + "\\provisional\\";
            List<string> files = new List<string>();
            if (EP.chk3) files.Add(folder + "Word" + nameStr + ".doc");
            if (EP.chk4) files.Add(folder + "Excel" + nameStr + ".xls");
            if (EP.chk5) files.Add(folder + "Pdf" + nameStr + ".pdf");
            if (EP.chk6) files.Add(folder + "Txt" + nameStr + ".txt");
            // The recipients are copied before addressee is cleared, so the thread keeps them and
            // the next mail starts from an empty list.
            string to = addressee.TrimEnd(',');
            addressee = "";
            // The lambda captures the local values built above. A background thread does not keep
            // the process running after the forms close.
            Thread send = new Thread(() =>
            {
                bool sent = false;
                try
                {
                    using (MailMessage mail = new MailMessage(EP.sende, to, subject, Language.LNG_Report))
                    {
                        foreach (string file in files)
                            mail.Attachments.Add(new Attachment(file));
                        smtp(EP.smtp, EP.sende, EP.pwd).Send(mail);
                        sent = true;
                    }
                }
                catch (Exception)
                {
                }
                // Set to false whether or not the mail went out.
                sending = false;
                try
                {
                    // The message form belongs to the UI thread, so it is closed through Invoke;
                    // any error here is ignored.
                    FrmMessage shown = FrmMessage.FrmMessageShow;
                    if (shown != null && !shown.IsDisposed)
                        shown.Invoke(new MethodInvoker(shown.Close));
                }
                catch (Exception)
                {
                }
                MessageBox.Show(sent ? Language.LNG_EmailSuccess : Language.LNG_EmailFailed);
            });
            send.IsBackground = true;
            send.Start();
        }

        private static SmtpClient smtp(string server, string sender, string password)
        {
            // Port 25 with the sender's credentials; Timeout is in milliseconds, so 30000 allows
            // 30 seconds.
            SmtpClient client = new SmtpClient(server, 25);
            client.Credentials = new NetworkCredential(sender, password);
            client.Timeout = 30000;
            return client;
        }
        #endregion
    }
}
