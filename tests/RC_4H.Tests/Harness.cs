extern alias app;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using Class1 = app::RC_4H.Class1;
using Comm = app::RC_4H.Comm;
using FrmMain = app::RC_4H.FrmMain;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RC_4H.Tests
{
    /// <summary>
    /// Starts the program's main window as Program does, on a database of its own, and reaches
    /// its handlers as the menus do.
    /// </summary>
    static class Harness
    {
        public static readonly string Dir = Application.StartupPath;

        public static string NewFolder()
        {
            string d = Path.Combine(Path.GetTempPath(), "rc4h-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>A fresh start of the program (statics as a new process has them) on dbFile.</summary>
        public static FrmMain Start(string dbFile)
        {
            Class1.DisConnectDB();
            Class1.DBName = dbFile;
            Class1.EAlist.Clear();
            Class1.t_Parametric = new DataTable();
            Class1.selectDt = new DataTable();
            Class1.nowWork = "";
            Class1.sending = false;
            Class1.autoUpNum = false;
            Class1.upLoadInterrupt = false;
            Comm.IsHands = false;
            Comm.isconnection = false;
            Comm.property = null;
            FrmMain main = new FrmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>A fresh program that has connected to a logger stand-in and downloaded its readings, unplugged since.</summary>
        public static FrmMain Downloaded(string dbFile, string loggerOptions)
        {
            using (new Logger(loggerOptions))
            {
                FrmMain main = Start(dbFile);
                Click(main, "connectDataLogger");
                Click(main, "upLoad2");
                Assert.True(WaitFor(() => main.frmdata != null && main.frmdata.Visible));
                Field<System.Windows.Forms.Timer>(main, "timer1").Enabled = false;
                return main;
            }
        }

        /// <summary>Closes the main window without its exit prompt, which ends the process.</summary>
        public static void Stop(FrmMain main)
        {
            Field<System.Windows.Forms.Timer>(main, "timer1").Enabled = false;
            foreach (Form f in main.MdiChildren)
                f.Dispose();
            main.Dispose();
            Class1.DisConnectDB();
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Runs a menu handler as a click does.</summary>
        public static void Click(FrmMain main, string handler)
        {
            Call(main, handler, main, EventArgs.Empty);
            Application.DoEvents();
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>Pumps the UI until done() holds or the time runs out.</summary>
        public static bool WaitFor(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }

    /// <summary>
    /// Answers the message boxes the program shows, from a timer on the test's own thread, and keeps
    /// their texts.
    /// </summary>
    sealed class Boxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private readonly Queue<DialogResult> answers = new Queue<DialogResult>();
        public DialogResult Default = DialogResult.OK;
        /// <summary>Typed into the next InputBox (null cancels it) and the next file dialog.</summary>
        public readonly Queue<string> Inputs = new Queue<string>();
        public readonly Queue<string> Files = new Queue<string>();
        /// <summary>Closes any other window for which it holds.</summary>
        public Func<Form, bool> Other;

        public Boxes(params DialogResult[] answers)
        {
            foreach (DialogResult a in answers)
                this.answers.Enqueue(a);
            timer.Interval = 50;
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            List<Form> open = new List<Form>();
            foreach (Form f in Application.OpenForms)
                open.Add(f);
            foreach (Form f in open)
            {
                if (f.GetType().Name.Contains("MessageBox") && f.Visible && !f.IsDisposed && f.Tag == null)
                {
                    f.Tag = "answered";
                    string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    DialogResult answer;
                    lock (Texts)
                    {
                        Texts.Add(text);
                        answer = answers.Count > 0 ? answers.Dequeue() : Default;
                    }
                    f.BeginInvoke(new MethodInvoker(() => f.DialogResult = answer));
                }
                else if (f is app::RC.InputBox && f.Visible && f.Tag == null && Inputs.Count > 0)
                {
                    f.Tag = "answered";
                    string input = Inputs.Dequeue();
                    ((app::RC.InputBox)f).txtInput.Text = input ?? "";
                    f.BeginInvoke(new MethodInvoker(() => f.DialogResult = input == null ? DialogResult.Cancel : DialogResult.OK));
                }
                else if (f.GetType().Name == "DialogForm" && f.Visible && f.Tag == null && Files.Count > 0)
                {
                    // Mono's file dialog: its file name box and its Save button.
                    f.Tag = "answered";
                    object dialog = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = Files.Dequeue();
                    Button save = (Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog);
                    f.BeginInvoke(new MethodInvoker(save.PerformClick));
                }
                else if (Other != null && f.Visible && !f.IsDisposed && Other(f))
                {
                    f.BeginInvoke(new MethodInvoker(f.Close));
                }
            }
        }

        public bool Saw(string text)
        {
            lock (Texts)
                return Texts.Contains(text);
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// The logger stand-in (stubs/Logger) behind socat, plugged in while this object lives.
    /// </summary>
    sealed class Logger : IDisposable
    {
        private readonly Process socat;
        public readonly string Port = "/tmp/ttyRC4H" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public Logger(string options)
        {
            string exe = Path.Combine(Harness.Dir, "LoggerStandIn.exe");
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " EXEC:'mono " + exe + " --port " + Port + " " + options + "'")
            {
                UseShellExecute = false
            });
            Assert.True(Harness.WaitFor(() => File.Exists(Port) && Registered(), 20), "the logger stand-in did not start");
        }

        /// <summary>
        /// Looks in the registry's own file: a key that this process opened and closed would make
        /// Mono read the key anew for the program under test too.
        /// </summary>
        public bool Registered()
        {
            string store = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") ?? "/etc/mono/registry";
            string file = Path.Combine(store, "LocalMachine/hardware/devicemap/serialcomm/values.xml");
            try
            {
                return File.Exists(file) && File.ReadAllText(file).Contains(Port);
            }
            catch (IOException)
            {
                return false;
            }
        }

        public static string Readings(params string[] lines)
        {
            string file = Path.Combine(Harness.NewFolder(), "readings.txt");
            File.WriteAllLines(file, lines);
            return file;
        }

        /// <summary>Unplugs the logger: socat and the stand-in end, and its port leaves the registry.</summary>
        public void Dispose()
        {
            if (!socat.HasExited)
            {
                // The stand-in ends on SIGTERM, and socat with it.
                Process.Start("pkill", "-TERM -P " + socat.Id).WaitForExit();
                socat.WaitForExit(10000);
            }
            Harness.WaitFor(() => !Registered(), 10);
        }
    }
}
