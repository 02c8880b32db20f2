/*
 * Tests mail sending through a local SMTP listener: the report mail from the main window, the test
 * mail from the settings form, and a send with no listener. The recipients helper fills
 * Class1.EAlist directly, with a leading minus marking an address as unchecked. The tests then
 * check that only checked addresses reach RCPT. Class1.sending is the flag the tests poll: a send
 * counts as over once it is false and the result message has been seen.
 */
extern alias app;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Class1 = app::RC_4H.Class1;
using FrmMain = app::RC_4H.FrmMain;
using frmEmailSet = app::RC_4H.frmEmailSet;
using Language = app::RC_4H.Language;

namespace RC_4H.Tests
{
    /// <summary>Jobs 11 and 12 (its email part): the report and the test mail, through an SMTP listener on 127.0.0.1:25.</summary>
    public class EmailTests
    {
        /// <summary>A small SMTP server that keeps, for each mail, its recipients and its text.</summary>
        sealed class SmtpListener : IDisposable
        {
            /// <summary>
            /// Both lists are guarded by the lock on Mails, because the serving thread fills them
            /// while the test reads them.
            /// </summary>
            public readonly List<string> Recipients = new List<string>();
            public readonly List<string> Mails = new List<string>();
            /// <summary>
            /// Bound to loopback port 25, which the tests reach by setting the smtp parameter to
            /// the loopback host.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 25);

            public SmtpListener()
            {
                listener.Start();
                new Thread(serve) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Serves one connection at a time on a background thread. It answers just enough of
            /// SMTP for a client: a 220 greeting, 250 to EHLO, HELO and any verb it does not know,
            /// 354 before the mail text and 221 on QUIT. Any exception ends the thread, including
            /// the one AcceptTcpClient throws once Dispose stops the listener.
            /// </summary>
            private void serve()
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        using (StreamReader r = new StreamReader(client.GetStream(), Encoding.ASCII))
                        using (StreamWriter w = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                        {
                            w.WriteLine("220 localhost");
                            string line;
                            while ((line = r.ReadLine()) != null)
                            {
                                // The verb is the first space-separated word, upper-cased. For
                                // RCPT TO:<x> the stored address is the text after the '<' with
                                // the closing '>' trimmed, so x alone is kept.
                                string verb = line.Split(' ')[0].ToUpperInvariant();
                                if (verb == "EHLO" || verb == "HELO") w.WriteLine("250 localhost");
                                else if (verb == "RCPT") { lock (Mails) Recipients.Add(line.Substring(line.IndexOf('<') + 1).TrimEnd('>')); w.WriteLine("250 OK"); }
                                else if (verb == "DATA")
                                {
                                    w.WriteLine("354 go on");
                                    StringBuilder mail = new StringBuilder();
                                    // The mail text runs until a line holding only a dot, which is
                                    // the SMTP end-of-data mark.
                                    while ((line = r.ReadLine()) != null && line != ".")
                                        mail.AppendLine(line);
                                    lock (Mails) Mails.Add(mail.ToString());
                                    w.WriteLine("250 OK");
                                }
                                else if (verb == "QUIT") { w.WriteLine("221 bye"); break; }
                                else w.WriteLine("250 OK");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            public void Dispose()
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// EmailAdd is a struct, so setting both fields of the unassigned local is enough to add
        /// it. A leading minus unchecks the address and is stripped from the stored text.
        /// </summary>
        private static void recipients(params string[] addresses)
        {
            Class1.EAlist.Clear();
            foreach (string a in addresses)
            {
                Class1.EmailAdd add;
                add.email = a.TrimStart('-');
                add.chk = !a.StartsWith("-");
                Class1.EAlist.Add(add);
            }
        }

        [Fact]
        public void Report_mail_goes_to_the_checked_recipients_with_the_chosen_attachments()
        {
            using (SmtpListener smtp = new SmtpListener())
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = Harness.Downloaded(Path.Combine(Harness.NewFolder(), "RC4H.sdf"), "--model RC4 --readings " + Logger.Readings("20.5", "21"));
                try
                {
                    // The middle recipient is unchecked and must not appear among the RCPT
                    // addresses.
                    recipients("a@example.com", "-skip@example.com", "b@example.com");
                    // With chk3 and chk6 set, the mail is expected to carry the Word and Txt
                    // exports and no Excel one.
                    Class1.EP = new Class1.EmailParameter { smtp = "127.0.0.1", sende = "logger@example.com", pwd = "pw", topic = "Cold room", chk3 = true, chk6 = true };
                    Harness.Click(main, "sendEmail");
                    Assert.True(boxes.Saw(Language.LNG_SendEmailSure));
                    // Right after the confirmation, the message form already shows the sending
                    // text while the send goes on and the test waits on the sending flag.
                    Assert.Equal(Language.LNG_EmailSending, main.frmmessage.label1.Text);
                    Assert.True(Harness.WaitFor(() => !Class1.sending && boxes.Saw(Language.LNG_EmailSuccess), 30));
                    Assert.True(Harness.WaitFor(() => main.frmmessage.IsDisposed));
                    Assert.Equal(new[] { "a@example.com", "b@example.com" }, smtp.Recipients);
                    string mail = Assert.Single(smtp.Mails);
                    Assert.Contains("Subject: Cold room", mail);
                    Assert.Contains("name=Word" + Class1.nameStr + ".doc", mail);
                    Assert.Contains("name=Txt" + Class1.nameStr + ".txt", mail);
                    Assert.DoesNotContain("name=Excel", mail);
                    // Once the send is done, the addressee string is empty again.
                    Assert.Equal("", Class1.addressee);
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        [Fact]
        public void Test_mail_from_system_set_reaches_the_checked_recipients()
        {
            using (SmtpListener smtp = new SmtpListener())
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = Harness.Start(Path.Combine(Harness.NewFolder(), "RC4H.sdf"));
                try
                {
                    recipients("-x@example.com", "y@example.com");
                    frmEmailSet set = new frmEmailSet();
                    set.Show();
                    Harness.Field<TextBox>(set, "txtSmtp").Text = "127.0.0.1";
                    Harness.Field<TextBox>(set, "txtEmail").Text = "logger@example.com";
                    Harness.Field<TextBox>(set, "txtPassword").Text = "pw";
                    Harness.Field<TextBox>(set, "txtReWrite").Text = "pw";
                    Harness.Call(set, "btntest_Click", null, EventArgs.Empty);
                    Assert.True(boxes.Saw(Language.LNG_EmailSuccess));
                    // Only the checked second recipient is mailed; the unchecked first one is left
                    // out.
                    Assert.Equal(new[] { "y@example.com" }, smtp.Recipients);
                    set.Close();
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        [Fact]
        public void A_failed_send_is_told_and_clears_sending()
        {
            using (Boxes boxes = new Boxes())
            {
                new Language();
                // sending is set beforehand, so the wait below can pass only once the failed send
                // clears it. No SMTP listener runs in this test, and the single attachment entry
                // is null.
                Class1.sending = true;
                Class1.nameStr = "none";
                Class1.addressee = "a@example.com,";
                Class1.sendEmail(new string[1], new Class1.EmailParameter { smtp = "127.0.0.1", sende = "logger@example.com", pwd = "pw", topic = "t" }, Class1.EAlist, false);
                Assert.True(Harness.WaitFor(() => !Class1.sending && boxes.Saw(Language.LNG_EmailFailed), 60));
            }
        }
    }
}
