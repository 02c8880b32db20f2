// Stand-in for the USB temperature/humidity data logger, which cannot be had here. Run behind socat,
// which gives it a serial port:
//   socat pty,raw,echo=0,link=/tmp/ttyLOGGER EXEC:"mono LoggerStandIn.exe --port /tmp/ttyLOGGER ..."
// It reads host frames on standard input, answers on standard output (only frames whose checksum is
// right), and keeps its own state, which the host's writes change. While it runs its port stands
// under HKLM\HARDWARE\DEVICEMAP\SERIALCOMM as \Device\Silabser0, as a plugged-in logger would.
//
// Options: --port PATH  --model RC4old|RC4|RC4HA|RC4HC|RC5  --station N  --interval SECONDS
//          --start yyyyMMddHHmmss  --status N  --readings FILE  --clock-offset SECONDS
//          --clock-lost 1 (the clock bytes read 0 until the host sets the clock)
// (no colons: socat's address syntax reserves them)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Mono.Unix;
using Mono.Unix.Native;

namespace LoggerStandIn
{
    class Program
    {
        const string ValueName = "\\Device\\Silabser0";
        const string KeyPath = "HARDWARE\\DEVICEMAP\\SERIALCOMM";
        const byte PERMIT = 0x13, PROHIBIT = 0x31;

        static string model = "RC4HC";
        static byte station = 1;
        static int intH = 0, intM = 1, intS = 0;
        static DateTime start = DateTime.Now.AddHours(-5);
        static byte status = 1;
        static List<short[]> readings = new List<short[]>();
        static double clockOffset = 0;
        static bool clockLost;
        static DateTime lastOnline = DateTime.Now;
        static short upT = 400, lowT = -100, humUp = 900, humLow = 100;
        static byte stopKey = PERMIT, delay = 0, tone = PERMIT, alarm = 0, unit = PROHIBIT, calT = 0, humCal = 0;
        static byte[] user = new byte[100], number = new byte[10];
        static Stream output;

        static bool OldModel { get { return model == "RC4old"; } }
        static bool Humidity { get { return model == "RC4HA" || model == "RC4HC"; } }
        static int PageSize { get { return model == "RC5" ? 500 : 100; } }

        static int Main(string[] args)
        {
            string port = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--port": port = v; break;
                    case "--model": model = v; break;
                    case "--station": station = byte.Parse(v); break;
                    case "--interval":
                        int seconds = int.Parse(v);
                        intH = seconds / 3600; intM = seconds / 60 % 60; intS = seconds % 60;
                        break;
                    case "--start": start = DateTime.ParseExact(v, "yyyyMMddHHmmss", CultureInfo.InvariantCulture); break;
                    case "--status": status = byte.Parse(v); break;
                    case "--readings": readings = Load(v); break;
                    case "--clock-offset": clockOffset = double.Parse(v, CultureInfo.InvariantCulture); break;
                    case "--clock-lost": clockLost = v == "1"; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (Array.IndexOf(new[] { "RC4old", "RC4", "RC4HA", "RC4HC", "RC5" }, model) < 0)
            {
                Console.Error.WriteLine("unknown model " + model);
                return 2;
            }
            if (port != null)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath))
                    key.SetValue(ValueName, port);
                new Thread(() =>
                {
                    UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGHUP) });
                    Unregister();
                    Environment.Exit(0);
                }) { IsBackground = true }.Start();
            }
            output = Console.OpenStandardOutput();
            Serve(Console.OpenStandardInput());
            if (port != null)
                Unregister();
            return 0;
        }

        static void Unregister()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath, true))
                if (key != null) key.DeleteValue(ValueName, false);
        }

        // One reading a line: temperature, and humidity on the HA/HC models, in degrees / %RH.
        static List<short[]> Load(string file)
        {
            List<short[]> list = new List<short[]>();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(new[] { ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                short[] r = new short[2];
                for (int i = 0; i < Math.Min(2, parts.Length); i++)
                    r[i] = (short)Math.Round(double.Parse(parts[i], CultureInfo.InvariantCulture) * 10);
                list.Add(r);
            }
            return list;
        }

        static int FrameLength(List<byte> b)
        {
            if (b[0] == 0xCC) return 5;
            if (b.Count < 3) return 0;
            switch (b[2])
            {
                case 0x05: return OldModel ? 19 : 25;
                case 0x07: return 12;
                case 0x09: return 105;
                case 0x0B: return 15;
                default: return 5;
            }
        }

        static void Serve(Stream input)
        {
            List<byte> buffer = new List<byte>();
            byte[] chunk = new byte[512];
            int n;
            while ((n = input.Read(chunk, 0, chunk.Length)) > 0)
            {
                for (int i = 0; i < n; i++) buffer.Add(chunk[i]);
                while (buffer.Count > 0)
                {
                    if (buffer[0] != 0xCC && buffer[0] != 0x33) { buffer.RemoveAt(0); continue; }
                    int len = FrameLength(buffer);
                    if (len == 0 || buffer.Count < len) break;
                    byte[] frame = buffer.GetRange(0, len).ToArray();
                    buffer.RemoveRange(0, len);
                    if (Sum(frame, len - 1) == frame[len - 1])
                        Answer(frame);
                }
            }
        }

        static byte Sum(byte[] b, int count)
        {
            int s = 0;
            for (int i = 0; i < count; i++) s += b[i];
            return (byte)s;
        }

        static void Reply(params byte[] body)
        {
            byte[] r = new byte[body.Length + 1];
            body.CopyTo(r, 0);
            r[body.Length] = Sum(body, body.Length);
            output.Write(r, 0, r.Length);
            output.Flush();
        }

        static DateTime Clock { get { return DateTime.Now.AddSeconds(clockOffset); } }

        static void PutTime(byte[] b, int at, DateTime t)
        {
            b[at] = (byte)(t.Year >> 8); b[at + 1] = (byte)t.Year; b[at + 2] = (byte)t.Month; b[at + 3] = (byte)t.Day;
            b[at + 4] = (byte)t.Hour; b[at + 5] = (byte)t.Minute; b[at + 6] = (byte)t.Second;
        }

        static void Put16(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 8); b[at + 1] = (byte)v;
        }

        static short Get16(byte[] b, int at)
        {
            return (short)((b[at] << 8) | b[at + 1]);
        }

        static void Answer(byte[] f)
        {
            if (f[0] == 0xCC)
            {
                if (f[2] == 0x0A) { lastOnline = Clock; Reply(0x55, 0xA5); }
                else if (f[2] == 0x06) Reply(Settings());
                return;
            }
            if (f[1] != station) return;
            switch (f[2])
            {
                case 0x05:
                    intH = f[4]; intM = f[5]; intS = f[6];
                    upT = Get16(f, 7); lowT = Get16(f, 9);
                    station = f[11]; stopKey = f[12]; delay = f[13]; tone = f[14]; alarm = f[15]; unit = f[16]; calT = f[17];
                    if (Humidity) { humUp = Get16(f, 18); humLow = Get16(f, 20); humCal = f[23]; }
                    Reply(0x55, 0xA0);
                    break;
                case 0x07:
                    DateTime set = new DateTime((f[4] << 8) | f[5], f[6], f[7], f[8], f[9], f[10]);
                    clockOffset = (set - DateTime.Now).TotalSeconds;
                    clockLost = false;
                    Reply(0x55, 0xA3);
                    break;
                case 0x09:
                    Array.Copy(f, 4, user, 0, 100);
                    Reply(0x55, 0xAB);
                    break;
                case 0x0B:
                    Array.Copy(f, 4, number, 0, 10);
                    Reply(0x55, 0xA7);
                    break;
                case 0x08:
                    status = 2;
                    Reply(0x55, 0xAA);
                    break;
                case 0x01:
                    byte[] head = new byte[10];
                    head[0] = 0x55;
                    Put16(head, 1, readings.Count);
                    PutTime(head, 3, start);
                    Reply(head);
                    break;
                case 0x02:
                    Reply(Page(f[3]));
                    break;
            }
        }

        static byte[] Settings()
        {
            byte[] b = new byte[OldModel ? 153 : 159];
            b[0] = 0x55;
            b[1] = station;
            switch (model)
            {
                case "RC4HA": b[3] = 0x29; break;
                case "RC4HC": b[3] = 0x2A; break;
                case "RC5": b[3] = 0x32; break;
                default: b[3] = 0x28; break;
            }
            b[5] = (byte)intH; b[6] = (byte)intM; b[7] = (byte)intS;
            Put16(b, 8, upT);
            Put16(b, 10, lowT);
            PutTime(b, 12, lastOnline);
            b[19] = status;
            PutTime(b, 20, start);
            b[27] = stopKey;
            Put16(b, 29, readings.Count);
            if (!clockLost) PutTime(b, 31, Clock);
            Array.Copy(user, 0, b, 38, 100);
            Array.Copy(number, 0, b, 138, 10);
            b[148] = delay; b[149] = tone; b[150] = alarm; b[151] = unit; b[152] = calT;
            if (!OldModel)
            {
                Put16(b, 153, humUp);
                Put16(b, 155, humLow);
                b[158] = humCal;
            }
            return b;
        }

        static byte[] Page(int page)
        {
            int first = page * PageSize;
            int count = Math.Max(0, Math.Min(PageSize, readings.Count - first));
            int size = Humidity ? 4 : 2;
            byte[] b = new byte[1 + count * size];
            b[0] = 0x55;
            for (int i = 0; i < count; i++)
            {
                Put16(b, 1 + i * size, readings[first + i][0]);
                if (Humidity) Put16(b, 3 + i * size, readings[first + i][1]);
            }
            return b;
        }
    }
}
