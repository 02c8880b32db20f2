// Stand-in for System.IO.Ports.SerialPort, compiled into the program: Mono on Linux never raises
// DataReceived, throws on ReceivedBytesThreshold and cannot open a pseudo-terminal. This class keeps
// only the members the program calls. The port is the device node named by PortName (for the
// logger stand-in, the pty that socat makes); a reader thread raises DataReceived as bytes arrive.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace System.IO.Ports
{
    public enum Parity { None }

    public enum StopBits { One }

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialPort : IDisposable
    {
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int fd; public short events; public short revents; }

        const int O_RDWR = 2, O_NOCTTY = 0x100, POLLIN = 1;

        // One open port: its descriptor and the reader that serves it.
        class Session { public int Fd; public volatile bool Stop; public Thread Reader; }

        private Session session;
        private readonly List<byte> received = new List<byte>();

        // The line settings are kept: a pty has no baud rate or framing.
        public int BaudRate { get; set; } = 9600;
        public StopBits StopBits { get; set; }
        public int DataBits { get; set; } = 8;
        public Parity Parity { get; set; }
        public string PortName { get; set; } = "COM1";
        public bool DtrEnable { get; set; }
        public int ReceivedBytesThreshold { get; set; } = 1;
        public bool IsOpen { get { return session != null; } }

        public event SerialDataReceivedEventHandler DataReceived;

        public void Open()
        {
            if (session != null) throw new InvalidOperationException("The port is already open.");
            int fd = open(PortName, O_RDWR | O_NOCTTY);
            if (fd < 0) throw new IOException("Cannot open " + PortName + " (errno " + Marshal.GetLastWin32Error() + ")");
            lock (received) received.Clear();
            Session s = new Session { Fd = fd };
            s.Reader = new Thread(() => ReadLoop(s)) { IsBackground = true };
            session = s;
            s.Reader.Start();
        }

        private void ReadLoop(Session s)
        {
            PollFd[] fds = new PollFd[1];
            byte[] buf = new byte[4096];
            while (!s.Stop)
            {
                fds[0].fd = s.Fd; fds[0].events = POLLIN; fds[0].revents = 0;
                if (poll(fds, 1, 20) <= 0 || s.Stop) continue;
                int n = (int)read(s.Fd, buf, (IntPtr)buf.Length);
                if (n <= 0) { Thread.Sleep(20); continue; }
                lock (received)
                {
                    for (int i = 0; i < n; i++) received.Add(buf[i]);
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null) handler(this, new SerialDataReceivedEventArgs());
            }
        }

        public void Close()
        {
            Session s = session;
            if (s == null) return;
            session = null;
            s.Stop = true;
            // The reader is joined unless Close runs inside its own DataReceived handler.
            if (Thread.CurrentThread != s.Reader) s.Reader.Join();
            close(s.Fd);
        }

        public void Dispose()
        {
            Close();
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            Session s = session;
            if (s == null) throw new InvalidOperationException("The port is closed.");
            byte[] part = new byte[count];
            Array.Copy(buffer, offset, part, 0, count);
            if ((int)write(s.Fd, part, (IntPtr)count) != count) throw new IOException("Write to " + PortName + " failed.");
        }

        public int BytesToRead
        {
            get { lock (received) return received.Count; }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                int n = Math.Min(count, received.Count);
                received.CopyTo(0, buffer, offset, n);
                received.RemoveRange(0, n);
                return n;
            }
        }

        public void DiscardInBuffer()
        {
            lock (received) received.Clear();
        }

        public void DiscardOutBuffer()
        {
        }

        // As .NET does on Windows: the values under HKLM\HARDWARE\DEVICEMAP\SERIALCOMM.
        public static string[] GetPortNames()
        {
            List<string> names = new List<string>();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM"))
            {
                if (key != null)
                    foreach (string value in key.GetValueNames())
                        names.Add((string)key.GetValue(value));
            }
            return names.ToArray();
        }
    }
}
