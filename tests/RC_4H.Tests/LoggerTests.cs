extern alias app;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Class1 = app::RC_4H.Class1;
using Comm = app::RC_4H.Comm;
using FrmMain = app::RC_4H.FrmMain;
using FrmProgress = app::RC_4H.FrmProgress;
using Language = app::RC_4H.Language;
using SerialPort = app::System.IO.Ports.SerialPort;

namespace RC_4H.Tests
{
    /// <summary>Jobs 2, 4, 5 and 14 against the logger stand-in, and Comm's error paths.</summary>
    public class LoggerTests
    {
        private static readonly DateTime start = new DateTime(2026, 12, 1, 8, 0, 0);

        private static string readings250()
        {
            string[] lines = new string[250];
            for (int i = 0; i < 250; i++)
                lines[i] = (20 + i / 10.0).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + (40 + i % 50);
            lines[7] = "-5.5 55.5";
            return Logger.Readings(lines);
        }

        /// <summary>
        /// Callers create the Logger and Boxes first and keep them alive in their using blocks. The
        /// connect handler looks for the port and may show boxes before it returns, and Logger's
        /// constructor waits until the port is in the registry.
        /// </summary>
        private static FrmMain connect(Logger logger, Boxes boxes)
        {
            FrmMain main = Harness.Start(Path.Combine(Harness.NewFolder(), "RC4H.sdf"));
            Harness.Click(main, "connectDataLogger");
            return main;
        }

        [Fact]
        public void Connect_reads_settings_and_sets_an_off_clock_on_yes()
        {
            using (Logger logger = new Logger("--model RC4HC --station 3 --clock-offset 600"))
            using (Boxes boxes = new Boxes(DialogResult.Yes))
            {
                FrmMain main = connect(logger, boxes);
                try
                {
                    Assert.True(boxes.Saw(Language.LNG_InconsistentTime));
                    Assert.True(boxes.Saw(Language.LNG_ClockSuccess));
                    Assert.Equal(Language.LNG_RC4HC, Class1.Model);
                    Assert.Equal(3, Comm.property[1]);
                    Assert.Equal(logger.Port, Comm.ComName);
                    Assert.NotNull(main.frmP);
                    Assert.True(main.frmP.Visible);
                    // The next settings block holds the PC's time.
                    Comm comm = Harness.Field<Comm>(main, "comm1");
                    Assert.True(comm.Connection());
                    byte[] p = Comm.property;
                    // Bytes 31 and 32 are the year's high and low bytes (7 * 256 + 234 = 2026),
                    // and 33 to 37 are month, day, hour, minute and second.
                    DateTime clock = new DateTime(p[31] * 256 + p[32], p[33], p[34], p[35], p[36], p[37]);
                    Assert.True(Math.Abs((clock - DateTime.Now).TotalSeconds) < 30);
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        [Fact]
        public void Connect_sets_an_unreadable_clock_without_asking()
        {
            // With --clock-lost the clock cannot be read, so the only box expected is the success
            // message. No inconsistent-time prompt is answered first.
            using (Logger logger = new Logger("--model RC4HA --clock-lost 1"))
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = connect(logger, boxes);
                try
                {
                    Assert.Equal(new[] { Language.LNG_ClockSuccess }, boxes.Texts);
                    Assert.True(Harness.Field<Comm>(main, "comm1").Connection());
                    byte[] p = Comm.property;
                    Assert.Equal(DateTime.Now.Year, p[31] * 256 + p[32]);
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        [Fact]
        public void Connect_to_the_old_RC4_is_seen_on_the_third_pass_and_a_close_clock_is_not_asked()
        {
            using (Logger logger = new Logger("--model RC4old"))
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = connect(logger, boxes);
                try
                {
                    Assert.Equal(Language.LNG_RC4, Class1.Model);
                    Assert.Empty(boxes.Texts);
                    Assert.NotNull(main.frmP);
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        [Fact]
        public void Upload_fetches_every_page_with_times_and_shows_the_rows()
        {
            // With --interval 60, rows are one minute apart, so row 249 is start plus 249 minutes.
            using (Logger logger = new Logger("--model RC4HC --interval 60 --start 20261201080000 --readings " + readings250()))
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = connect(logger, boxes);
                try
                {
                    Harness.Click(main, "upLoad2");
                    Assert.True(Harness.WaitFor(() => main.frmdata != null && main.frmdata.Visible));
                    DataTable t = Comm.table_upload;
                    Assert.Equal(250, t.Rows.Count);
                    Assert.Equal(start, (DateTime)t.Rows[0]["time"]);
                    Assert.Equal(start.AddMinutes(249), (DateTime)t.Rows[249]["time"]);
                    // The third argument compares to 3 decimal places, which absorbs rounding in
                    // the stored value.
                    Assert.Equal(-5.5, Convert.ToDouble(t.Rows[7]["temp"]), 3);
                    Assert.Equal(55.5, Convert.ToDouble(t.Rows[7]["hum"]), 3);
                    Assert.Equal(44.9, Convert.ToDouble(t.Rows[249]["temp"]), 3);
                    // The record count, the rows in the table and the rows in the grid must all
                    // match the 250 readings.
                    Assert.Equal(250, Class1.recordNumber);
                    Assert.Equal(250, main.frmdata.dgvData.Rows.Count);

                    // A second download in the same session drives its own progress window. It starts
                    // once the first one's packet threads have ended (each lingers about a second).
                    FrmProgress first = main.frmPro;
                    System.Threading.Thread.Sleep(2000);
                    Harness.Click(main, "upLoad2");
                    // The second click must build a new FrmProgress rather than reuse the first
                    // one, and its label shows 3 pages. The table still has 250 rows, so the
                    // second download replaces the first rather than adding to it.
                    Assert.NotSame(first, main.frmPro);
                    Assert.Contains(" / 3", main.frmPro.label1.Text);
                    Assert.Equal(250, Comm.table_upload.Rows.Count);
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        [Fact]
        public void Stop_stops_a_recording_logger_and_tells_a_stopped_one()
        {
            using (Logger logger = new Logger("--model RC4HA --status 1"))
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = connect(logger, boxes);
                try
                {
                    Harness.Click(main, "Stop");
                    Assert.True(boxes.Saw(Language.LNG_StopSure));
                    Assert.True(boxes.Saw(Language.LNG_StopSuccess));
                    // After stopping, byte 19 of the settings block is 2. The second Stop then
                    // finds the logger stopped and only tells so.
                    Assert.Equal(2, Comm.property[19]);
                    Harness.Click(main, "Stop");
                    Assert.True(boxes.Saw(Language.LNG_Stopped));
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        [Fact]
        public void A_plugged_in_logger_is_downloaded_automatically_and_unplugging_is_told()
        {
            // The program starts before any logger is plugged in, so the download below comes only
            // from auto-upload noticing the new port.
            FrmMain main = Harness.Start(Path.Combine(Harness.NewFolder(), "RC4H.sdf"));
            try
            {
                // Auto-upload is static, so the finally block turns it off again to keep it from
                // reaching other tests.
                Class1.autoupload = true;
                using (Boxes boxes = new Boxes())
                {
                    using (Logger logger = new Logger("--model RC4 --interval 30 --readings " + Logger.Readings("21.5", "-0.3", "19")))
                    {
                        Assert.True(Harness.WaitFor(() => main.frmdata != null && main.frmdata.Visible));
                        // FrmWait was shown while it connected, and closed for the download.
                        Assert.NotNull(main.frmwait);
                        // The wait window must be disposed, not just hidden, once the download
                        // begins.
                        Assert.True(Harness.WaitFor(() => main.frmwait.IsDisposed));
                        Assert.Equal(3, Comm.table_upload.Rows.Count);
                        Assert.Equal(-0.3, Convert.ToDouble(Comm.table_upload.Rows[1]["temp"]), 3);
                        // The parameter view is opened while connected, so that unplugging can be
                        // seen closing it (the IsDisposed check below).
                        Harness.Click(main, "parameteSet");
                        Assert.True(main.frmP.Visible);
                    }
                    // Leaving the using block disposes Logger, which ends socat and waits until
                    // the port leaves the registry. The program then shows its disconnect message.
                    Assert.True(Harness.WaitFor(() => main.frmmessage != null && main.frmmessage.Visible));
                    Assert.Equal(Language.LNG_Disconnect, main.frmmessage.label1.Text);
                    Assert.True(main.frmP.IsDisposed);
                    Assert.False(Comm.isconnection);

                    // The timer looks while nothing is plugged in; a logger plugged in then is found and downloaded.
                    Harness.Call(main, "timer1_Tick", main, EventArgs.Empty);
                    using (new Logger("--model RC4 --interval 30 --readings " + Logger.Readings("5.5", "6.5", "7.5", "8.5")))
                    {
                        // Waiting for exactly 4 rows tells this download apart from the earlier
                        // 3-row table, which is still in Comm.table_upload.
                        Assert.True(Harness.WaitFor(() => Comm.table_upload.Rows.Count == 4 && main.frmdata != null && main.frmdata.Visible));
                        Assert.Equal(8.5, Convert.ToDouble(Comm.table_upload.Rows[3]["temp"]), 3);
                    }
                }
            }
            finally
            {
                Class1.autoupload = false;
                Harness.Stop(main);
            }
        }

        [Fact]
        public void No_answer_fails_the_handshake_and_a_bad_checksum_is_not_accepted()
        {
            // Two linked ptys with unique names: Comm opens the host end, and the test's
            // SerialPort plays the logger on the device end.
            string host = "/tmp/ttyRC4Hhost" + Guid.NewGuid().ToString("N"), device = host + "device";
            System.Diagnostics.Process socat = System.Diagnostics.Process.Start("socat", "pty,raw,echo=0,link=" + host + " pty,raw,echo=0,link=" + device);
            SerialPort logger = new SerialPort { PortName = device };
            try
            {
                using (Boxes boxes = new Boxes())
                {
                    new Language();
                    Assert.True(Harness.WaitFor(() => File.Exists(host) && File.Exists(device)));
                    // The device end is opened but never answers, so ShakeHands gets no reply,
                    // returns false and shows LNG_ConncetionFaild.
                    logger.Open();
                    Assert.False(new Comm(new SerialPort { PortName = host }).ShakeHands());
                    Assert.True(boxes.Saw(Language.LNG_ConncetionFaild));

                    // A settings block whose last byte is not its checksum.
                    byte[] block = new byte[160];
                    block[0] = 0x55;
                    block[3] = 0x2A;
                    block[159] = 0x56;
                    // On any request, the fake device discards it and replies with the 160-byte
                    // block.
                    logger.DataReceived += (s, e) => { logger.DiscardInBuffer(); logger.Write(block, 0, block.Length); };
                    // Reset so that a block left by an earlier test cannot satisfy the null check.
                    // Connection must then reject the bad block, leaving isconnection false and
                    // property unset.
                    Comm.property = null;
                    Assert.False(new Comm(new SerialPort { PortName = host }).Connection());
                    Assert.False(Comm.isconnection);
                    Assert.Null(Comm.property);
                }
            }
            finally
            {
                // Closing the port and terminating socat removes both pty links.
                logger.Close();
                System.Diagnostics.Process.Start("kill", "-TERM " + socat.Id).WaitForExit();
            }
        }
    }
}
