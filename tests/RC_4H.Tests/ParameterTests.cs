extern alias app;
using System;
using System.IO;
using System.Text;
using Xunit;
using Class1 = app::RC_4H.Class1;
using Comm = app::RC_4H.Comm;
using FrmMain = app::RC_4H.FrmMain;
using FrmParameter = app::RC_4H.FrmParameter;
using Language = app::RC_4H.Language;

namespace RC_4H.Tests
{
    /// <summary>Job 3: the parameter view, wired to Comm as FrmMain wires it, against the stand-in.</summary>
    public class ParameterTests
    {
        /// <summary>
        /// The function given to the test calls comm.Connection() each time, so it returns what the
        /// logger holds after the handlers ran, not what the view shows.
        /// </summary>
        private static void withView(string options, Action<FrmMain, FrmParameter, Boxes, Func<byte[]>> test)
        {
            using (new Logger(options))
            using (Boxes boxes = new Boxes())
            {
                FrmMain main = Harness.Start(Path.Combine(Harness.NewFolder(), "RC4H.sdf"));
                try
                {
                    Harness.Click(main, "connectDataLogger");
                    Harness.Click(main, "parameteSet");
                    Comm comm = Harness.Field<Comm>(main, "comm1");
                    // What the logger holds now: its next settings block.
                    test(main, main.frmP, boxes, () => { Assert.True(comm.Connection()); return Comm.property; });
                }
                finally
                {
                    Harness.Stop(main);
                }
            }
        }

        [Fact]
        public void Save_clock_device_number_and_user_information_reach_the_logger()
        {
            withView("--model RC4HA --station 1 --clock-offset 3600", (main, view, boxes, logger) =>
            {
                Assert.Equal(Language.LNG_RC4HA, Class1.Model);
                view.numStation.Value = 9;
                view.numHour.Value = 0;
                view.numMinute.Value = 5;
                view.numSecond.Value = 30;
                view.numUpT.Value = 30.5m;
                view.numLowT.Value = -5.5m;
                view.numUpH.Value = 80;
                view.numLowH.Value = 20.5m;
                view.cboTone.SelectedIndex = 1;
                Harness.Call(view, "btnSave_Click", null, EventArgs.Empty);
                Assert.True(boxes.Saw(Language.LNG_SetParameterSuccessful));
                Assert.Equal("9", view.numStation.Value.ToString());

                view.txtID.Text = "DEV-42";
                Harness.Call(view, "btnID_Click", null, EventArgs.Empty);
                view.txtUser.Text = "Cold room 3";
                Harness.Call(view, "btnUser_Click", null, EventArgs.Empty);
                Harness.Call(view, "btnClock_Click", null, EventArgs.Empty);
                Assert.Equal("Cold room 3", view.txtUser.Text);

                byte[] p = logger();
                Assert.Equal(9, p[1]);
                Assert.Equal(new byte[] { 0, 5, 30 }, new[] { p[5], p[6], p[7] });
                // Limits are stored as signed 16-bit tenths, high byte first. 30.5 gives 305 =
                // 0x0131, and -5.5 gives -55 = 0xFFC9.
                Assert.Equal(new byte[] { 0x01, 0x31, 0xFF, 0xC9 }, new[] { p[8], p[9], p[10], p[11] });
                // Humidity limits use the same scaling: 80 gives 800 = 0x0320, and 20.5 gives 205
                // = 0x00CD.
                Assert.Equal(new byte[] { 0x03, 0x20, 0x00, 0xCD }, new[] { p[153], p[154], p[155], p[156] });
                Assert.Equal(0x31, p[149]);
                // The device number has a 10-byte field at 138 and the user information a 100-byte
                // field at 38, both padded with zero bytes.
                Assert.Equal("DEV-42", Encoding.ASCII.GetString(p, 138, 10).TrimEnd('\0'));
                Assert.Equal("Cold room 3", Encoding.ASCII.GetString(p, 38, 100).TrimEnd('\0'));
                DateTime clock = new DateTime(p[31] * 256 + p[32], p[33], p[34], p[35], p[36], p[37]);
                Assert.True(Math.Abs((clock - DateTime.Now).TotalSeconds) < 30);
            });
        }

        [Fact]
        public void A_device_number_over_ten_bytes_and_an_upper_limit_below_the_lower_are_refused()
        {
            withView("--model RC4", (main, view, boxes, logger) =>
            {
                // Eleven characters, one more than the 10-byte device number field holds.
                view.txtID.Text = "ABCDEFGHIJK";
                Harness.Call(view, "btnID_Click", null, EventArgs.Empty);
                Assert.True(boxes.Saw(Language.LNG_IDLength));

                // An upper temperature limit below the lower one must make the save show
                // LNG_LimitError.
                view.numUpT.Value = -10;
                view.numLowT.Value = 10;
                Harness.Call(view, "btnSave_Click", null, EventArgs.Empty);
                Assert.True(boxes.Saw(Language.LNG_LimitError));

                Assert.DoesNotContain(Language.LNG_IDSetSuccess, boxes.Texts);
                Assert.DoesNotContain(Language.LNG_SetParameterSuccessful, boxes.Texts);
                byte[] p = logger();
                // Neither handler wrote anything. The device number field is still empty, and the
                // upper temperature limit is still 0x0190 = 400, that is 40.0.
                Assert.Equal(0, p[138]);
                Assert.Equal(new byte[] { 0x01, 0x90 }, new[] { p[8], p[9] });
            });
        }
    }
}
