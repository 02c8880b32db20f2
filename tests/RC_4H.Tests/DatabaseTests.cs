/*
 * Tests the database side of the program: a fresh start that creates and opens the database and
 * labels the menus, a file that is not a database, settings and recipients kept across a restart,
 * backup and restore, and the Exit confirmation. Three of the tests start FrmMain on a database
 * path in a new folder and stop it in finally. A restart is a second Harness.Start on the same
 * path, which shows a value was stored and not merely left in the static Class1 fields. The exit
 * test instead runs the real program under its own X server and drives it with xdotool.
 */
extern alias app;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Class1 = app::RC_4H.Class1;
using FrmMain = app::RC_4H.FrmMain;
using frmEmailSet = app::RC_4H.frmEmailSet;
using Language = app::RC_4H.Language;

namespace RC_4H.Tests
{
    /// <summary>Jobs 1, 12 (its database part), 13 and 16: the start, the settings that survive a restart, backup and restore, exit.</summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Fetches a named control of the settings form through Harness.Field, so the test can set
        /// the same controls a user would.
        /// </summary>
        private static T control<T>(frmEmailSet form, string name)
        {
            return Harness.Field<T>(form, name);
        }

        [Fact]
        public void Start_texts_the_menus_from_Language_lng_and_creates_the_database()
        {
            string db = Path.Combine(Harness.NewFolder(), "RC4H.sdf");
            FrmMain main = Harness.Start(db);
            try
            {
                // The Connect menu's text must match a Connect= line of Language.lng, which shows
                // it was read from that file. The Tool item keeps its English text.
                Assert.Contains("Connect=" + Harness.Field<ToolStripMenuItem>(main, "connectionToolStripMenuItem").Text, File.ReadAllLines(Path.Combine(Harness.Dir, "Language.lng")));
                Assert.Equal("Tool", Harness.Field<ToolStripMenuItem>(main, "toolStripMenuItem2").Text);
                Assert.Equal(ConnectionState.Open, Class1.CEConn.State);
                Assert.True(File.Exists(db));
                // A new database starts with the yyyy-MM-dd date format and automatic upload off.
                Assert.Equal("yyyy-MM-dd", Class1.datetype);
                Assert.False(Class1.autoupload);
                Assert.True(Class1.t_Parametric.Columns.Contains("DataName"));
                Assert.True(Harness.Field<System.Windows.Forms.Timer>(main, "timer1").Enabled);
            }
            finally
            {
                Harness.Stop(main);
            }
        }

        [Fact]
        public void A_file_that_is_not_a_database_gives_1()
        {
            string db = Path.Combine(Harness.NewFolder(), "RC4H.sdf");
            // The text is longer than one page of a database file, as its own wording says.
            // ConnDataBase is then called directly, with no window started, and must return 1;
            // DeleteDB then removes the file that failed to open.
            File.WriteAllText(db, "this is not a database, only text that fills more than one page of it");
            Class1.DBName = db;
            Assert.Equal(1, Class1.ConnDataBase());
            Class1.DeleteDB();
            Assert.False(File.Exists(db));
        }

        [Fact]
        public void System_and_email_settings_and_recipients_survive_a_restart()
        {
            string db = Path.Combine(Harness.NewFolder(), "RC4H.sdf");
            FrmMain main = Harness.Start(db);
            using (Boxes boxes = new Boxes())
            {
                frmEmailSet set = new frmEmailSet();
                set.Show();
                // chkUpload and chkClock come back after the restart as Class1.autoupload and
                // Class1.synchronous.
                control<CheckBox>(set, "chkUpload").Checked = true;
                control<CheckBox>(set, "chkClock").Checked = true;
                Harness.Call(set, "button1_Click", null, EventArgs.Empty);
                Assert.True(boxes.Saw(Language.LNG_SaveSuccess));

                // Of the five queued addresses, the malformed one is refused with the address
                // error and the repeat of the second is refused with the rename message. That
                // leaves three in the list.
                foreach (string address in new[] { "not an address", "a@example.com", "b@example.com", "b@example.com", "c@example.com" })
                    boxes.Inputs.Enqueue(address);
                boxes.Inputs.Enqueue(null);
                Harness.Call(set, "btnAdd_Click", null, EventArgs.Empty);
                Harness.Call(set, "btnAdd_Click", null, EventArgs.Empty);
                Harness.Call(set, "btnAdd_Click", null, EventArgs.Empty);
                Harness.Call(set, "btnAdd_Click", null, EventArgs.Empty);
                Assert.True(boxes.Saw(Language.LNG_EAddressError));
                Assert.True(boxes.Saw(Language.LNG_Rename));
                CheckedListBox receive = control<CheckedListBox>(set, "clstReceive");
                Assert.Equal(3, receive.Items.Count);
                // Checking items 0, 2 and 1 and then unchecking 1 leaves the first and third
                // checked. The delete removes those, so only the second address remains, and it is
                // checked again so it is stored as chosen.
                receive.SetItemChecked(0, true);
                receive.SetItemChecked(2, true);
                receive.SetItemChecked(1, true);
                receive.SetItemChecked(1, false);
                Harness.Call(set, "btnDelete_Click", null, EventArgs.Empty);
                Assert.Single(receive.Items);
                receive.SetItemChecked(0, true);

                control<TextBox>(set, "txtSmtp").Text = "127.0.0.1";
                control<TextBox>(set, "txtEmail").Text = "logger@example.com";
                control<TextBox>(set, "txtPassword").Text = "secret";
                control<TextBox>(set, "txtReWrite").Text = "other";
                // A retyped password that differs is refused with the password error, and the form
                // stays open for the corrected value.
                Harness.Call(set, "btnok_Click", null, EventArgs.Empty);
                Assert.True(boxes.Saw(Language.LNG_PasswordError));
                control<TextBox>(set, "txtReWrite").Text = "secret";
                control<TextBox>(set, "txtTopic").Text = "Report";
                // Checking attachment item 3 is expected to come back as EP.chk6, with chk3 left
                // false.
                control<CheckedListBox>(set, "clstAttachment").SetItemChecked(3, true);
                Harness.Call(set, "btnok_Click", null, EventArgs.Empty);
                set.Close();
                Harness.Stop(main);
            }

            main = Harness.Start(db);
            try
            {
                Assert.True(Class1.autoupload);
                Assert.True(Class1.synchronous);
                Assert.Equal("127.0.0.1", Class1.EP.smtp);
                Assert.Equal("secret", Class1.EP.pwd);
                Assert.Equal("Report", Class1.EP.topic);
                Assert.True(Class1.EP.chk6);
                Assert.False(Class1.EP.chk3);
                Assert.Single(Class1.EAlist);
                Assert.Equal("b@example.com", Class1.EAlist[0].email);
                Assert.True(Class1.EAlist[0].chk);
            }
            finally
            {
                Harness.Stop(main);
            }
        }

        [Fact]
        public void Backup_then_restore_brings_the_old_settings_back()
        {
            string folder = Harness.NewFolder();
            string db = Path.Combine(folder, "RC4H.sdf");
            FrmMain main = Harness.Start(db);
            try
            {
                // Seven dialog answers are queued for the five menu clicks below.
                using (Boxes boxes = new Boxes(DialogResult.OK, DialogResult.Yes, DialogResult.OK, DialogResult.Yes, DialogResult.OK, DialogResult.Yes, DialogResult.OK))
                {
                    // This recipient is written straight into ReceiveT before the backup, so the
                    // restore has something to bring back once it is deleted.
                    Class1.WriteDT("INSERT INTO ReceiveT(ReceiveMail,chk) VALUES ('kept@example.com','1')");
                    boxes.Files.Enqueue(Path.Combine(folder, "copy.sdf"));
                    Harness.Click(main, "backupToolStripMenuItem_Click");
                    Assert.True(boxes.Saw(Language.LNG_Backup + " " + Language.LNG_Success));
                    Assert.True(File.Exists(Path.Combine(folder, "copy.sdf")));

                    // A backup onto the database itself, or one that cannot be written, keeps the database open.
                    boxes.Files.Enqueue(db);
                    Harness.Click(main, "backupToolStripMenuItem_Click");
                    Assert.Equal(ConnectionState.Open, Class1.CEConn.State);
                    // A file cannot be created under /proc, so this backup fails with the backup
                    // failure text.
                    boxes.Files.Enqueue("/proc/copy.sdf");
                    Harness.Click(main, "backupToolStripMenuItem_Click");
                    Assert.True(boxes.Saw(Language.LNG_Backup + " " + Language.LNG_Fail));
                    Assert.Equal(ConnectionState.Open, Class1.CEConn.State);

                    // After the backup, AutoUpLoad is set to 1 and ReceiveT is emptied, which
                    // gives the restore something to undo. Afterwards autoupload is false again
                    // and the one kept recipient is back.
                    Assert.True(Class1.UpDateCS("UPDATE CS SET AutoUpLoad= '1'where num=1"));
                    Class1.WriteDT("DELETE FROM ReceiveT");
                    // A restored file that is no database is told as a failure.
                    string bad = Path.Combine(folder, "bad.sdf");
                    File.WriteAllText(bad, "this is not a database, only text that fills more than one page of it");
                    boxes.Files.Enqueue(bad);
                    Harness.Click(main, "returnToolStripMenuItem_Click");
                    Assert.True(boxes.Saw(Language.LNG_Return + " " + Language.LNG_Fail));
                    Assert.False(boxes.Saw(Language.LNG_Return + " " + Language.LNG_Success));
                    boxes.Files.Enqueue(Path.Combine(folder, "copy.sdf"));
                    Harness.Click(main, "returnToolStripMenuItem_Click");
                    Assert.True(boxes.Saw(Language.LNG_Return + " " + Language.LNG_Success));
                    Assert.False(Class1.autoupload);
                    Assert.Single(Class1.EAlist);
                    Assert.Equal("kept@example.com", Class1.EAlist[0].email);
                }
            }
            finally
            {
                Harness.Stop(main);
            }
        }

        private static Process run(string display, string file, string arguments)
        {
            // The child runs from the program folder on the given DISPLAY. MONO_IOMAP=all lets
            // Mono match file paths regardless of letter case and path separators.
            ProcessStartInfo start = new ProcessStartInfo(file, arguments) { WorkingDirectory = Harness.Dir, UseShellExecute = false };
            start.EnvironmentVariables["DISPLAY"] = display;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }

        [Fact]
        public void Exit_asks_Cancel_keeps_the_program_and_OK_ends_it()
        {
            // The program itself, as a user starts it, on a display of its own; its Exit menu is clicked.
            string display = ":" + new Random().Next(100, 400);
            using (Process x = run(display, "Xvfb", display + " -screen 0 1024x768x24"))
            using (Process program = run(display, "mono", "RC_4H.exe"))
            {
                try
                {
                    // xdotool waits until a visible window named menuStrip1 exists, then moves to
                    // offset 253,15 inside the first match (%1) and clicks there.
                    string exit = "search --sync --onlyvisible --name ^menuStrip1$ mousemove --window %1 253 15 click 1";
                    run(display, "xdotool", exit).WaitForExit();
                    // The sleeps give the confirmation time to appear. Escape dismisses it and the
                    // program must keep running; Return after a second click accepts it, and the
                    // program must end within 15 seconds.
                    Thread.Sleep(2000);
                    run(display, "xdotool", "key Escape").WaitForExit();
                    Thread.Sleep(1000);
                    Assert.False(program.HasExited);
                    run(display, "xdotool", exit).WaitForExit();
                    Thread.Sleep(2000);
                    run(display, "xdotool", "key Return").WaitForExit();
                    Assert.True(program.WaitForExit(15000));
                }
                finally
                {
                    // The program and the X server are killed even when an assertion fails, so
                    // neither outlives the test.
                    if (!program.HasExited)
                        program.Kill();
                    x.Kill();
                }
            }
        }
    }
}
