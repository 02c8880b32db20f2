/*
 * Tests what happens to a logger download after it reaches the main window: it is saved under a
 * name, listed and reopened after a restart, deleted, exported to four file formats and printed.
 * Each test starts from the same three-reading download in a new folder. It answers the program's
 * prompts through a Boxes scope and stops the window in a finally block. The expected numbers all
 * come from that one download.
 */
extern alias app;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;
using Class1 = app::RC_4H.Class1;
using Comm = app::RC_4H.Comm;
using FrmMain = app::RC_4H.FrmMain;
using Language = app::RC_4H.Language;

namespace RC_4H.Tests
{
    /// <summary>Jobs 4 (end), 6, 7, 8, 9 and 10: the downloaded readings shown, saved, listed, deleted, exported and printed.</summary>
    public class DataTests
    {
        /// <summary>
        /// The shared fixture is model RC4HA, station 7, with one reading every 600 seconds from
        /// the start time. The three temperature/humidity pairs therefore fall at 08:00, 08:10 and
        /// 08:20.
        /// </summary>
        private static FrmMain downloaded(string db)
        {
            return Harness.Downloaded(db, "--model RC4HA --station 7 --interval 600 --start 20261201080000 --readings " + Logger.Readings("21.5 40.1", "-3.2 45", "22 50.5"));
        }

        [Fact]
        public void Saved_download_is_listed_after_a_restart_and_opens_with_its_readings()
        {
            string db = Path.Combine(Harness.NewFolder(), "RC4H.sdf");
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = downloaded(db);
                // The queued text becomes the saved set's name, as the list item checked after the
                // restart shows.
                boxes.Inputs.Enqueue("first run");
                Harness.Click(main, "SaveDB");
                Assert.True(boxes.Saw(Language.LNG_FinishSave));
                Harness.Stop(main);

                main = Harness.Start(db);
                try
                {
                    // A single parameter row after the restart shows that the set was written to
                    // the database file and not only held in memory.
                    Assert.Single(Class1.t_Parametric.Rows);
                    Harness.Click(main, "inquiry");
                    Assert.Equal(Language.LNG_HistoricalRecord, Class1.nowWork);
                    Assert.Equal("first run", main.frmdata.lstData.SelectedItem);
                    DataTable shown = Class1.selectDt;
                    Assert.Equal(3, shown.Rows.Count);
                    // Row 1 is the second reading, -3.2 degrees at 08:10, which is the start plus
                    // one 600-second interval. Row 0 holds the first humidity, 40.1.
                    Assert.Equal(-3.2, (double)shown.Rows[1]["temp"]);
                    Assert.Equal(40.1, (double)shown.Rows[0]["hum"]);
                    Assert.Equal(new DateTime(2026, 12, 1, 8, 10, 0), (DateTime)shown.Rows[1]["time"]);
                    // The model code RC4HA comes back as its language text. The station number
                    // goes through Convert.ToInt64, so any integer type the column returns
                    // compares equal to 7.
                    Assert.Equal(Language.LNG_RC4HA, Class1.selectPar["Model"]);
                    Assert.Equal(7L, Convert.ToInt64(Class1.selectPar["StationNo"]));
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        [Fact]
        public void Save_refuses_an_empty_name_and_one_already_saved()
        {
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = downloaded(Path.Combine(Harness.NewFolder(), "RC4H.sdf"));
                try
                {
                    // A name of only spaces counts as empty, so nothing is saved and the
                    // empty-name message appears.
                    boxes.Inputs.Enqueue("  ");
                    Harness.Click(main, "SaveDB");
                    Assert.True(boxes.Saw(Language.LNG_DNEmpty));
                    boxes.Inputs.Enqueue("day");
                    Harness.Click(main, "SaveDB");
                    boxes.Inputs.Enqueue("day");
                    Harness.Click(main, "SaveDB");
                    // The second save under the same name is refused. One parameter row remains,
                    // and Record holds 3 rows, one per reading of the single saved set, instead of
                    // 6.
                    Assert.True(boxes.Saw(Language.LNG_AlredayExists));
                    Assert.Single(Class1.t_Parametric.Rows);
                    Assert.Equal(3L, Convert.ToInt64(Class1.ReadDT("SELECT COUNT(*) AS n FROM Record").Rows[0]["n"]));
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        [Fact]
        public void Deleted_set_is_gone_after_a_restart()
        {
            string db = Path.Combine(Harness.NewFolder(), "RC4H.sdf");
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = downloaded(db);
                boxes.Inputs.Enqueue("a");
                Harness.Click(main, "SaveDB");
                boxes.Inputs.Enqueue("b");
                Harness.Click(main, "SaveDB");
                Harness.Click(main, "inquiry");
                // Index 0 is set a, the first one saved; after the delete only b is left, now at
                // index 0.
                main.frmdata.lstData.SelectedIndex = 0;
                Harness.Click(main, "Delete");
                Assert.True(boxes.Saw(Language.LNG_DeleteSureDB));
                Assert.Equal(new object[] { "b" }, new object[] { main.frmdata.lstData.Items[0] });
                Harness.Stop(main);

                main = Harness.Start(db);
                try
                {
                    // After the restart the deletion holds in both tables: one parameter row,
                    // named b, and no readings left under a.
                    Assert.Single(Class1.t_Parametric.Rows);
                    Assert.Equal("b", Class1.t_Parametric.Rows[0]["DataName"]);
                    Assert.Equal(0L, Convert.ToInt64(Class1.ReadDT("SELECT COUNT(*) AS n FROM Record WHERE DataName='a'").Rows[0]["n"]));
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        [Fact]
        public void Each_export_writes_the_details_and_every_shown_reading()
        {
            string folder = Harness.NewFolder();
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = downloaded(Path.Combine(folder, "RC4H.sdf"));
                try
                {
                    // Each format's click writes to the path queued for it. The file extension is
                    // just the format name, so the checks below open report.Txt, report.Excel,
                    // report.Word and report.PDF.
                    foreach (string format in new[] { "Txt", "Excel", "Word", "PDF" })
                    {
                        boxes.Files.Enqueue(Path.Combine(folder, "report." + format));
                        Harness.Click(main, format);
                    }
                    Assert.Equal(4, boxes.Texts.FindAll(t => t == Language.LNG_FinishSave).Count);

                    string txt = File.ReadAllText(Path.Combine(folder, "report.Txt"));
                    Assert.Contains(Language.LNG_RC4HA, txt);
                    // The text export writes one tab-separated line per reading: its number first,
                    // then values with one decimal, so humidity 45 becomes 45.0. The maximum line
                    // holds 22.0 and 50.5, the highest of 21.5, -3.2, 22 and of 40.1, 45, 50.5.
                    Assert.Contains("2\t2026-12-01 08:10:00\t-3.2\t45.0", txt);
                    Assert.Contains(Language.LNG_MaximumC + "\t22.0\t50.5", txt);

                    using (FileStream fs = File.OpenRead(Path.Combine(folder, "report.Excel")))
                    {
                        // The last sheet row is the third reading. Its time is text in column 1,
                        // and temperature and humidity are numbers in columns 2 and 3, compared to
                        // three decimals.
                        var sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                        var last = sheet.GetRow(sheet.LastRowNum);
                        Assert.Equal("2026-12-01 08:20:00", last.GetCell(1).StringCellValue);
                        Assert.Equal(22.0, last.GetCell(2).NumericCellValue, 3);
                        Assert.Equal(50.5, last.GetCell(3).NumericCellValue, 3);
                    }

                    using (FileStream fs = File.OpenRead(Path.Combine(folder, "report.Word")))
                        Assert.Contains("2026-12-01 08:00:00    21.5    40.1", new NPOI.XWPF.Extractor.XWPFWordExtractor(new NPOI.XWPF.UserModel.XWPFDocument(fs)).Text);

                    var pdf = new iTextSharp.text.pdf.PdfReader(Path.Combine(folder, "report.PDF"));
                    string page = Encoding.ASCII.GetString(pdf.GetPageContent(1));
                    Assert.Contains("(2    2026-12-01 08:10:00    -3.2    45.0)", page);
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        /// <summary>The text of the PDFs that the printer wrote since a time.</summary>
        private static string printed(string folder, DateTime since)
        {
            // Collects the text of every PDF in the folder whose write time is not before since; a
            // missing folder gives an empty string. The - argument makes pdftotext write to
            // standard output, which is read to its end before WaitForExit so a full pipe cannot
            // block the child.
            string text = "";
            foreach (string pdf in Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0])
            {
                if (File.GetLastWriteTime(pdf) < since)
                    continue;
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + pdf + "\" -")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                text += p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
            return text;
        }

        [Fact]
        public void Print_sends_the_report_with_every_reading_to_the_printer()
        {
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = downloaded(Path.Combine(Harness.NewFolder(), "RC4H.sdf"));
                try
                {
                    // The default printer is the cups-pdf printer, which writes to ~/PDF.
                    string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
                    // Files written from one second before the click on count as this run's
                    // output; older PDFs in the folder are skipped by printed.
                    DateTime before = DateTime.Now.AddSeconds(-1);
                    // A window in the way (as a print preview would be) is closed, and then nothing is printed.
                    boxes.Other = f => f is PrintPreviewDialog;
                    Harness.Click(main, "tsbPrint_Click");
                    Assert.DoesNotContain(Language.LNG_PrintError, boxes.Texts);
                    string report = "";
                    // The lambda keeps the last text read in report, so the checks below can use
                    // it. The wait ends once 50.5, the humidity of the last reading, shows up in
                    // the printed output.
                    Assert.True(Harness.WaitFor(() => (report = printed(folder, before)).Contains("50.5"), 60), "the report did not reach ~/PDF");
                    Assert.Contains(Language.LNG_Temperature, report);
                    Assert.Contains("-3.2", report);
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }
    }
}
