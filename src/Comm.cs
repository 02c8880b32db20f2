/*
 * Talks to a data logger over a serial port and turns its replies into flags, device settings and
 * a table of readings. Each command method clears the shared receive buffer, sets the static task
 * code, writes a checksummed frame and sleeps, retrying until the DataReceived handler sets that
 * command's success flag. The handler appends incoming bytes to the buffer and uses task to choose
 * how to parse them. Connection must succeed first, because it fills property, whose byte 1 is
 * sent in every later command. The download is a chain: uprequest sizes it, then each accepted
 * packet starts a new thread that asks for the next packet.
 */
using System;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Data;
using System.IO.Ports ;
using System.Text;  

namespace RC_4H
{
    /// <summary>
    /// Description of Comm.
    /// </summary>
    class Comm
    {

        #region 局部变量
        /// <summary>
        /// The port is supplied by the caller. Every command method opens it when closed and closes
        /// it before returning.
        /// </summary>
        private SerialPort sp1;

        /// <summary>
        /// Thread started by the receive handler after each accepted download packet, to request
        /// the next packet.
        /// </summary>
        public Thread mythread;
        #region 流信号检测
        /// <summary>
        /// Static, so every Comm instance shares one receive buffer. Each command clears it before
        /// sending, so a reply always starts at index 0, which the handler's fixed offsets rely on.
        /// </summary>
        private static List<byte> buffer = new List<byte>(4096);
        #endregion

        #region 击握指示灯
        /// <summary>
        /// 击握指示灯
        /// </summary>
        public static bool IsHands = false;
        /// <summary>
        /// 任务指示灯
        /// </summary>
        public static int task = 0;

        public static string ComName = "";
        #endregion

        #region 子进程
        /// <summary>
        /// 子进程
        /// </summary>
        public static FrmProgress pro1 = new FrmProgress();
        #endregion

        /// <summary>
        /// 出否连接状态
        /// </summary>
        public static bool isconnection;
        /// <summary>
        /// 获取设备属性
        /// </summary>
        public static byte[] property;

        public static bool StopRecord = false;

        public static bool SetClock = false;

        public static bool AutoClock = false;

        public static bool IsClock = false;

        public static bool IsId = false;

        public static bool IsUser = false;

        public static bool IsParameter = false;

        public static bool IsDataSum = false;

        /// <summary>
        /// Number of packets the download needs, rounded up. For example, 250 records at 100 per
        /// packet gives 3.
        /// </summary>
        public static int upsum = 0;
        /// <summary>
        /// Records in the last, partial packet, or 0 when the record count divides evenly by
        /// datapacket.
        /// </summary>
        public static int singular = 0;
        /// <summary>
        /// Records per download packet, set from the model reply in Connection: 100, or 500 for
        /// LNG_RC5.
        /// </summary>
        public static int datapacket = 0;
        /// <summary>
        /// One flag per packet, sized in the upload-request reply. The receive handler sets entry n
        /// when packet n passes its checksum, and upload polls it to stop retrying.
        /// </summary>
        public static bool[] upsucess;
        /// <summary>
        /// When set, stops the download chain. It is raised after the last packet, after three
        /// failed tries, or on a port error.
        /// </summary>
        public static bool upstop = false;
        /// <summary>
        /// Index of the next packet expected. It only advances on a packet with a valid checksum.
        /// </summary>
        public static int upnow = 0;
        public static DateTime StartTime;
        #region 下载进度条参数
        private long received_count = 0;
        /// <summary>
        /// Total record count reported by the device, from bytes 1 and 2 of the upload-request
        /// reply.
        /// </summary>
        public static int datasum = 0;
        public static bool isFrmdataShow = false;
        #endregion

        /// <summary>
        /// Must be assigned before uprequest runs. Decoded readings are appended to it, and
        /// uprequest clears it first.
        /// </summary>
        public static DataTable table_upload;

        /// <summary>
        /// 显示下载的数据
        /// </summary>
        public static bool bpro = false;

        public static bool bdata = false;

        /// <summary>
        /// Bytes per record: 2 for temperature only, or 4 for the LNG_RC4HA and LNG_RC4HC models,
        /// which add humidity.
        /// </summary>
        private int dataLen;

        #endregion
        /// <summary>
        /// Exact byte length the current download packet must reach: records × dataLen, plus one
        /// leading byte and one checksum byte.
        /// </summary>
        private int nowlen;

        /// <summary>
        /// Time of the first record, parsed from property. Each row's time is this value plus (id −
        /// 1) × Class1.Interval seconds.
        /// </summary>
        public DateTime startTime;

        public DateTime st;

        /// <summary>
        /// The Connection attempt number, 1 to 3. The handler expects a 160-byte reply on attempts
        /// 1 and 2, and a 154-byte reply on attempt 3.
        /// </summary>
        private int oldOrNewRC4;
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Comm(SerialPort sport)
        {
            sp1 = sport;
            // Replies are handled in comm_DataReceived, which the serial port raises on its own
            // thread, not on the caller's thread.
            sp1.DataReceived += new SerialDataReceivedEventHandler(comm_DataReceived);
        }
        #endregion
        #region 内存表
        private StringBuilder Builder = new StringBuilder();
	
        private delegate void SetValue(int nowvalue, int total1, int total2);
		
        private delegate void dfrm(DataTable t1);

        /// <summary>
        /// Builds an empty table whose shape matches what the download code fills. "num" is the
        /// key, "id" is the record number, and "time", "temp" and "hum" hold the decoded values.
        /// </summary>
        public DataTable CreateTable()
        {
            DataTable myDataTable = new DataTable("table1");

            DataColumn myDataColumn = new DataColumn();
            myDataColumn.DataType = System.Type.GetType("System.Int32");
            myDataColumn.ColumnName = "num";
            // "num" counts 0, 1, 2 … as rows are added, so the primary key never needs to be set
            // by hand.
            myDataColumn.AutoIncrement = true;
            myDataColumn.AutoIncrementSeed = 0;
            myDataColumn.AutoIncrementStep = 1;
            myDataTable.Columns.Add(myDataColumn);

            DataColumn myDataColumn1 = new DataColumn();
            myDataColumn1.DataType = System.Type.GetType("System.Int32");
            myDataColumn1.ColumnName = "id";
            myDataTable.Columns.Add(myDataColumn1);

            DataColumn myDataColumn2 = new DataColumn();
            myDataColumn2.DataType = System.Type.GetType("System.DateTime");
            myDataColumn2.ColumnName = "time";
            myDataTable.Columns.Add(myDataColumn2);

            DataColumn myDataColumn3 = new DataColumn();
            myDataColumn3.DataType = System.Type.GetType("System.Single");
            myDataColumn3.ColumnName = "temp";
            // Humidity and temperature may be left null. The temperature-only download path never
            // writes "hum".
            myDataColumn3.AllowDBNull = true;
            myDataTable.Columns.Add(myDataColumn3);

            DataColumn myDataColumn4 = new DataColumn();
            myDataColumn4.DataType = System.Type.GetType("System.Single");
            myDataColumn4.ColumnName = "hum";
            myDataColumn4.AllowDBNull = true;
            myDataTable.Columns.Add(myDataColumn4);

            DataColumn myDataColumn5 = new DataColumn();
            myDataColumn5.DataType = System.Type.GetType("System.Single");
            myDataColumn5.ColumnName = "pnum";
            myDataTable.Columns.Add(myDataColumn5);

            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = myDataColumn;
            myDataTable.PrimaryKey = PrimaryKeyColumns;

            return myDataTable;
        }
        #endregion

        #region 串口动作
        #region 握手
        /// <summary>
        /// 握手
        /// </summary>
        /// <returns></returns>
        public bool ShakeHands()
        {
            // Sends the handshake frame up to three times. It returns true as soon as the handler
            // sees 0xa5 in byte 1 of a reply, and it always closes the port.
            try
            {
                IsHands = false;
                byte[] data = new byte[5];
                for (int i = 1; i < 4; i++)
                {
                    if (IsHands) { break; }
                    task = 1;
                    // Leftover bytes from an earlier exchange would shift the reply and break the
                    // index-1 check.
                    buffer.Clear();
                    if (sp1.IsOpen == false) { sp1.Open(); }
                    data[0] = 0xcc;
                    data[1] = 0x00;
                    data[2] = 0x0a;
                    data[3] = 0x00;
                    // Fixed checksum: 0xcc + 0x00 + 0x0a + 0x00 = 204 + 10 = 214 = 0xd6, the low
                    // byte of the sum, as the other commands compute it at run time.
                    data[4] = 0xd6;
                    // Every command drops DTR and raises it again just before writing.
                    sp1.DtrEnable = false;
                    sp1.DtrEnable = true;
                    sp1.Write(data, 0, data.Length);
                    // The wait lets the handler set IsHands before the next pass checks it. A
                    // slower reply counts as a failure for this try.
                    Thread.Sleep(500);
                }
                if (IsHands)
                {
                    try
                    {
                        if (sp1.IsOpen) { sp1.Close(); }
                    }
                    catch (Exception) { }
                    return true;
                }
                else
                {
                     MessageBox.Show(Language.LNG_ConncetionFaild);
                    try
                    {
                        if (sp1.IsOpen) { sp1.Close(); }
                    }
                    catch (Exception) { }
                    return false;
                }

            }
            catch (Exception)
            {
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return false;
            } 
        }
        #endregion
        #region 测试传感器
        #region 连接
        /// <summary>
        /// 连接
        /// </summary>
        public bool Connection()
        {
            // Zeroes the old device properties in place first, so a failed attempt does not leave
            // stale bytes in the array.
            if ((property != null) && (property.Length > 0))
            {
                for (int x = 0; x <= property.Length - 1; x++)
                {
                    property[x] = 0x00;
                }
            }
            isconnection = false;
            // Three attempts. oldOrNewRC4 records each attempt number, and the handler uses it to
            // choose the expected reply length.
            for (int i = 1; i < 4; i++)
            {
                oldOrNewRC4 = i;
                if (isconnection) { break; }
                task = 2;
                buffer.Clear();
                if (sp1.IsOpen == false) { sp1.Open(); }
                byte[] data = new byte[5];
                int checksum = 0;
                data[0] = 0xcc;
                data[1] = 0x00;
                data[2] = 0x06;
                data[3] = 0x00;
                sp1.DtrEnable = false;
                // data[4] is still 0 here, so the sum covers only bytes 0 to 3. For example, 0xcc
                // + 0x06 = 210 = 0xd2 becomes the checksum.
                for (int m = 0; m < data.Length; m++)
                {
                    checksum = checksum + data[m];
                }
                checksum = checksum & 0xff;
                data[4] = Convert.ToByte(checksum);
                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                // A threshold of 1 raises DataReceived for each arriving chunk. The handler
                // accumulates the chunks in buffer until a full reply is present.
                sp1.ReceivedBytesThreshold = 1;

                // Drops any unread input so that only the reply to this frame reaches the handler.
                sp1.DiscardInBuffer();
                sp1.Write(data, 0, data.Length);
                Thread.Sleep(500);
            }
            if (isconnection)
            {
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return true;
            }
            else
            {
                MessageBox.Show(Language.LNG_ConncetionFaild);
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return false;
            }
        }
        #endregion


        #endregion
        #region 写入时钟
        /// <summary>
        ///写入时钟 
        /// </summary>
        /// <returns></returns>
        public bool WriteClock()
        {
            // Sends the PC's current local time as year (two bytes), month, day, hour, minute and
            // second, up to four times, until the handler sees 0xa3 in byte 1 of a reply.
            IsClock = false;
            task = 4;

            for (int i = 0; i < 4; i++)
            {
                if (IsClock) { break; }
                buffer.Clear();
                if (sp1.IsOpen == false) { sp1.Open(); }
                byte[] data = new byte[12];
                int checksum = 0;
                int y1, y2;
                // The year is split into a high byte (year / 256) and a low byte (year % 256). The
                // handler rebuilds the start year the same way from property[20] and property[21].
                y1 = System.DateTime.Now.Year / 256;
                y2 = System.DateTime.Now.Year % 256;
                data[0] = 0x33;
                // Byte 1 of every 0x33 command is property[1] from the Connection reply, so
                // Connection must have filled property first.
                data[1] = property[1];
                data[2] = 0x07;
                data[3] = 0x00;
                data[4] = Convert.ToByte(y1);
                data[5] = Convert.ToByte(y2);
                data[6] = Convert.ToByte(System.DateTime.Now.Month);
                data[7] = Convert.ToByte(System.DateTime.Now.Day);
                data[8] = Convert.ToByte(System.DateTime.Now.Hour);
                data[9] = Convert.ToByte(System.DateTime.Now.Minute);
                data[10] = Convert.ToByte(System.DateTime.Now.Second);
                sp1.DtrEnable = false;
                // The sum runs over all 12 bytes, but data[11] is still 0 then, so only bytes 0 to
                // 10 count.
                for (int k = 0; k < data.Length; k++)
                {
                    checksum = checksum + data[k];
                }
                checksum = checksum & 0xff;
                data[11] = Convert.ToByte(checksum);
                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();
                sp1.Write(data, 0, data.Length);
                Thread.Sleep(500);
            }
            if (IsClock)
            {
                MessageBox.Show(Language.LNG_ClockSuccess);
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return true;
            }
            else
            {
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return false;
            }
        }
        #endregion

        #region 设置用户ID号
        /// <summary>
        /// 设置ID号
        /// </summary>
        /// <returns></returns>
        public bool SetId(string userid)
        {
            // Writes the id string's bytes into the frame from offset 4, retrying up to four
            // times, until the handler sees 0xa7 in byte 1.
            IsId = false;
            task = 8;
            for (int i = 0; i < 4; i++)
            {
                if (IsId) { break; }
                buffer.Clear();
                if (sp1.IsOpen == false) { sp1.Open(); }
                byte[] data = new byte[15];
                int checksum = 0;
                data[0] = 0x33;
                data[1] = property[1];
                data[2] = 0x0B;
                data[3] = 0x00;
                // Encoding.GetEncoding(0) is the system's default code page. Bytes that are not
                // filled stay 0 and are still summed into the checksum.
                byte[] bytes = System.Text.Encoding.GetEncoding(0).GetBytes(userid);
                for (int n = 0; n <= bytes.Length - 1; n++)
                {
                    data[n + 4] = bytes[n];
                }
                sp1.DtrEnable = false;
                for (int k = 0; k < data.Length; k++)
                {
                    checksum = checksum + data[k];
                }
                checksum = checksum & 0xff;
                // The checksum goes in the last slot of the fixed 15-byte frame, whatever the
                // string's length.
                data[14] = Convert.ToByte(checksum);
                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();
                sp1.Write(data, 0, data.Length);
                Thread.Sleep(1000);
            }
            if (IsId)
            {
                MessageBox.Show(Language.LNG_IDSetSuccess);
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return true;
            }
            else
            {
                MessageBox.Show(Language.LNG_IDSetFailed);
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return false;
            }
        }
        #endregion
        #region 设置用户信息
        /// <summary>
        /// Same pattern as SetId, with a fixed 105-byte frame and task 5. Success is 0xab in byte 1
        /// of the reply.
        /// </summary>
        public bool SetUser(string strUser)
        {

            IsUser = false;
            task = 5;
            for (int i = 0; i < 4; i++)
            {
                if (IsUser) { break; }
                buffer.Clear();
                if (sp1.IsOpen == false) { sp1.Open(); }
                // The text starts at offset 4. The checksum is in byte 104, and the unused bytes
                // between are zero.
                byte[] data = new byte[105];
                int checksum = 0;
                data[0] = 0x33;
                data[1] = property[1];
                data[2] = 0x09;
                data[3] = 0x00;
                byte[] bytes = System.Text.Encoding.GetEncoding(0).GetBytes(strUser);
                for (int n = 0; n <= bytes.Length - 1; n++)
                {
                    data[n + 4] = bytes[n];
                }
                sp1.DtrEnable = false;
                for (int k = 0; k < data.Length; k++)
                {
                    checksum = checksum + data[k];
                }
                checksum = checksum & 0xff;
                data[104] = Convert.ToByte(checksum);
                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();
                sp1.Write(data, 0, data.Length);
                Thread.Sleep(500);
            }
            if (IsUser)
            {
                 MessageBox.Show(Language.LNG_InformationSuccess);
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return true;
            }
            else
            {
                MessageBox.Show(Language.LNG_SetUserFailed);
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return false;
            }
        }
        #endregion

        #region 停止记录
        /// <summary>
        ///停止记录 
        /// </summary>
        /// <returns></returns>
        public bool stopLogger()
        {
            // Sends the stop command, which has no payload, up to four times. Success is 0xaa in
            // byte 1 of the reply.
            StopRecord = false;
            task = 9;
            for (int i = 0; i < 4; i++)
            {
                if (StopRecord) { break; }
                buffer.Clear();
                if (sp1.IsOpen == false) { sp1.Open(); }
                byte[] data = new byte[5];
                int checksum = 0;
               
                data[0] = 0x33;
                data[1] = property[1];
                data[2] = 0x08;
                data[3] = 0x00;
               
                sp1.DtrEnable = false;
                for (int k = 0; k < data.Length; k++)
                {
                    checksum = checksum + data[k];
                }
                checksum = checksum & 0xff;
                data[4] = Convert.ToByte(checksum);
                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();
                sp1.Write(data, 0, data.Length);
                Thread.Sleep(500);
            }
            if (StopRecord)
            {
                MessageBox.Show(Language.LNG_StopSuccess);
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return true;
            }
            else
            {
                 MessageBox.Show(Language.LNG_StopFailed);
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return false;
            }
        }
        #endregion

        #region 设置参数
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="pinterval">记录间隔</param>
        /// <param name="plimitupT">温度限上限</param>
        /// <param name="plimitdownT">温度限下限</param>
        /// <param name="pdelay">延时启动</param>
        /// <param name="paddress">设备号</param>
        /// <param name="pstop">记录纪录存满停止记录</param>
        /// <param name="palarm">报警功能</param>
        /// <param name="pvoice">声音记录</param>
        /// <param name="punit">温度单位</param>
        /// <param name="pregulateT">温度调节</param>
        /// <param name="pLimitUpH">湿度限上限</param>
        /// <param name="plimitDownH">湿度限下限</param>
        /// <param name="pRegulateH">湿度调整</param>
        /// <returns></returns>
        public bool SetParameter(DateTime pinterval, float plimitupT, float plimitdownT, int pdelay, int paddress, int pstop, int palarm, int pvoice, int punit, float pregulateT, float pLimitUpH, float plimitDownH, float pRegulateH)
        {
            // Any exception in the loop, for example a port that cannot be opened or property
            // being null, ends in the failure message and returns false.
            try
            {
                IsParameter = false;
                task = 3;
                for (int i = 0; i < 4; i++)
                {
                    float tenths;
                    if (IsParameter) { break; }
                    buffer.Clear();
                    if (sp1.IsOpen == false) { sp1.Open(); }
                    int addbit;
                    // The frame length depends on the model name Connection stored. LNG_RC4 uses a
                    // 19-byte frame, and every other model uses 25 bytes with six extra bytes.
                    if (Class1.Model == Language.LNG_RC4)
                    {
                        addbit = 0;
                    }
                    else
                    {
                        addbit = 6;
                    }
                    byte[] data = new byte[19 + addbit];
                    int checksum = 0;
                    data[0] = 0x33;
                    data[1] = property[1];
                    data[2] = 0x05;
                    data[3] = 0x00;
                    data[4] = (byte)pinterval.Hour;
                    data[5] = (byte)pinterval.Minute;
                    data[6] = (byte)pinterval.Second;
                    // Limits are sent as tenths in two big-endian bytes. For example, 25.5 becomes
                    // 255, sent as 0x00 0xFF, and −5.0 becomes −50, sent as 0xFF 0xCE.
                    tenths = plimitupT * 10;
                    data[7] = (byte)((short)tenths >> 8);
                    data[8] = (byte)(short)tenths;
                    tenths = plimitdownT * 10;
                    data[9] = (byte)((short)tenths >> 8);
                    data[10] = (byte)(short)tenths;
                    data[11] = (byte)paddress;
                    data[12] = (byte)pstop;
                    data[13] = (byte)pdelay;
                    data[14] = (byte)pvoice;
                    data[15] = (byte)palarm;
                    data[16] = (byte)punit;
                    tenths = pregulateT * 10;
                    // The temperature adjustment is sent in tenths as a single byte, the low byte
                    // of the short.
                    data[17] = (byte)(short)tenths;
                    // Humidity values fill bytes 18 to 23 only for the two humidity models.
                    // LNG_RC_4 gets explicit zeros, and any other 25-byte model keeps the array's
                    // default zeros.
                    if (Class1.Model == Language.LNG_RC4HA || Class1.Model == Language.LNG_RC4HC)
                    {
                        tenths = pLimitUpH * 10;
                        data[18] = (byte)((short)tenths >> 8);
                        data[19] = (byte)(short)tenths;
                        tenths = plimitDownH * 10;
                        data[20] = (byte)((short)tenths >> 8);
                        data[21] = (byte)(short)tenths;
                        tenths = pRegulateH * 10;
                        data[22] = (byte)((short)tenths >> 8);
                        data[23] = (byte)(short)tenths;
                    }
                    else if(Class1.Model == Language.LNG_RC_4)
                    {
                        data[18] = 0x00;
                        data[19] = 0x00;
                        data[20] = 0x00;
                        data[21] = 0x00;
                        data[22] = 0x00;
                        data[23] = 0x00;
                    }                   
                    sp1.DtrEnable = false;
                    // The sum includes the checksum slot itself, which is still 0 at this point.
                    // For a 25-byte frame this covers bytes 0 to 24, with the result stored in
                    // byte 24.
                    for (int k = 0; k <= (18 + addbit); k++)
                    {
                        checksum = checksum + data[k];
                    }
                    checksum = checksum & 0xff;
                    data[18 + addbit] = Convert.ToByte(checksum);
                    sp1.DtrEnable = true;
                    sp1.DiscardOutBuffer();
                    sp1.ReceivedBytesThreshold = 1;
                    sp1.DiscardInBuffer();
                    sp1.Write(data, 0, data.Length);
                    Thread.Sleep(500);
                }
                if (IsParameter)
                {
                    // Re-reads the device properties after a successful write. Connection shows
                    // its own failure message and closes the port if it does not get a reply.
                    Connection();
                    try
                    {
                        if (sp1.IsOpen) { sp1.Close(); }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(Language.LNG_SetParameterSuccessful);
                        return true;
                    }
                    MessageBox.Show(Language.LNG_SetParameterSuccessful);
                    return true;
                }
                else
                {
                    MessageBox.Show(Language.LNG_SetParameterFailed);
                    try
                    {
                        if (sp1.IsOpen) { sp1.Close(); }
                    }
                    catch (Exception) { }
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Language.LNG_SetParameterFailed);
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return false;
            }
           
        }
        #endregion
        #region 上传
        #region 上传请求
        /// <summary>
        /// 上传请求
        /// </summary>
        /// <returns></returns>
        public bool uprequest()
        {
            // Asks the device how many records it holds. On a valid 11-byte reply the handler
            // sizes the download (upsum, singular, upsucess), resets upnow and upstop, and reads
            // the start time and interval from property.
            IsDataSum = false;
            // Readings from any earlier download are removed, so row ids restart at 1.
            if (table_upload.Rows.Count > 0) { table_upload.Clear(); }
            for (int i = 1; i < 4; i++)
            {
                if (IsDataSum) { break; }
                task = 6;
                buffer.Clear();
                if (sp1.IsOpen == false) { sp1.Open(); }
                byte[] data = new byte[5];
                int checksum = 0;
                data[0] = 0x33;
                // property[1] must already be filled by Connection, or this line throws outside
                // any try block.
                data[1] = property[1];
                data[2] = 0x01;
                data[3] = 0x00;
                sp1.DtrEnable = false;
                for (int m = 0; m < data.Length; m++)
                {
                    checksum = checksum + data[m];
                }
                checksum = checksum & 0xff;
                data[4] = Convert.ToByte(checksum);
                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;

                sp1.DiscardInBuffer();
                sp1.Write(data, 0, data.Length);
                Thread.Sleep(500);
            }
            if (IsDataSum)
            {
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return true;
            }
            else
            {
                MessageBox.Show(Language.LNG_UploadFaild);
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
                return false;
            }
        }
        #endregion
        #region 下载
        /// <summary>
        /// Thread entry for packet n. It returns at once if the download is stopped or packet n has
        /// already arrived. Otherwise it sends the request up to three times.
        /// </summary>
        public void upload(object  n)
        {
            // The chain ends here once the last packet has set upstop.
            if (upstop)
            {
                Thread.Sleep(1000); return;
            }
            for (int i = 0; i <= 2; i++)
            {
                if (upstop | upsucess[(int)n]) { return; }
                upcommand((int)n);
                Thread.Sleep(500);
            }
            // After three unanswered requests the whole download is stopped and the failure is
            // reported.
            if (!upsucess[(int)n])
            {
                MessageBox.Show(Language.LNG_UploadFaild);
              
                upstop = true;
                Thread.Sleep(1000);
            }
        }
        #endregion
        #region 下载命令
        /// <summary>
        /// 下载命令
        /// </summary>
        /// <param name="i"></param>
        private void upcommand(int i)
        {
            // Sends the request for packet i. The reply is checked and stored by the handler's
            // case 7, which is selected by task 7.
            try
            {
                task = 7;
                buffer.Clear();
                if (sp1.IsOpen == false) { sp1.Open(); }
                byte[] data = new byte[5];
                int checksum = 0;
                data[0] = 0x33;
                data[1] = property[1];
                data[2] = 0x02;
                // The packet index goes in byte 3 as a single byte, and it is part of the
                // checksum.
                data[3] = (byte)i;
                sp1.DtrEnable = false;
                for (int m = 0; m < data.Length; m++)
                {
                    checksum = checksum + data[m];
                }
                checksum = checksum & 0xff;
                data[4] = Convert.ToByte(checksum);
                sp1.DtrEnable = true;
                sp1.DiscardOutBuffer();
                sp1.ReceivedBytesThreshold = 1;
                sp1.DiscardInBuffer();
                sp1.Write(data, 0, data.Length);
                Thread.Sleep(500);
            }
            catch (Exception)
            {
                // On a port error the download is abandoned: the flags tell the rest of the
                // program, and the port is closed and disposed, so it cannot be reopened through
                // sp1.
                upstop = true;
                isconnection = false;
                Class1.upLoadInterrupt = true;
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); sp1.Dispose(); }
                }
                catch (Exception)
                {
                    try
                    {
                        sp1.Dispose();
                    }
                    catch (Exception) { }
                }
                
                MessageBox.Show(Language.LNG_UpLoadError);
                Thread.Sleep(1000);
            }
        }
        #endregion
        #endregion
        #endregion
        #region 接收串口数据
        #region 串口数据处理
        /// <summary>
        /// 接收串口数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comm_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs once for each chunk of bytes the port raises. Any exception closes the port,
            // and during an upload it also stops the download.
            try
            {
                int n = sp1.BytesToRead; 	//先记录下来，避免某种原因，缓冲区的长度变化
                byte[] buf = new byte[n]; 	//声明一个临时数组存储当前来的串口数据
                received_count += n;		//增加接收计数

                sp1.Read(buf, 0, n); 		//读取缓冲数据
                buffer.AddRange(buf); 		//追加存储数据
                #region 数据处理
                // task is set by whichever command wrote last, so a late reply to an earlier
                // command is parsed by the current command's rules.
                switch (task)
                {
                    case (1):
                        #region 接收击握返回3字节数据,若击握返回正常，击握发光二极管闪烁
                        // For the acknowledgement-style tasks, the reply is judged once three
                        // bytes are present, by byte 1 alone, without a checksum.
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xa5) { IsHands = true; }
                        }
                        #endregion
                        break;
                    case (2):
                        #region 测试传感器
                        #region 操作
                        int addbit;
                        // Attempts 1 and 2 expect a 160-byte reply, and attempt 3 expects a
                        // 154-byte reply (addbit 6).
                        if (oldOrNewRC4 < 3)
                        { addbit = 0; }
                        else
                        {
                            addbit = 6;
                        }
                        if (buffer.Count >= 160 - addbit)
                        {
                            int checksum = 0;
                            // The checksum is the byte sum of everything before the last byte. For
                            // example, a 160-byte reply sums bytes 0 to 158 and compares the low 8
                            // bits with byte 159.
                            for (int x = 0; x <= 158 - addbit; x++)
                            {
                                checksum = checksum + buffer[x];
                            }
                            // A reply counts only if byte 0 is 0x55 and the checksum matches.
                            // Otherwise the handler waits for more bytes or for the next attempt.
                            if ((buffer[159 - addbit] == checksum % 256) && buffer[0] == 0x55)
                            {
                                isconnection = true;
                                // property takes the whole buffer, which can be longer than the
                                // expected reply if extra bytes arrived. Later code reads fixed
                                // offsets such as 1, 5–7 and 20–26.
                                property = new byte[buffer.Count];
                                for (int i = 0; i < property.Length; i++)
                                {
                                    property[i] = 0x00;
                                }
                                buffer.CopyTo(property);
                                // On attempts 1 and 2, byte 3 selects the model, record size,
                                // packet size and capacity. Unknown values fall back to LNG_RC_4.
                                if (oldOrNewRC4 < 3)
                                {
                                    switch (property[3])
                                    {
                                        case (0x28):
                                            Class1.Model = Language.LNG_RC_4;
                                            dataLen = 2;
                                            datapacket = 100;
                                            Class1.RecordingCapacity = 16000;
                                            break;
                                        case (0x29):
                                            Class1.Model = Language.LNG_RC4HA;
                                            dataLen = 4;
                                            datapacket = 100;
                                            Class1.RecordingCapacity = 8000;
                                            break;
                                        case (0x2A):
                                            Class1.Model = Language.LNG_RC4HC;
                                            dataLen = 4;
                                            datapacket = 100;
                                            Class1.RecordingCapacity = 16000;
                                            break;
                                        case (0x32):
                                            Class1.Model = Language.LNG_RC5;
                                            dataLen = 2;
                                            Class1.RecordingCapacity = 32000;
                                            datapacket = 500;
                                            break;
                                        default:
                                            Class1.Model = Language.LNG_RC_4;
                                            dataLen = 2;
                                            datapacket = 100;
                                            Class1.RecordingCapacity = 16000;
                                            break;
                                    }
                                }
                                else
                                {
                                    // A reply that only fits the shorter, attempt-3 length is
                                    // always treated as LNG_RC4. SetParameter then uses that
                                    // model's 19-byte frame.
                                    Class1.Model = Language.LNG_RC4;
                                    dataLen = 2;
                                    datapacket = 100;
                                    Class1.RecordingCapacity = 16000;
                                }



                            }
                        }
                        #endregion
                        #endregion
                        break;

                    case (3):
                        #region 设置参数
                        #region 接收设置参数表示正确指示灯亮起
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xa0) { IsParameter = true; }
                        }
                        #endregion
                        #endregion
                        break;
                    case (4):
                        #region 设置时钟
                        #region 接收设置时钟正确指示灯亮起
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xa3) { IsClock = true; }
                        }
                        #endregion
                        #endregion
                        break;
                    case (5):
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xab) { IsUser = true; }
                        }

                        break;
                    case (6):
                        #region 上传数据请求
                        // The upload-request reply is 11 bytes, with the checksum in byte 10 over
                        // bytes 0 to 9.
                        if (buffer.Count >= 11)
                        {
                            int checksum = 0;
                            for (int i = 0; i <= 9; i++)
                            {
                                checksum = checksum + buffer[i];
                            }
                            if (buffer[10] == checksum % 256)
                            {
                                IsDataSum = true;
                                // Big-endian record count. For example, 0x01 0x2C gives 300, so
                                // with 100 per packet upsum is 3 and singular is 0. With 250
                                // records, upsum is 3 and singular is 50.
                                datasum = buffer[1] * 256 + buffer[2];
                                upsum = datasum / datapacket;
                                singular = datasum % datapacket;
                                if (singular > 0) { upsum = upsum + 1; }
                                upsucess = new bool[upsum];
                                for (int i = 0; i < upsum; i++)
                                {
                                    upsucess[i] = false;
                                }
                                upnow = 0;
                                upstop = false;
                                try
                                {
                                    // The start time is assembled from property: year from bytes
                                    // 20–21, then month, day, hour, minute and second. If parsing
                                    // fails, TryParse leaves startTime at DateTime.MinValue.
                                    DateTime.TryParse(property[20] * 256 + property[21] + "-" + property[22] + "-" + property[23] + " " + property[24] + ":" + property[25] + ":" + property[26], Class1.cultureInfoUS, DateTimeStyles.None, out this.startTime);
                                }
                                catch (Exception)
                                {
                                    // The fixed fallback is used only when building the string
                                    // throws, such as when property is shorter than 27 bytes.
                                    DateTime.TryParse("2001-01-01 01:00:00", Class1.cultureInfoUS, DateTimeStyles.None, out this.startTime);
                                }
                                // The interval in seconds comes from hours, minutes and seconds in
                                // property bytes 5 to 7. For example, 0, 5, 0 gives 300.
                                Class1.Interval = property[5] * 3600 + property[6] * 60 + property[7];
                            }
                        }
                        #endregion
                        break;
                    case (7):
                        #region 下载数据
                        int sum = 0;
                        // Packets that arrive after the last one is accepted are ignored.
                        if (upnow < upsum)
                        {
                            // Only the final packet can be short. With 250 records, datapacket 100
                            // and dataLen 2, packets 0 and 1 need 202 bytes and packet 2 needs 50
                            // × 2 + 2 = 102 bytes.
                            if (upnow == upsum - 1 & singular > 0)
                            {
                                nowlen = singular * dataLen + 2;
                            }
                            else
                            {
                                nowlen = datapacket * dataLen + 2;
                            }

                            // The length must match exactly. Partial chunks wait in buffer, and a
                            // reply that overshoots is never accepted, so upload's next try clears
                            // the buffer and asks again.
                            if (buffer.Count == nowlen)
                            {
                                byte[] data = new byte[nowlen];
                                buffer.CopyTo(data);
                                // The sum covers every byte except the last, which holds the
                                // checksum.
                                for (int i = 0; i <= (nowlen - 2); i++)
                                {
                                    sum = sum + data[i];
                                }
                                if (data[nowlen - 1] == sum % 256)
                                {
                                    upsucess[upnow] = true;
                                    upnow = upnow + 1;
                                    if(Class1.Model ==Language.LNG_RC4HA||Class1.Model ==Language.LNG_RC4HC)
                                    {
                                        // Records start at byte 1 and step by dataLen, up to
                                        // nowlen − 3. Byte 0 is checked by the checksum but never
                                        // decoded.
                                        for (int i = 1; i <= nowlen - 3; i = i + dataLen)
                                        {
                                            DataRow myDataRow = table_upload.NewRow();
                                            // The 16-bit value is treated as signed tenths. For
                                            // example, 0x00FA is 250, giving 25.0, and 0xFF38 is
                                            // 65336, giving 6533.6 − 6553.6 = −20.0.
                                            if (data[i] * 256 + data[i + 1] < 32767)
                                            {
                                                myDataRow["temp"] = (data[i] * 256 + data[i + 1]) / 10.0;
                                            }
                                            else
                                            {
                                                myDataRow["temp"] = (data[i] * 256 + data[i + 1]) / 10.0 - 6553.6;
                                            }
                                            if (data[i + 2] * 256 + data[i + 3] < 32767)
                                            {
                                                myDataRow["hum"] = (data[i + 2] * 256 + data[i + 3]) / 10.0;
                                            }
                                            else
                                            {
                                                // Humidity words at or above 32767 are stored as
                                                // 888.8, not as a decoded value.
                                                myDataRow["hum"] = 888.8 ;
                                            }

                                            // Ids continue from the last row, across packets, so
                                            // the first record of each new packet follows on from
                                            // the last record of the one before.
                                            if (table_upload.Rows.Count == 0)
                                            {
                                                myDataRow["id"] = 1;
                                            }
                                            else
                                            {
                                                myDataRow["id"] = Convert.ToInt32(table_upload.Rows[(table_upload.Rows.Count - 1)]["id"]) + 1;
                                            }
                                            // For example, with an interval of 300 s, row id 3 is
                                            // stamped startTime + 600 s.
                                            myDataRow["time"] = startTime.AddSeconds((Convert.ToInt32(myDataRow["id"]) - 1) * Class1.Interval);
                                            table_upload.Rows.Add(myDataRow);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 1; i <= nowlen - 3; i = i + dataLen)
                                        {
                                            DataRow myDataRow = table_upload.NewRow();
                                            if (data[i] * 256 + data[i + 1] < 32767)
                                            {
                                                myDataRow["temp"] = (data[i] * 256 + data[i + 1]) / 10.0;
                                            }
                                            else
                                            {
                                                myDataRow["temp"] = (data[i] * 256 + data[i + 1]) / 10.0 - 6553.6;
                                            }

                                            if (table_upload.Rows.Count == 0)
                                            {
                                                myDataRow["id"] = 1;
                                            }
                                            else
                                            {
                                                myDataRow["id"] = Convert.ToInt32(table_upload.Rows[(table_upload.Rows.Count - 1)]["id"]) + 1;
                                            }
                                            myDataRow["time"] = startTime.AddSeconds((Convert.ToInt32(myDataRow["id"]) - 1) * Class1.Interval);
                                            table_upload.Rows.Add(myDataRow);
                                        }
                                    }
                                    // Once every packet has been accepted, this makes the thread
                                    // started below return at once, which ends the chain.
                                    if (upnow >= upsum) { upstop = true; }
                                    // The port is closed after each packet, and upcommand reopens
                                    // it for the next request.
                                    if (sp1.IsOpen) { sp1.Close(); }
                                    Thread.Sleep(50);
                                    // The next request is sent from a new thread, because this
                                    // handler runs on the port's event thread and upload blocks
                                    // with sleeps.
                                    mythread = new Thread(upload);
                                    mythread.SetApartmentState(ApartmentState.MTA);
                                    mythread.Start(upnow);
                                }
                            }
                        }
                        #endregion
                        break;

                    case (8):
                        #region 接收设置ID正确指示灯亮起
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xa7) { IsId = true; }
                        }
                        #endregion
                        break;
                    case (9):
                        #region 接收设置停止记录正确指示灯亮起
                        if (buffer.Count >= 3)
                        {
                            if (buffer[1] == 0xaa) { StopRecord = true; }
                        }
                        #endregion
                        break;
                    default:
                        break;
                }
                #endregion
            }
            catch (Exception)
            {
                // Only errors during the upload request or download are reported here. Errors in
                // other tasks just close the port, and the sending method then reports failure
                // when its flag stays false.
                if (task == 6 || task == 7)
                {
                    MessageBox.Show(Language.LNG_UploadFaild);
                    upstop = true;
                    Thread.Sleep(1000);
                }
                try
                {
                    if (sp1.IsOpen) { sp1.Close(); }
                }
                catch (Exception) { }
            }

        }
        #endregion
        #endregion
    }


}
