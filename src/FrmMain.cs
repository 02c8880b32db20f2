/*
 * Runs the main MDI window of a desktop tool that finds a recorder on a serial port, reads its
 * settings and clock, downloads its records and passes them to child windows for viewing, saving,
 * exporting, printing and emailing. Each toolbar button and its matching menu item share one
 * handler, and most handlers disable both strips while they work and enable them again at the end.
 * The handlers share state through static fields on Comm and Class1, above all the connection
 * flags, the Comm.property byte array and Class1.nowWork, which names the current view. They also
 * reach the data window by raising saveEvent with an integer code. A 500 ms timer either starts an
 * automatic download when matching hardware appears or, once connected, watches for the port to
 * vanish. A download runs Comm.upload on a worker thread while the UI thread pumps messages until
 * Comm.upstop is set, and then opens a fresh FrmData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Diagnostics;
using Microsoft.Win32;

namespace RC_4H
{
    public class FrmMain : Form
    {
        #region 属性
        public int ComNumber = 0;
        #endregion
        #region 定义委托
        /// <summary>
        /// Always replaced together with sPort1, so the Comm object and the port field refer to the
        /// same SerialPort.
        /// </summary>
        private Comm comm1;//new Comm();
        public System.IO.Ports.SerialPort sPort1 = new System.IO.Ports.SerialPort();
        public long received_count = 0; //串口接收数据变量

        StringBuilder builder = new StringBuilder();//避免在事件处理方法中反复的创建，定义到外面。
        /// <summary>
        /// Results of the four attachment writers in threadEmail. sendEmail sets all four to true
        /// before each send, so a format that was not selected counts as a success, and any false
        /// blocks the send.
        /// </summary>
        bool W = true, EX = true, P = true, T = true;
        #endregion

        #region 委托保存参数 列表数据
        /// <summary>
        /// The integer codes raised in this class are 1 for saving downloaded records, 2 for
        /// deleting history, 3 before every export and before building email attachments, and 4 for
        /// printing.
        /// </summary>
        public delegate void saveEventHandler(int x);

        public event saveEventHandler saveEvent;
        /// <summary>
        /// Carries (Comm.upnow, Comm.upsum, Comm.datasum) from refreshFrmProControl to the progress
        /// window. showProccess keeps only the current FrmProgress subscribed.
        /// </summary>
        public delegate void delProcess(int nowvalue, int total1, int total2);
        public event delProcess processEvent;
        #endregion

        private CH341PT_NOTIFY_ROUTINE dt_ch340;
        private string ch340PortaName;

        /// <summary>
        /// Print, backup, restore, help, about, exit, the timer and the form events are wired in
        /// InitializeComponent. Every other toolbar and menu action is wired here, with each pair
        /// pointing at one handler, so a change to the handler covers both the button and the menu
        /// item.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();

            // The subscriber is the static FrmData.dataEvent, so raising saveEvent does not depend
            // on which FrmData instance is open. That is why the handlers check frmdata themselves
            // before they raise it.
            saveEvent += new saveEventHandler(FrmData.dataEvent);
            tsbEmail.Click += new EventHandler(sendEmail);
            emailToolStripMenuItem.Click += new EventHandler(sendEmail);

            tsbConnect.Click += new EventHandler(connectDataLogger);
            connectionToolStripMenuItem.Click += new EventHandler(connectDataLogger);
            tsbUpload.Click += new EventHandler(upLoad2);
            upLoadToolStripMenuItem.Click += new EventHandler(upLoad2);

            tsbSetParameter.Click += new EventHandler(parameteSet);
            parameterSetToolStripMenuItem.Click += new EventHandler(parameteSet);
            tsbEmailSet.Click += new EventHandler(emailSet);
            systemSetToolStripMenuItem.Click += new EventHandler(emailSet);



            tsbInquiry.Click += new EventHandler(inquiry);
            researchToolStripMenuItem.Click += new EventHandler(inquiry);

            tsbSave.Click += new EventHandler(SaveDB);
            saveDataToolStripMenuItem.Click += new EventHandler(SaveDB);

            tsbExcel.Click += new EventHandler(Excel);
            eXCELToolStripMenuItem.Click += new EventHandler(Excel);
            tsbPDF.Click += new EventHandler(PDF);
            pDFToolStripMenuItem.Click += new EventHandler(PDF);
            tsbWord.Click += new EventHandler(Word);
            wORDToolStripMenuItem.Click += new EventHandler(Word);
            tsbTxt.Click += new EventHandler(Txt);
            tXTToolStripMenuItem.Click += new EventHandler(Txt);
            tsbDelete.Click += new EventHandler(Delete);
            deleteDataToolStripMenuItem.Click += new EventHandler(Delete);

            tsbStop.Click += new EventHandler(Stop);
            stopToolStripMenuItem.Click += new EventHandler(Stop);

        }


        #region 属性
        public FrmData frmdata;
        public FrmParameter frmP;
        public FrmMessage frmmessage;
        public FrmWait frmwait;
        public FrmProgress frmPro;
        #endregion

        #region 服务器程序声明

        delegate void delClosePro();

        #endregion

        #region 软件启动时执行
        /// <summary>
        /// Runs once at startup, in this order: MDI background, language strings, database
        /// connection, serial port settings, and then the polling timer.
        /// </summary>
        private void FrmSerialPort_Load(object sender, EventArgs e)
        {
            // Every control is cast to MdiClient. The cast throws for all the others and the empty
            // catch swallows it, so only the MDI client area takes the form's background colour.
            foreach (Control ctr in this.Controls)//must before the mdiclient was instantiated!  
            {
                try
                {
                    MdiClient client = (MdiClient)ctr; client.BackColor = this.BackColor;//for .net 1.1 you can use this.myColor;  
                }
                catch (Exception)
                {
                }
            }  
            // The instance is not kept. It is created before initializeFrm, which reads the static
            // Language strings.
            Language LNG = new Language();// 加载语言类型
            initializeFrm();//初始化各控件上的文字
            #region 链接数据库
            // A result of 0 is treated as success elsewhere. A result of 1 also deletes the
            // database before exiting, while 2 only marks the error. Application.Exit does not
            // return from this method, so the port and timer setup below still runs.
            int result = Class1.ConnDataBase();
            if (result == 1)
            {
                MessageBox.Show(Language.LNG_OpenDateError);
                Class1.DeleteDB();
                Class1.dataBaseError = true;
                Application.Exit();
            }
            else if (result == 2)
            {
                MessageBox.Show(Language.LNG_OpenDateError);
                Class1.dataBaseError = true;
                Application.Exit();
            }
            #endregion
            #region 实例化一个串口;
            // The recorder link is 115200 baud, 8 data bits, no parity and one stop bit.
            // connectDataLogger and timer1_Tick repeat the same settings when they rebuild the
            // port, and search sets PortName later.
            sPort1.BaudRate = 115200;
            sPort1.StopBits = System.IO.Ports.StopBits.One;
            sPort1.DataBits = 8;
            sPort1.Parity = System.IO.Ports.Parity.None;
            comm1 = new Comm(sPort1);
            // The upload table is created once here. UpFunction later checks its row count to
            // decide whether a download produced anything to show.
            Comm.table_upload = comm1.CreateTable();
            #endregion
            #region 启动定时器
            // The timer is enabled in either branch. Its 500 ms interval is set in
            // InitializeComponent.
            if (Class1.RecorderModel == 1)
            {
                timer1.Enabled = true;
            }
            else
            {
                timer1.Enabled = true;
            }

            #endregion
        }


        #region

        private void button4_Click(object sender, EventArgs e)
        {
            FrmMessage msg = new FrmMessage();
            msg.ShowDialog();
        }
        #endregion

        private void button2_Click(object sender, EventArgs e)
        {
            if (saveEvent != null)
                saveEvent(1);
        }


        #endregion

        #region 历史记录
        /// <summary>
        /// Opens the history view from the database. Without saved rows in Class1.t_Parametric it
        /// only shows a message.
        /// </summary>
        private void inquiry(object sender, EventArgs e)
        {
            // 查询历史记录
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            // Pumps pending messages so the disabled strips repaint before the database check.
            Application.DoEvents();
            // 判断有没有保存的数据
            if (Class1.t_Parametric.Rows.Count == 0)
            {
                MessageBox.Show(Language.LNG_NoHistoricalData, Language.LNG_Prompts, MessageBoxButtons.OK, MessageBoxIcon.Error);
                toolStrip1.Enabled = true;
                menuStrip1.Enabled = true;
                return;
            }
            // Closes every MDI child so that the new FrmData is the only child window.
            foreach (Form f in this.MdiChildren)//关闭记录打开的MDI子窗口
            {
                f.Close();
            }
            // Set before FrmData is created. Delete and upLoad2 compare Class1.nowWork against
            // this same string to know that the history view is open.
            Class1.nowWork = Language.LNG_HistoricalRecord;
            frmdata = new FrmData();
            frmdata.MdiParent = this;
            frmdata.WindowState = FormWindowState.Maximized;
            frmdata.Show();

            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;

        }
        #endregion

        #region 删除注册表数据
        /// <summary>
        /// Raises code 2 only while the open data window shows history. In every other case the
        /// user is told there is no data.
        /// </summary>
        private void Delete(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            // 判断是否打开数据界面
            if (Class1.nowWork == Language.LNG_HistoricalRecord && frmdata != null && !frmdata.IsDisposed)
            {
                if (saveEvent != null)
                    saveEvent(2);
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;

        }
        #endregion

        #region 日期，温度，压力，状态信息保存
        /// <summary>
        /// Raises code 1 only when the open data window holds records just downloaded, which is
        /// when UpFunction or upLoad2 has set Class1.nowWork to LNG_UploadData.
        /// </summary>
        private void SaveDB(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            if (Class1.nowWork == Language.LNG_UploadData && frmdata != null && !frmdata.IsDisposed)
            {
                if (saveEvent != null)
                    saveEvent(1);
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }
        #endregion

        #region 参数设置
        private void setFormEnable()
        {
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// Opens the parameter window for a connected recorder. Without Comm.isconnection it only
        /// asks the user to connect first.
        /// </summary>
        private void parameteSet(object sender, EventArgs e)
        {
            if (Comm.isconnection)
            {
                Class1.nowWork = Language.LNG_ParameterSet;
                #region 参数界面显示
                // The whole settings array is cleared before comm1.Connection() is asked for fresh
                // values. If Connection returns false, the array stays all zeros and no window
                // opens.
                if (Comm.property != null && Comm.property.Length > 0)
                {
                    for (int i = 0; i <= Comm.property.Length - 1; i++)
                    {
                        Comm.property[i] = 0; //清零
                    }
                }
                // This is the same FrmParameter wiring as in fun_connect, so the two copies have
                // to change together.
                if (comm1.Connection())
                {
                    foreach (Form f in this.MdiChildren)
                    {
                        f.Close();
                    }
                    frmP = new FrmParameter();
                    // The delegates bind to the comm1 object that exists at this moment. If
                    // connectDataLogger or the timer replaces comm1 later, an already open
                    // FrmParameter keeps calling the older Comm.
                    frmP.eSetID += new dSetID(comm1.SetId);
                    frmP.eSetUser += new dSetUser(comm1.SetUser);
                    frmP.eClock += new dClock(comm1.WriteClock);
                    frmP.ePar += new dPar(comm1.SetParameter);
                    frmP.eConn += new dConn(comm1.Connection);
                    frmP.MdiParent = this;
                    frmP.WindowState = FormWindowState.Maximized;
                    frmP.Show();

                }
                #endregion
            }
            else
            {
                MessageBox.Show(Language.LNG_ConnectDLFirst);
            }
        }
        #endregion

        #region 连接数据记录仪
        /// <summary>
        /// Connects in this order: close the data window, find the port, handshake, close the
        /// children, read the settings, validate the last-online time, compare clocks and maybe
        /// write the clock, close the port, and show FrmParameter. A failed handshake or read
        /// returns without any message.
        /// </summary>
        private void fun_connect()
        {
            Class1.nowWork = Language.LNG_Connect;
            #region 关闭正在打开的数据界面
            if (frmdata != null && !frmdata.IsDisposed)
            {
                frmdata.Close();
                frmdata.Dispose();
            }
            #endregion
            // search both finds the port and sets sPort1.PortName and Comm.ComName. Nothing else
            // can run before it succeeds.
            if (search())
            {
                if (comm1.ShakeHands())
                {
                    foreach (Form f in this.MdiChildren)//关闭记录打开的MDI子窗口
                    {
                        f.Close();
                    }

                    if (comm1.Connection())
                    {
                        #region 判断时间是否一致
                        try
                        {
                            // Bytes 12 to 18 hold the year as high and low byte, then month, day,
                            // hour, minute and second. For example 7,218,10,1,0,0,0 gives
                            // "2010-10-1 0:0:0". The parsed value is discarded, because the parse
                            // only tests that the bytes form a valid date. A month of 13, for
                            // instance, throws and reaches the catch.
                            string lastOnline = Comm.property[12] * 256 + Comm.property[13] + "-" + Comm.property[14] + "-" + Comm.property[15] + " "
                                + Comm.property[16] + ":" + Comm.property[17] + ":" + Comm.property[18];
                            Convert.ToDateTime(lastOnline);
                        }
                        catch (Exception)
                        {
                            // An unreadable last online time is replaced by 2010-10-01 00:00:00.
                            // The year is split the same way it is read back: 2010/256 = 7 and
                            // 2010%256 = 218, and 7*256 + 218 = 2010.
                            Comm.property[12] = 2010 / 256;
                            Comm.property[13] = 2010 % 256;
                            Comm.property[14] = 10;
                            Comm.property[15] = 1;
                            Comm.property[16] = 0;
                            Comm.property[17] = 0;
                            Comm.property[18] = 0;
                        }

                        // The PC's current time, used as the reference for the recorder's clock.
                        TimeSpan ts1 = new TimeSpan(DateTime.Now.Ticks);
                        double clockOffset = 0d;
                        try
                        {
                            // Bytes 31 to 37 hold the recorder's clock in the same year-high,
                            // year-low, month, day, hour, minute, second layout as the last-online
                            // bytes.
                            string dt = Comm.property[31] * 256 + Comm.property[32] + "-" + Comm.property[33] + "-" + Comm.property[34] + " "
                               + Comm.property[35] + ":" + Comm.property[36] + ":" + Comm.property[37];
                            DateTime dt2 = Convert.ToDateTime(dt);
                            TimeSpan ts2 = new TimeSpan(dt2.Ticks);
                            // Duration makes the difference absolute, so a clock running early or
                            // late is treated alike. For example, a recorder at 10:00:00 against a
                            // PC at 10:03:30 gives 210 seconds, which is over the 120-second
                            // limit.
                            clockOffset = ts1.Subtract(ts2).Duration().TotalSeconds;
                        }
                        catch (Exception)
                        {
                            clockOffset = -1d;
                            Comm.SetClock = true;
                        }
                        // If the clock bytes failed to parse, clockOffset is -1, so SetClock stays set
                        // and the clock is written without a prompt. A readable clock that differs
                        // from the PC by more than 120 seconds leads to a sync or a prompt.
                        if (clockOffset > 120d)  // if it was greater than 2 minutes,so warm user that need to amend
                        {
                            // When Class1.synchronous is set, the PC time is written without
                            // asking the user.
                            if (Class1.synchronous)//以PC的时间为准
                            {
                                Comm.SetClock = true;
                            }
                            else
                            {
                                if (MessageBox.Show(Language.LNG_InconsistentTime, Language.LNG_Prompts, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    Comm.SetClock = true;
                                }
                                else
                                {
                                    Comm.SetClock = false;
                                }
                            }
                        }
                        else if (clockOffset >= 0d)
                        {
                            Comm.SetClock = false;
                        }
                        if (Comm.SetClock)
                            comm1.WriteClock();// a 2 min of time-diff ,so to mod the it
                        #endregion
                        #region 打开数据界面
                        try
                        {
                            // The port is closed before the parameter window opens. Errors from
                            // the close are ignored so that the window still appears.
                            if (this.sPort1.IsOpen) this.sPort1.Close();
                        }
                        catch (Exception)
                        {

                        }

                        frmP = new FrmParameter();
                        frmP.eSetID += new dSetID(comm1.SetId);
                        frmP.eSetUser += new dSetUser(comm1.SetUser);
                        frmP.eClock += new dClock(comm1.WriteClock);
                        frmP.ePar += new dPar(comm1.SetParameter);
                        frmP.eConn += new dConn(comm1.Connection);
                        frmP.MdiParent = this;
                        frmP.WindowState = FormWindowState.Maximized;
                        frmP.Show();
                        #endregion
                    }
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_NoFind);
            }
        }
        #endregion

        #region "連結下載"
        /// <summary>
        /// Starts a manual download from a connected recorder. A disconnected state only shows a
        /// message, and any exception just enables the strips again.
        /// </summary>
        private void upLoad2(object sender, EventArgs e)
        {
            try
            {
                toolStrip1.Enabled = false;
                menuStrip1.Enabled = false;
                if (Comm.isconnection)
                {

                    // The settings are re-read here only while the history view is open. In every
                    // other case the fall-through path below starts the download with the values
                    // already in Comm.property.
                    if (Class1.nowWork == Language.LNG_HistoricalRecord && comm1.Connection())
                    {
                        #region 获取记录间隔时间
                        try
                        {
                            // Bytes 5, 6 and 7 are hours, minutes and seconds. For example 1,30,15
                            // gives 3600 + 1800 + 15 = 5415, shown as "1:30:15 H:M:S". The parts
                            // are not zero-padded, so 0,5,3 shows as "0:5:3 H:M:S".
                            Class1.Interval = Comm.property[5] * 3600 + Comm.property[6] * 60 + Comm.property[7];
                            Class1.str_Interval = Class1.Interval / 3600 + ":" + (Class1.Interval % 3600) / 60 + ":" + (Class1.Interval % 3600) % 60 + " H:M:S";
                        }
                        catch (Exception)
                        {
                            Class1.Interval = 0;
                            Class1.str_Interval = "0 H:M:S";
                        }
                        #endregion
                        // Bytes 29 and 30 form one 16-bit value, high byte first. For example 1,4
                        // gives 260. A non-zero value switches the view to downloaded data before
                        // the download starts.
                        if (Comm.property[29] * 256 + Comm.property[30] > 0)
                        {
                            Class1.nowWork = Language.LNG_UploadData;
                            Class1.closeFrmP = true;
                            Class1.closeFrmWait = true;
                            foreach (Form f in this.MdiChildren)//关闭记录打开的MDI子窗口
                            {
                                f.Close();
                            }
                            // The wait window runs on its own thread, so closeFrmWait is used, and
                            // it marshals the close onto that thread.
                            if (frmwait != null && !frmwait.IsDisposed)
                            {
                                closeFrmWait();
                            }
                            UpFunction();
                            return;
                        }
                    }
                    // This path is reached when the view is not history, when Connection fails, or
                    // when the two-byte value is zero. The children are closed and the download
                    // starts anyway.
                    foreach (Form f in this.MdiChildren)//关闭记录打开的MDI子窗口
                    {
                        f.Close();
                    }
                    UpFunction();
                }
                else
                {
                    toolStrip1.Enabled = true;
                    menuStrip1.Enabled = true;
                    MessageBox.Show(Language.LNG_ConnectDLFirst);
                }
            }
            catch (Exception)
            {
                toolStrip1.Enabled = true;
                menuStrip1.Enabled = true;
            }

        }
        #endregion

        #region 上传数据函数
        /// <summary>
        /// Drives one download. comm1.uprequest() must succeed and Comm.upsum must be positive, and
        /// then the transfer runs on worker threads while this method blocks the handler but keeps
        /// the UI responsive. On a non-empty Comm.table_upload it replaces the data window.
        /// </summary>
        private void UpFunction()
        {
            try
            {
                if (comm1.uprequest())
                {
                    if (Comm.upsum > 0)//上传记录数必须大于0
                    {
                        // The counter is reset before each run, and its boxed value is passed as
                        // the starting point to comm1.upload.
                        Comm.upnow = 0;//每次上传着重置为0
                        // The upload thread is a foreground thread, so the process keeps running
                        // until it returns, unless FormClosing kills the process.
                        Thread upthread = new Thread(new ParameterizedThreadStart(comm1.upload));
                        upthread.Start(Comm.upnow);
                        // The progress window gets its own background thread because showProccess
                        // blocks that thread in ShowDialog.
                        Thread showpro = new Thread(new ThreadStart(showProccess));
                        showpro.IsBackground = true;
                        showpro.Start();
                        // Every 200 ms this loop pumps messages and pushes progress to the window.
                        // Because of DoEvents, timer1_Tick keeps firing during the download, and
                        // it can set Comm.upstop itself when the port disappears.
                        while (!Comm.upstop)
                        {
                            Application.DoEvents();
                            Thread.Sleep(200);
                            refreshFrmProControl();//刷新
                        }
                        toolStrip1.Enabled = true;
                        menuStrip1.Enabled = true;
                        if (Comm.upstop)
                        {
                            closeprocess();
                            // When the download produced rows, the old data window is closed and a
                            // new one is shown. A download with no rows only closes the progress
                            // window.
                            if (Comm.table_upload.Rows.Count > 0)//说明有数据
                            {
                                if (frmdata != null)//判断FrmDate是不是打开
                                {
                                    frmdata.Close();
                                    frmdata.Dispose();
                                    System.Threading.Thread.Sleep(100);
                                }
                                Comm.isFrmdataShow = true;
                                Class1.nowWork = Language.LNG_UploadData;//设置正在处理的界面
                                // showFrmData marshals back to the UI thread with Invoke. It can
                                // only run there after this handler returns and the UI thread is
                                // free again.
                                Thread showframdata = new Thread(new ThreadStart(showFrmData));//启动线程显示数据
                                showframdata.Start();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(Language.LNG_NoData);
                        toolStrip1.Enabled = true;
                        menuStrip1.Enabled = true;
                    }
                }
                else
                {
                    MessageBox.Show(Language.LNG_UploadFaild);
                    toolStrip1.Enabled = true;
                    menuStrip1.Enabled = true;
                }

            }
            catch (Exception)
            {
                toolStrip1.Enabled = true;
                menuStrip1.Enabled = true;
            }
        }
        #endregion

        #region 进度模块处理
        /// <summary>
        /// 连接设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void connectDataLogger(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            Class1.upLoadInterrupt = false;
            Class1.autoUpNum = false;
            #region 实例化一个串口;上次程序直接关闭造成的串口异常置false，甚至可以引发串口释放
            // A new SerialPort and a new Comm replace the old pair. Comm objects held by an open
            // FrmParameter still refer to the previous port.
            sPort1 = null;
            sPort1 = new System.IO.Ports.SerialPort();
            sPort1.BaudRate = 115200;
            sPort1.StopBits = System.IO.Ports.StopBits.One;
            sPort1.DataBits = 8;
            sPort1.Parity = System.IO.Ports.Parity.None;
            comm1 = new Comm(sPort1);
            #endregion
            fun_connect();
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// 显示进度条窗口
        /// </summary>
        public void showProccess()
        {
            try
            {
                // The window of an earlier download leaves the event, so only this one is updated.
                if (frmPro != null) processEvent -= new delProcess(frmPro.frmProgress_MyEvent);
                frmPro = new FrmProgress();
                processEvent += new delProcess(frmPro.frmProgress_MyEvent);
                frmPro.ShowDialog();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 刷新进度条
        /// </summary>
        public void refreshFrmProControl()
        {
            // Called on the UI thread from the UpFunction loop. While processEvent has no
            // subscriber, invoking it throws NullReferenceException, and the empty catch drops
            // that tick, so updates start once showProccess has subscribed.
            try
            {
                if (frmPro != null && !frmPro.IsDisposed)
                    processEvent(Comm.upnow, Comm.upsum, Comm.datasum);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 关闭进度条窗口
        /// </summary>
        public void closeprocess()
        {
            // If frmPro is null, reading InvokeRequired throws and the catch swallows it.
            // Otherwise the call re-enters itself on the progress window's own thread. Closing the
            // window ends its ShowDialog and lets the showProccess thread finish.
            try
            {
                if (frmPro.InvokeRequired)
                {
                    frmPro.Invoke(new delClosePro(closeprocess));
                }
                else
                {
                    // A window whose handle does not exist yet is left open.
                    if (frmPro.IsHandleCreated)
                        frmPro.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Follows the same Invoke pattern as closeprocess, for the FrmWait that showFrmWait shows
        /// modally on another thread. This one also disposes the window, and callers check it for
        /// null and disposal first.
        /// </summary>
        private void closeFrmWait()
        {
            try
            {
                if (frmwait.InvokeRequired)
                {
                    frmwait.Invoke(new delClosePro(closeFrmWait));
                }
                else
                {
                    if (frmwait.IsHandleCreated)
                    {
                        frmwait.Close();
                        frmwait.Dispose();
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        private delegate void frmdataHandler();
        /// <summary>
        /// 多线程显示FrmDate
        /// </summary>
        public void showFrmData()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new frmdataHandler(showFrmData));
                }
                else
                {
                    frmdata = new FrmData();
                    frmdata.MdiParent = this;
                    frmdata.WindowState = FormWindowState.Maximized;
                    // The new data window is kept above other windows.
                    frmdata.TopMost = true;
                    frmdata.Show();
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 电子邮件功能函数

        private void emailSet(object sender, EventArgs e)
        {
            frmEmailSet frmEmail = new frmEmailSet();
            frmEmail.ShowDialog();

        }

        /// <summary>
        /// Builds the selected report formats as files in a temporary folder on parallel threads,
        /// and only sends mail when every selected format succeeds. Class1.sending keeps a second
        /// send from starting while one is pending, and the failure paths in this method clear it
        /// again.
        /// </summary>
        private void sendEmail(object sender, EventArgs e)
        {
            if (Class1.sending)
            {
                MessageBox.Show(Language.LNG_EmailSending);
                return;
            }
            menuStrip1.Enabled = false;
            toolStrip1.Enabled = false;
            try
            {
                // Requires an open data window that holds at least one record. Otherwise, like the
                // exports, it reports there is no data.
                if (frmdata != null && !frmdata.IsDisposed && Class1.recordNumber > 0)
                {
                    // Cleared here while the exports set it to true, which gives the email path
                    // its own value of this flag during the code 3 event.
                    Class1.ExportSucessPrompt = false;
                    if (saveEvent != null)
                        saveEvent(3);
                    Thread.Sleep(200);
                    if (MessageBox.Show(Language.LNG_SendEmailSure, "Prompted", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Application.DoEvents();
                        Class1.sending = true;
                        W = true;
                        EX = true;
                        P = true;
                        T = true;
                        // Concatenates month, day, hour, minute and second without padding. For
                        // example, 3 May at 14:07:09 gives "5"+"3"+"14"+"7"+"9" = "531479". The
                        // attachment names in threadEmail are built from it.
                        Class1.nameStr = System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second;
                        // An existing folder is passed to DeleteFolder, which empties it only when
                        // it holds more than five files. A missing folder is created.
                        if (Directory.Exists(Application.StartupPath + "\\provisional"))
                        {
                            DeleteFolder(Application.StartupPath + "\\provisional");//超过5个文件时删除目录下的内容
                        }
                        else
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\provisional");
                        }
                        // All four threads run threadEmail, and the argument picks the format: 1
                        // Word, 2 Excel, 3 PDF, 4 text.
                        Thread WordThread = new Thread(new ParameterizedThreadStart(this.threadEmail));
                        Thread ExcelThread = new Thread(new ParameterizedThreadStart(this.threadEmail));
                        Thread PdfThread = new Thread(new ParameterizedThreadStart(this.threadEmail));
                        Thread TxtThread = new Thread(new ParameterizedThreadStart(this.threadEmail));
                        #region 多线程创建Email附件
                        // Each format flag guards both Start and Join. Calling Join on a thread
                        // that never started throws ThreadStateException, so a format that was not
                        // selected must be skipped in both places.
                        if (Class1.EP.chk3)//如果需要发送WORD格式记录报告
                        {
                            WordThread.Start(1);
                        }
                        if (Class1.EP.chk4)//如果需要发送EXCEL格式记录报告
                        {
                            ExcelThread.Start(2);
                        }
                        if (Class1.EP.chk5)//如果需要发送PDF格式记录报告
                        {
                            PdfThread.Start(3);
                        }
                        if (Class1.EP.chk6)//如果需要发送TXT格式记录报告
                        {
                            TxtThread.Start(4);
                        }
                        if (Class1.EP.chk6)//如果需要发送TXT格式记录报告
                        {
                            TxtThread.Join();
                        }
                        if (Class1.EP.chk3)//如果需要发送WORD格式记录报告
                        {
                            WordThread.Join();
                        }
                        if (Class1.EP.chk4)//如果需要发送EXCEL格式记录报告
                        {
                            ExcelThread.Join();
                        }
                        if (Class1.EP.chk5)//如果需要发送PDF格式记录报告
                        {
                            PdfThread.Join();
                        }
                        System.Threading.Thread.Sleep(3000);
                        #endregion
                        // Any selected format whose writer returned false fails the whole send,
                        // and no mail is attempted.
                        if (!W || !P || !EX || !T)
                        {
                            MessageBox.Show(Language.LNG_EmailFailed);
                            Class1.sending = false;
                        }
                        else
                        {
                            #region 获得收件人地址
                            // Each checked entry is trimmed and followed by a comma, so two
                            // checked entries give "first,second,". The text is appended to the
                            // current Class1.addressee.
                            foreach (Class1.EmailAdd FEmail in Class1.EAlist)
                            {
                                if (FEmail.chk)
                                {
                                    Class1.addressee = Class1.addressee + FEmail.email.Trim() + ",";
                                }
                            }
                            #endregion
                            // With no checked recipient, nothing is sent and the sending flag is
                            // cleared.
                            if (Class1.addressee != "")
                            {
                                // The window shown is the static FrmMessage.FrmMessageShow
                                // instance. The one created into frmmessage is kept for the timer,
                                // which closes it.
                                frmmessage = new FrmMessage();
                                FrmMessage.FrmMessageShow.Show();
                                Application.DoEvents();
                                Class1.sendEmail(new string[1], Class1.EP, Class1.EAlist, false);
                            }
                            else
                            {
                                Class1.sending = false;
                            }
                        }

                    }
                }
                else
                {
                    MessageBox.Show(Language.LNG_NullData);
                }
                toolStrip1.Enabled = true;
                menuStrip1.Enabled = true;
            }
            catch (Exception)
            {
                toolStrip1.Enabled = true;
                menuStrip1.Enabled = true;
                Class1.sending = false;
                MessageBox.Show(Language.LNG_NullData);
            }
        }
        /// <summary>
        /// Runs on one of the four threads started by sendEmail. The boxed int argument is turned
        /// into text to pick the writer, and the result is stored in that format's shared flag.
        /// Files are named prefix + Class1.nameStr + extension, for example Word531479.doc.
        /// </summary>
        public void threadEmail(object a)
        {
            switch (a.ToString())
            {
                case "1":
                    W = Class1.saveWord(Application.StartupPath + "\\provisional\\Word" + Class1.nameStr + ".doc");
                    break;
                case "2":
                    EX = Class1.DataGridViewToExcel(Application.StartupPath + "\\provisional\\Excel" + Class1.nameStr + ".xls", 1);
                    break;
                case "3":
                    P = Class1.savePdf(Application.StartupPath + "\\provisional\\Pdf" + Class1.nameStr + ".pdf", "C:\\WINDOWS\\FONTS\\SIMSUN.TTC,1", 8f);
                    break;
                case "4":
                    T = Class1.saveTxt(Application.StartupPath + "\\provisional\\Txt" + Class1.nameStr + ".txt");
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 导出 EXCEL 函数
        /// <summary>
        /// Shares its pattern with PDF, Word and Txt. An open data window with records is required,
        /// ExportSucessPrompt is set and code 3 is raised, and then a file is chosen and handed to
        /// the Class1 writer, whose result is not checked here.
        /// </summary>
        private void Excel(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            if (frmdata != null && !frmdata.IsDisposed && Class1.recordNumber > 0)
            {
                Class1.ExportSucessPrompt = true;
                if (saveEvent != null)
                    saveEvent(3);
                SaveFileDialog sf = new SaveFileDialog();
                sf.DefaultExt = "xls";
                sf.Filter = "Excel Files (*.xls)|*.xls";
                sf.FilterIndex = 1;
                sf.RestoreDirectory = true;
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    // The second argument is 1, the same value the email attachment uses.
                    Class1.DataGridViewToExcel(sf.FileName, 1);
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }

            this.Cursor = Cursors.Default;
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }
        #endregion
        #region 导出 PDF 函数
        /// <summary>
        /// Unlike the Excel and Word exports, the wait cursor is set before the file dialog as well
        /// as after it.
        /// </summary>
        private void PDF(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            if (frmdata != null && !frmdata.IsDisposed && Class1.recordNumber > 0)
            {
                Class1.ExportSucessPrompt = true;
                if (saveEvent != null)
                    saveEvent(3);
                SaveFileDialog sf = new SaveFileDialog();
                sf.DefaultExt = "pdf";
                sf.Filter = "Pdf Files (*.pdf)|*.pdf";
                sf.FilterIndex = 1;
                sf.RestoreDirectory = true;
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    Application.DoEvents();
                    this.Cursor = Cursors.WaitCursor;
                    // Uses the same font path and 8-point size as the PDF email attachment.
                    Class1.savePdf(sf.FileName, "C:\\WINDOWS\\FONTS\\SIMSUN.TTC,1", 8f);
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            this.Cursor = Cursors.Default;
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;

        }
        #endregion

        #region 导出 Word 函数
        private void Word(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            if (frmdata != null && !frmdata.IsDisposed && Class1.recordNumber > 0)
            {
                Class1.ExportSucessPrompt = true;
                if (saveEvent != null)
                    saveEvent(3);
                SaveFileDialog sf = new SaveFileDialog();
                sf.DefaultExt = "doc";
                sf.Filter = "Word files (*.doc)|*.doc";
                sf.FilterIndex = 1;
                sf.RestoreDirectory = true;
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    // Writes the same document type that threadEmail attaches for the Word format.
                    Class1.saveWord(sf.FileName);
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            this.Cursor = Cursors.Default;
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;

        }
        #endregion

        #region 导出 TXT 函数
        private void Txt(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            if (frmdata != null && !frmdata.IsDisposed && Class1.recordNumber > 0)
            {
                Class1.ExportSucessPrompt = true;
                if (saveEvent != null)
                    saveEvent(3);
                SaveFileDialog sf = new SaveFileDialog();
                sf.DefaultExt = "txt";
                sf.Filter = "Text files (*.txt)|*.txt";
                sf.FilterIndex = 1;
                sf.RestoreDirectory = true;
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    Application.DoEvents();
                    this.Cursor = Cursors.WaitCursor;
                    // Writes the same text format that threadEmail attaches for the text format.
                    Class1.saveTxt(sf.FileName);
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            this.Cursor = Cursors.Default;
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;

        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            bool raining = false;
            bool busLate = true;
            Console.WriteLine("raining.ToString() returns {0}", raining);
            Console.WriteLine("busLate.ToString() returns {0}", busLate);
        }

        #region 初始化各控件上的名称
        /// <summary>
        /// Sets every menu and toolbar caption from the static Language strings, and then picks the
        /// toolbar icons by language code.
        /// </summary>
        private void initializeFrm()
        {
            toolStripMenuItem1.Text = Language.LNG_Fiel;
            toolStripMenuItem2.Text = Language.LNG_Tool;
            connectionToolStripMenuItem.Text = Language.LNG_Connect;
            toolStripMenuItem3.Text = Language.LNG_Setting;
            parameterSetToolStripMenuItem.Text = Language.LNG_ParameterSet;
            toolStripMenuItem4.Text = Language.LNG_Help;
            researchToolStripMenuItem.Text = Language.LNG_HistoricalRecord;
            saveDataToolStripMenuItem.Text = Language.LNG_SaveToDB;
            stopToolStripMenuItem.Text = Language.LNG_StopRecording;
            helpToolStripMenuItem.Text = Language.LNG_HelpTopic;
            aboutToolStripMenuItem.Text = Language.LNG_About;
            toolStripMenuItem5.Text = Language.LNG_Exit;
            pDFToolStripMenuItem.Text = Language.LNG_SPdf;
            eXCELToolStripMenuItem.Text = Language.LNG_SExcel;
            wORDToolStripMenuItem.Text = Language.LNG_SWord;
            tXTToolStripMenuItem.Text = Language.LNG_SText;
            exportDataToolStripMenuItem.Text = Language.LNG_ExportData;
            deleteDataToolStripMenuItem.Text = Language.LNG_DataDelete;
            emailToolStripMenuItem.Text = Language.LNG_SendE;
            upLoadToolStripMenuItem.Text = Language.LNG_UploadData;
            systemSetToolStripMenuItem.Text = Language.LNG_SystemEmailSet;
            backupToolStripMenuItem.Text = Language.LNG_Backup;
            returnToolStripMenuItem.Text = Language.LNG_Return;

            //toolstrip上
            tsbConnect.Text = Language.LNG_Connect;
            tsbUpload.Text = Language.LNG_UploadData;
            tsbSetParameter.Text = Language.LNG_ParameterSet;
            tsbEmailSet.Text = Language.LNG_SystemEmailSet;
            tsbInquiry.Text = Language.LNG_HistoricalRecord;
            tsbSave.Text = Language.LNG_SaveToDB;
            tsbExcel.Text = Language.LNG_SExcel;
            tsbPDF.Text = Language.LNG_SPdf;
            tsbWord.Text = Language.LNG_SWord;
            tsbTxt.Text = Language.LNG_SText;
            tsbPrint.Text = Language.LNG_Print;
            tsbDelete.Text = Language.LNG_Delete;
            tsbEmail.Text = Language.LNG_SendE;
            tsbStop.Text = Language.LNG_Stop;
            // Only "CN", "EN" and "PT" swap icons. Any other code keeps the designer images. The
            // keys must match the SetKeyName entries in InitializeComponent, because an ImageList
            // lookup with an unknown key returns null and the button then shows no image.
            if (Language.LNG_Language == "CN")
            {
                this.tsbConnect.Image = this.imageList1.Images["C_Connect.png"];
                this.tsbUpload.Image = this.imageList1.Images["C_UpLoad.png"];
                this.tsbSetParameter.Image = this.imageList1.Images["C_PSet.png"];
                this.tsbEmailSet.Image = this.imageList1.Images["C_SystemSet.png"];
                this.tsbInquiry.Image = this.imageList1.Images["C_Select.png"];
                this.tsbSave.Image = this.imageList1.Images["C_SaveDate.png"];
                this.tsbExcel.Image = this.imageList1.Images["C_Excel.png"];
                this.tsbPDF.Image = this.imageList1.Images["C_Pdf.png"];
                this.tsbWord.Image = this.imageList1.Images["C_Word.png"];
                this.tsbTxt.Image = this.imageList1.Images["C_Text.png"];
                this.tsbPrint.Image = this.imageList1.Images["C_Print.png"];
                this.tsbDelete.Image = this.imageList1.Images["C_Delete.png"];
                this.tsbEmail.Image = this.imageList1.Images["C_Email.png"];
                this.tsbStop.Image = this.imageList1.Images["C_Stop.png"];
            }
            else if (Language.LNG_Language == "EN")
            {
                this.tsbConnect.Image = this.imageList1.Images["E_Connect.png"];
                this.tsbUpload.Image = this.imageList1.Images["E_UpLoad.png"];
                this.tsbSetParameter.Image = this.imageList1.Images["E_PSet.png"];
                this.tsbEmailSet.Image = this.imageList1.Images["E_SystemSet.png"];
                this.tsbInquiry.Image = this.imageList1.Images["E_Select.png"];
                this.tsbSave.Image = this.imageList1.Images["E_SaveDate.png"];
                this.tsbExcel.Image = this.imageList1.Images["E_Excel.png"];
                this.tsbPDF.Image = this.imageList1.Images["E_Pdf.png"];
                this.tsbWord.Image = this.imageList1.Images["E_Word.png"];
                this.tsbTxt.Image = this.imageList1.Images["E_Text.png"];
                this.tsbPrint.Image = this.imageList1.Images["E_Print.png"];
                this.tsbDelete.Image = this.imageList1.Images["E_Delete.png"];
                this.tsbEmail.Image = this.imageList1.Images["E_Email.png"];
                this.tsbStop.Image = this.imageList1.Images["E_Stop.png"];
            }
            else if (Language.LNG_Language == "PT")
            {
                this.tsbConnect.Image = this.imageList1.Images["P_Connect.png"];
                this.tsbUpload.Image = this.imageList1.Images["P_UpLoad.png"];
                this.tsbSetParameter.Image = this.imageList1.Images["P_PSet.png"];
                this.tsbEmailSet.Image = this.imageList1.Images["P_SystemSet.png"];
                this.tsbInquiry.Image = this.imageList1.Images["P_Select.png"];
                this.tsbSave.Image = this.imageList1.Images["P_SaveDate.png"];
                this.tsbExcel.Image = this.imageList1.Images["P_Excel.png"];
                this.tsbPDF.Image = this.imageList1.Images["P_Pdf.png"];
                this.tsbWord.Image = this.imageList1.Images["P_Word.png"];
                this.tsbTxt.Image = this.imageList1.Images["P_Text.png"];
                this.tsbPrint.Image = this.imageList1.Images["P_Print.png"];
                this.tsbDelete.Image = this.imageList1.Images["P_Delete.png"];
                this.tsbEmail.Image = this.imageList1.Images["P_Email.png"];
                this.tsbStop.Image = this.imageList1.Images["P_Stop.png"];
            }

        }
        #endregion

        #region 定时器
        /// <summary>
        /// Fires every 500 ms and has two modes. Before a handshake it may start an automatic
        /// connect and download. After a handshake it checks that Comm.ComName is still among the
        /// system's port names. All exceptions are swallowed so that the timer keeps running.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The title is refreshed on every tick from Class1.Model.
            this.Text = Class1.Model;
            try
            {
                if (!Comm.IsHands)
                {
                    // searchHardware is a quick probe that does not touch sPort1.
                    // Class1.autoupload must be on, and no earlier attempt or interruption may be
                    // recorded.
                    if (searchHardware() && Class1.autoupload && !Class1.autoUpNum && !Class1.upLoadInterrupt)
                    {
                        #region 实例化一个串口;
                        sPort1 = null;
                        sPort1 = new System.IO.Ports.SerialPort();
                        sPort1.BaudRate = 115200;
                        sPort1.StopBits = System.IO.Ports.StopBits.One;
                        sPort1.DataBits = 8;
                        sPort1.Parity = System.IO.Ports.Parity.None;
                        comm1 = new Comm(sPort1);
                        #endregion
                        // The latch is set before the search, so even a failed search stops
                        // further automatic attempts. It is cleared again by connectDataLogger or
                        // when the port disappears.
                        Class1.autoUpNum = true;
                        if (!search())
                            return;

                        toolStrip1.Enabled = false;
                        menuStrip1.Enabled = false;

                        #region 关闭警告窗体
                        if (frmmessage != null && !frmmessage.IsDisposed)
                        {
                            frmmessage.Close();
                            frmmessage.Dispose();
                        }
                        #endregion
                        if (comm1.ShakeHands())
                        {
                            #region 关闭正在打开的窗体
                            Class1.nowWork = Language.LNG_Connect;
                            // The wait window is shown on its own thread so that this tick can go
                            // on with the handshake.
                            Thread frmWaitThread = new Thread(new ThreadStart(showFrmWait));
                            frmWaitThread.Start();


                            #endregion
                            if (comm1.Connection())
                            {
                                #region 获取记录间隔时间
                                try
                                {
                                    Class1.Interval = Comm.property[5] * 3600 + Comm.property[6] * 60 + Comm.property[7];
                                    Class1.str_Interval = Class1.Interval / 3600 + ":" + (Class1.Interval % 3600) / 60 + ":" + (Class1.Interval % 3600) % 60 + " H:M:S";
                                }
                                catch (Exception)
                                {
                                    Class1.Interval = 0;
                                    Class1.str_Interval = "0 H:M:S";
                                }
                                #endregion
                                // Uses the same two-byte test as upLoad2. A non-zero value closes
                                // the windows and starts UpFunction from inside this tick.
                                if (Comm.property[29] * 256 + Comm.property[30] > 0)
                                {
                                    #region 刷新界面
                                    Class1.nowWork = Language.LNG_UploadData;
                                    Class1.closeFrmP = true;
                                    Class1.closeFrmWait = true;
                                    foreach (Form f in this.MdiChildren)//关闭记录打开的MDI子窗口
                                    {
                                        f.Close();
                                    }
                                    if (frmwait != null && !frmwait.IsDisposed)
                                    {
                                        closeFrmWait();
                                    }
                                    #endregion
                                    UpFunction();
                                }
                                else
                                {
                                    // When the value is zero, only the Class1.closeFrmWait flag is
                                    // set for the wait window. It is not closed directly here.
                                    if (frmwait != null && !frmwait.IsDisposed)
                                    {
                                        Class1.closeFrmWait = true;
                                    }
                                    toolStrip1.Enabled = true;
                                    menuStrip1.Enabled = true;
                                    try
                                    {
                                        if (this.sPort1.IsOpen) this.sPort1.Close();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                if (frmwait != null && !frmwait.IsDisposed)
                                {
                                    Class1.closeFrmWait = true;
                                }
                                toolStrip1.Enabled = true;
                                menuStrip1.Enabled = true;
                                try
                                {
                                    if (this.sPort1.IsOpen) this.sPort1.Close();
                                }
                                catch (Exception)
                                {
                                }
                            }

                        }
                        else
                        {
                            toolStrip1.Enabled = true;
                            menuStrip1.Enabled = true;
                            try
                            {
                                if (this.sPort1.IsOpen) this.sPort1.Close();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                else
                {
                    // An exact name match against the current port list decides whether the
                    // recorder is still attached.
                    bool found = false;
                    foreach (string comName in SerialPort.GetPortNames())
                    {
                        if (comName == Comm.ComName)
                        {
                            found = true;
                        }
                    }

                    // When the port has vanished, this branch clears the handshake and connection
                    // flags and the auto-download latch, stops a running download loop through
                    // Comm.upstop, closes the parameter window and shows a message. Comm.IsHands
                    // is false afterwards, so later ticks take the other branch and the message
                    // appears once for each loss.
                    if (!found)
                    {
                        try { if (this.sPort1.IsOpen) this.sPort1.Close(); }
                        catch (Exception)
                        {
                        }
                        Comm.IsHands = false;
                        Comm.isconnection = false;
                        Class1.autoUpNum = false;
                        // Comm.upstop ends the UpFunction wait loop, which keeps running through
                        // DoEvents during a download.
                        if (Class1.nowWork == Language.LNG_UploadData)
                        {
                            Comm.upstop = true;
                        }


                        #region 关闭正在打开的窗体
                        if (frmP != null && !frmP.IsDisposed)
                        {
                            frmP.Close();
                            frmP.Dispose();
                        }
                        frmmessage = new FrmMessage();
                        frmmessage.Show();
                        #endregion
                    }
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        #region 打印报告
        /// <summary>
        /// Raises code 4 under the same open-window and record-count check as the exports. It is
        /// wired only to the toolbar button.
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            if (frmdata != null && !frmdata.IsDisposed && Class1.recordNumber > 0)
            {
                if (saveEvent != null)
                    saveEvent(4);
            }
            else
            {
                MessageBox.Show(Language.LNG_NullData);
            }
            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Runs on the thread started by timer1_Tick. ShowDialog blocks that thread, so the window
        /// is closed through closeFrmWait or the Class1.closeFrmWait flag.
        /// </summary>
        private void showFrmWait()
        {
            frmwait = new FrmWait();
            frmwait.ShowDialog();
        }

        /// <summary>
        /// Copies the database file to a path the user chooses. The file is disconnected first so
        /// it can be copied, and afterwards the children are closed, the cached tables and email
        /// list emptied, and the database reconnected.
        /// </summary>
        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.DefaultExt = "sdf";
            sf.Filter = "sdf files (*.sdf)|*.sdf";
            sf.FilterIndex = 1;
            sf.RestoreDirectory = true;
            if (sf.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Copying the database onto itself is skipped. In that case the connection
                    // stays open.
                    if (sf.FileName != Class1.DBName)
                    {
                        // The connection is closed first so the database file is not in use while
                        // it is copied.
                        Class1.DisConnectDB();
                        File.Copy(Class1.DBName, sf.FileName, true);

                        #region 关闭对话框
                        foreach (Form f in this.MdiChildren)//关闭记录打开的MDI子窗口
                        {
                            f.Close();
                        }
                        #endregion
                        #region 还原变量值
                        Class1.selectDt.Clear();
                        Class1.t_Parametric.Clear();
                        Class1.EAlist.Clear();
                        Class1.ConnDataBase();
                        #endregion
                        MessageBox.Show(Language.LNG_Backup + " " + Language.LNG_Success);
                    }
                }
                catch (Exception)
                {
                    // A failed copy leaves the database as it was, so its connection is opened again.
                    if (Class1.CEConn.State != ConnectionState.Open) Class1.CEConn.Open();
                    MessageBox.Show(Language.LNG_Backup + " " + Language.LNG_Fail);
                }
                return;
            }

        }

        /// <summary>
        /// Replaces the working database with a chosen file, after the user confirms it. The steps
        /// are disconnect, close the children, empty the cached tables, copy over Class1.DBName and
        /// reconnect, and a ConnDataBase result of 0 means success.
        /// </summary>
        private void returnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.DefaultExt = "sdf";
            op.Filter = "sdf files (*.sdf)|*.sdf";
            op.FilterIndex = 1;
            op.RestoreDirectory = true;

            try
            {
                if (MessageBox.Show(Language.LNG_BackPrompt, Language.LNG_Prompts, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (op.ShowDialog() == DialogResult.OK)
                    {
                        // The comparison is an exact string match, so the same file written with a
                        // different path spelling is not caught here.
                        if (op.FileName != Class1.DBName)
                        {
                            //3. 断开数据连接;
                            Class1.DisConnectDB();
                            #region 关闭对话框
                            foreach (Form f in this.MdiChildren)//关闭记录打开的MDI子窗口
                            {
                                f.Close();
                            }
                            #endregion
                            #region 还原变量值
                            Class1.selectDt.Clear();
                            Class1.t_Parametric.Clear();
                            Class1.EAlist.Clear();
                            #endregion
                            //1.复制;
                            System.IO.File.Copy(op.FileName, Class1.DBName, true);
                            //4.重连数据连接;
                            if (Class1.ConnDataBase() == 0)
                                MessageBox.Show(Language.LNG_Return + " " + Language.LNG_Success);
                            else
                                MessageBox.Show(Language.LNG_Return + " " + Language.LNG_Fail);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A failed copy leaves the old database in place: it is opened and its lists loaded again.
                if (Class1.CEConn.State != ConnectionState.Open) Class1.ConnDataBase();
                MessageBox.Show(Language.LNG_Return + " " + Language.LNG_Fail);
            }
        }

        /// <summary>
        /// Acts on status byte 19 of Comm.property: 0 and 3 report that logging has not started, 2
        /// reports it has already stopped, and 1 asks for confirmation before stopping.
        /// </summary>
        private void Stop(object sender, EventArgs e)
        {
            if (Comm.isconnection)
            {
                toolStrip1.Enabled = false;
                menuStrip1.Enabled = false;
                if (Comm.property[19] == 0)
                {
                    MessageBox.Show(Language.LNG_NotStarted);
                    toolStrip1.Enabled = true;
                    menuStrip1.Enabled = true;
                    return;
                }
                else if (Comm.property[19] == 3)
                {
                    MessageBox.Show(Language.LNG_NotStarted);
                    toolStrip1.Enabled = true;
                    menuStrip1.Enabled = true;
                    return;
                }
                else if (Comm.property[19] == 2)
                {
                    MessageBox.Show(Language.LNG_Stopped);
                    toolStrip1.Enabled = true;
                    menuStrip1.Enabled = true;
                    return;
                }
                else if (Comm.property[19] == 1)
                {
                    if (MessageBox.Show(Language.LNG_StopSure, Language.LNG_Prompts, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        toolStrip1.Enabled = true;
                        menuStrip1.Enabled = true;
                        return;
                    }
                    else // i.e. the User-said-Yes!stop-work.
                    {
                        // After a successful stop, fun_connect re-reads the recorder and reopens
                        // the parameter window with fresh status. If the stop fails, only the
                        // strips are enabled again.
                        if (comm1.stopLogger())
                        {
                            fun_connect();
                        }
                        toolStrip1.Enabled = true;
                        menuStrip1.Enabled = true;
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show(Language.LNG_ConnectDLFirst);
            }

        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmAbout about = new FrmAbout();
            about.Show();
        }

        /// <summary>
        /// Closing the form goes through FrmMain_FormClosing, so the exit confirmation applies here
        /// too.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// OK closes the database connection and kills the process. Killing it also ends foreground
        /// worker threads, such as a running upload, without further events. Cancel keeps the
        /// window open.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show(Language.LNG_ExitSaveWarm, Language.LNG_Prompts, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK)
            {
                try
                {
                    if (Class1.CEConn.State == ConnectionState.Open)
                        Class1.CEConn.Close();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
                catch (Exception)
                {

                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file is expected next to the executable. If it cannot be opened, the
                // user is told so.
                System.Diagnostics.Process.Start(Application.StartupPath + "\\Help.pdf");
            }
            catch (Exception)
            {
                MessageBox.Show(Language.LNG_HelpTopic + " " + Language.LNG_Fail);
            }
        }

        /// <summary>
        /// Checks COM0 to COM99, with the \\.\ device prefix, through CH340.CH341PtNameIsCH341, and
        /// then checks the registry's SERIALCOMM value names. Unlike search, it changes no port or
        /// shared state.
        /// </summary>
        private bool searchHardware()//通过搜索硬件方式快速来判断是否有下位机
        {
            try
            {
                for (int i = 0; i < 100; i++)
                {
                    string serial1_com = "COM" + i;
                    string serial1_vid = @"\\.\" + serial1_com;
                    if (CH340.CH341PtNameIsCH341(serial1_vid))
                    {
                        return true;
                    }
                }
                #region 查找硬件设备SILAB5340
                // Each value name has its last character dropped before the suffix test. For
                // example "\Device\Silabser0" becomes "\Device\Silabser", which matches. A
                // two-digit index such as "Silabser10" leaves "Silabser1" and does not match. A
                // missing key or an empty value name throws, and the catch returns false.
                using (RegistryKey keyCom = Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm"))
                foreach (string sName in keyCom.GetValueNames())
                {//  \\Device\\Silabser0 Value
                    //                  \\Device\\Slabser0
                    if (sName.Substring(0, sName.Length - 1).EndsWith("Silabser") |
                        sName.Substring(0, sName.Length - 1).EndsWith("Slabser") |
                        sName.Substring(0, sName.Length - 1).EndsWith("slabser"))
                    {
                        return true;
                    }
                }
                #endregion
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Finds the recorder's port and records it. The port is closed first, because SerialPort
        /// refuses a new PortName while open. A CH340 match sets ch340PortaName, Comm.ComName and
        /// sPort1.PortName, while a registry match sets the last two from the value data, such as a
        /// COM name.
        /// </summary>
        public bool search()
        {
            try
            {
                #region 先关闭串口并释放串口对象
                try
                {
                    if (sPort1.IsOpen)
                    {
                        sPort1.Close();
                    }

                }
                catch (Exception)
                {
                    // A port that cannot be closed counts as not found.
                    return false;
                }
                #endregion
                #region 快速查找usb设备
                for (int i = 0; i < 100; i++)
                {
                    string serial1_com = "COM" + i;
                    string serial1_vid = @"\\.\" + serial1_com;
                    if (CH340.CH341PtNameIsCH341(serial1_vid))
                    {
                        ch340PortaName = serial1_com;
                        Comm.ComName = serial1_com;
                        sPort1.PortName = serial1_com;
                        return true;
                    }
                }
                #endregion
                #region 硬件搜索
                using (RegistryKey keyCom = Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm"))
                foreach (string sName in keyCom.GetValueNames())
                {//  \\Device\\Silabser0 Value
                    //                  \\Device\\Slabser0
                    if (sName.Substring(0, sName.Length - 1).EndsWith("Silabser") | sName.Substring(0, sName.Length - 1).EndsWith("Slabser") | sName.Substring(0, sName.Length - 1).EndsWith("slabser"))
                    {
                        Comm.ComName = (string)keyCom.GetValue(sName);
                        sPort1.PortName = (string)keyCom.GetValue(sName);
                        return true;
                    }
                }
                return false;
                #endregion
            }

            catch (Exception)
            {
                return false;
            }

        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Counts only the files directly inside dir. Only when there are more than five does it
        /// delete all of them and handle each subfolder, and the same threshold applies inside the
        /// recursion.
        /// </summary>
        public static void DeleteFolder(string dir)
        {
            int fileCount = 0;
            foreach (string d in Directory.GetFileSystemEntries(dir))
            {
                if (File.Exists(d)) fileCount++;
            }
            if (fileCount > 5)//大于5个文件则火速删除掉
            {
                foreach (string d in Directory.GetFileSystemEntries(dir))
                {
                    if (File.Exists(d))
                    {
                        FileInfo fi = new FileInfo(d);
                        // File.Delete fails on a read-only file, so the attribute is reset first.
                        if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                            fi.Attributes = FileAttributes.Normal;
                        File.Delete(d);//直接删除掉目录下所有的文件
                    }
                    else
                    {
                        // A subfolder is recursed into only when it holds files directly.
                        // Directory.Delete without the recursive flag removes only an empty folder
                        // and throws on one that still has entries.
                        DirectoryInfo d1 = new DirectoryInfo(d);
                        if (d1.GetFiles().Length != 0)
                        {
                            DeleteFolder(d1.FullName);////递归删除子文件夹
                        }
                        Directory.Delete(d);
                    }
                }
            }
        }

        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbConnect;
        private System.Windows.Forms.ToolStripButton tsbUpload;
        private System.Windows.Forms.ToolStripButton tsbSetParameter;
        private System.Windows.Forms.ToolStripButton tsbEmailSet;
        private System.Windows.Forms.ToolStripButton tsbInquiry;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbExcel;
        private System.Windows.Forms.ToolStripButton tsbPDF;
        private System.Windows.Forms.ToolStripButton tsbWord;
        private System.Windows.Forms.ToolStripButton tsbTxt;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripButton tsbEmail;
        private System.Windows.Forms.ToolStripButton tsbStop;
        internal System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem researchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eXCELToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wORDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tXTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upLoadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parameterSetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem systemSetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem returnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus and the toolbar, registers the icon keys that initializeFrm looks up,
        /// sets the timer to 500 ms, and wires the print, backup, restore, help, about, exit and
        /// form events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbConnect = new System.Windows.Forms.ToolStripButton();
            this.tsbUpload = new System.Windows.Forms.ToolStripButton();
            this.tsbSetParameter = new System.Windows.Forms.ToolStripButton();
            this.tsbEmailSet = new System.Windows.Forms.ToolStripButton();
            this.tsbInquiry = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbExcel = new System.Windows.Forms.ToolStripButton();
            this.tsbPDF = new System.Windows.Forms.ToolStripButton();
            this.tsbWord = new System.Windows.Forms.ToolStripButton();
            this.tsbTxt = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbEmail = new System.Windows.Forms.ToolStripButton();
            this.tsbStop = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.researchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eXCELToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wORDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tXTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.returnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbConnect,
            this.tsbUpload,
            this.tsbSetParameter,
            this.tsbEmailSet,
            this.tsbInquiry,
            this.tsbSave,
            this.tsbExcel,
            this.tsbPDF,
            this.tsbWord,
            this.tsbTxt,
            this.tsbPrint,
            this.tsbDelete,
            this.tsbEmail,
            this.tsbStop});
            this.toolStrip1.Location = new System.Drawing.Point(0, 25);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(963, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbConnect
            // 
            this.tsbConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbConnect.Image = ((System.Drawing.Image)(resources.GetObject("tsbConnect.Image")));
            this.tsbConnect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbConnect.Name = "tsbConnect";
            this.tsbConnect.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbUpload
            // 
            this.tsbUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUpload.Image = ((System.Drawing.Image)(resources.GetObject("tsbUpload.Image")));
            this.tsbUpload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUpload.Name = "tsbUpload";
            this.tsbUpload.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbSetParameter
            // 
            this.tsbSetParameter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSetParameter.Image = ((System.Drawing.Image)(resources.GetObject("tsbSetParameter.Image")));
            this.tsbSetParameter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbSetParameter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSetParameter.Name = "tsbSetParameter";
            this.tsbSetParameter.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbEmailSet
            // 
            this.tsbEmailSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEmailSet.Image = ((System.Drawing.Image)(resources.GetObject("tsbEmailSet.Image")));
            this.tsbEmailSet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbEmailSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEmailSet.Name = "tsbEmailSet";
            this.tsbEmailSet.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbInquiry
            // 
            this.tsbInquiry.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInquiry.Image = ((System.Drawing.Image)(resources.GetObject("tsbInquiry.Image")));
            this.tsbInquiry.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbInquiry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInquiry.Name = "tsbInquiry";
            this.tsbInquiry.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbExcel
            // 
            this.tsbExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExcel.Image = ((System.Drawing.Image)(resources.GetObject("tsbExcel.Image")));
            this.tsbExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExcel.Name = "tsbExcel";
            this.tsbExcel.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbPDF
            // 
            this.tsbPDF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPDF.Image = ((System.Drawing.Image)(resources.GetObject("tsbPDF.Image")));
            this.tsbPDF.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPDF.Name = "tsbPDF";
            this.tsbPDF.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbWord
            // 
            this.tsbWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWord.Image = ((System.Drawing.Image)(resources.GetObject("tsbWord.Image")));
            this.tsbWord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWord.Name = "tsbWord";
            this.tsbWord.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbTxt
            // 
            this.tsbTxt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTxt.Image = ((System.Drawing.Image)(resources.GetObject("tsbTxt.Image")));
            this.tsbTxt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbTxt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTxt.Name = "tsbTxt";
            this.tsbTxt.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsbPrint.Image")));
            this.tsbPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(23, 22);
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbDelete.Image")));
            this.tsbDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbEmail
            // 
            this.tsbEmail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEmail.Image = ((System.Drawing.Image)(resources.GetObject("tsbEmail.Image")));
            this.tsbEmail.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEmail.Name = "tsbEmail";
            this.tsbEmail.Size = new System.Drawing.Size(23, 22);
            // 
            // tsbStop
            // 
            this.tsbStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStop.Image = ((System.Drawing.Image)(resources.GetObject("tsbStop.Image")));
            this.tsbStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Size = new System.Drawing.Size(23, 22);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ICO1.png");
            this.imageList1.Images.SetKeyName(1, "ICO2.png");
            this.imageList1.Images.SetKeyName(2, "C_Connect.png");
            this.imageList1.Images.SetKeyName(3, "C_Delete.png");
            this.imageList1.Images.SetKeyName(4, "C_Email.png");
            this.imageList1.Images.SetKeyName(5, "C_Excel.png");
            this.imageList1.Images.SetKeyName(6, "C_Pdf.png");
            this.imageList1.Images.SetKeyName(7, "C_Word.png");
            this.imageList1.Images.SetKeyName(8, "C_SaveDate.png");
            this.imageList1.Images.SetKeyName(9, "C_Select.png");
            this.imageList1.Images.SetKeyName(10, "C_Stop.png");
            this.imageList1.Images.SetKeyName(11, "C_Text.png");
            this.imageList1.Images.SetKeyName(12, "C_UpLoad.png");
            this.imageList1.Images.SetKeyName(13, "C_PSet.png");
            this.imageList1.Images.SetKeyName(14, "C_SystemSet.png");
            this.imageList1.Images.SetKeyName(15, "E_Connect.png");
            this.imageList1.Images.SetKeyName(16, "E_Delete.png");
            this.imageList1.Images.SetKeyName(17, "E_Email.png");
            this.imageList1.Images.SetKeyName(18, "E_Excel.png");
            this.imageList1.Images.SetKeyName(19, "E_Pdf.png");
            this.imageList1.Images.SetKeyName(20, "E_Word.png");
            this.imageList1.Images.SetKeyName(21, "E_Print.png");
            this.imageList1.Images.SetKeyName(22, "E_SaveDate.png");
            this.imageList1.Images.SetKeyName(23, "E_Select.png");
            this.imageList1.Images.SetKeyName(24, "E_Stop.png");
            this.imageList1.Images.SetKeyName(25, "E_Text.png");
            this.imageList1.Images.SetKeyName(26, "E_UpLoad.png");
            this.imageList1.Images.SetKeyName(27, "E_PSet.png");
            this.imageList1.Images.SetKeyName(28, "E_SystemSet.png");
            this.imageList1.Images.SetKeyName(29, "C_Print.png");
            this.imageList1.Images.SetKeyName(30, "P_Connect.png");
            this.imageList1.Images.SetKeyName(31, "P_UpLoad.png");
            this.imageList1.Images.SetKeyName(32, "P_PSet.png");
            this.imageList1.Images.SetKeyName(33, "P_SystemSet.png");
            this.imageList1.Images.SetKeyName(34, "P_Select.png");
            this.imageList1.Images.SetKeyName(35, "P_SaveDate.png");
            this.imageList1.Images.SetKeyName(36, "P_Excel.png");
            this.imageList1.Images.SetKeyName(37, "P_Pdf.png");
            this.imageList1.Images.SetKeyName(38, "P_Word.png");
            this.imageList1.Images.SetKeyName(39, "P_Text.png");
            this.imageList1.Images.SetKeyName(40, "P_Print.png");
            this.imageList1.Images.SetKeyName(41, "P_Delete.png");
            this.imageList1.Images.SetKeyName(42, "P_Email.png");
            this.imageList1.Images.SetKeyName(43, "P_Stop.png");
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.researchToolStripMenuItem,
            this.saveDataToolStripMenuItem,
            this.exportDataToolStripMenuItem,
            this.deleteDataToolStripMenuItem,
            this.backupToolStripMenuItem,
            this.returnToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(39, 21);
            this.toolStripMenuItem1.Text = "Fiel";
            // 
            // researchToolStripMenuItem
            // 
            this.researchToolStripMenuItem.Name = "researchToolStripMenuItem";
            this.researchToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.researchToolStripMenuItem.Text = "Research";
            // 
            // saveDataToolStripMenuItem
            // 
            this.saveDataToolStripMenuItem.Name = "saveDataToolStripMenuItem";
            this.saveDataToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.saveDataToolStripMenuItem.Text = "SaveData";
            // 
            // exportDataToolStripMenuItem
            // 
            this.exportDataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pDFToolStripMenuItem,
            this.eXCELToolStripMenuItem,
            this.wORDToolStripMenuItem,
            this.tXTToolStripMenuItem});
            this.exportDataToolStripMenuItem.Name = "exportDataToolStripMenuItem";
            this.exportDataToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.exportDataToolStripMenuItem.Text = "ExportData";
            // 
            // pDFToolStripMenuItem
            // 
            this.pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            this.pDFToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.pDFToolStripMenuItem.Text = "PDF";
            // 
            // eXCELToolStripMenuItem
            // 
            this.eXCELToolStripMenuItem.Name = "eXCELToolStripMenuItem";
            this.eXCELToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.eXCELToolStripMenuItem.Text = "EXCEL";
            // 
            // wORDToolStripMenuItem
            // 
            this.wORDToolStripMenuItem.Name = "wORDToolStripMenuItem";
            this.wORDToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.wORDToolStripMenuItem.Text = "WORD";
            // 
            // tXTToolStripMenuItem
            // 
            this.tXTToolStripMenuItem.Name = "tXTToolStripMenuItem";
            this.tXTToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.tXTToolStripMenuItem.Text = "TXT";
            // 
            // deleteDataToolStripMenuItem
            // 
            this.deleteDataToolStripMenuItem.Name = "deleteDataToolStripMenuItem";
            this.deleteDataToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.deleteDataToolStripMenuItem.Text = "DeleteData";
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.backupToolStripMenuItem.Text = "backup";
            this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // returnToolStripMenuItem
            // 
            this.returnToolStripMenuItem.Name = "returnToolStripMenuItem";
            this.returnToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.returnToolStripMenuItem.Text = "return";
            this.returnToolStripMenuItem.Click += new System.EventHandler(this.returnToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionToolStripMenuItem,
            this.upLoadToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.emailToolStripMenuItem});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(46, 21);
            this.toolStripMenuItem2.Text = "Tool";
            // 
            // connectionToolStripMenuItem
            // 
            this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
            this.connectionToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.connectionToolStripMenuItem.Text = "Connection";
            // 
            // upLoadToolStripMenuItem
            // 
            this.upLoadToolStripMenuItem.Name = "upLoadToolStripMenuItem";
            this.upLoadToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.upLoadToolStripMenuItem.Text = "UpLoad";
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.stopToolStripMenuItem.Text = "Stop";
            // 
            // emailToolStripMenuItem
            // 
            this.emailToolStripMenuItem.Name = "emailToolStripMenuItem";
            this.emailToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.emailToolStripMenuItem.Text = "Email";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parameterSetToolStripMenuItem,
            this.systemSetToolStripMenuItem});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(60, 21);
            this.toolStripMenuItem3.Text = "Setting";
            // 
            // parameterSetToolStripMenuItem
            // 
            this.parameterSetToolStripMenuItem.Name = "parameterSetToolStripMenuItem";
            this.parameterSetToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.parameterSetToolStripMenuItem.Text = "ParameterSet";
            // 
            // systemSetToolStripMenuItem
            // 
            this.systemSetToolStripMenuItem.Name = "systemSetToolStripMenuItem";
            this.systemSetToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.systemSetToolStripMenuItem.Text = "SystemSet";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(47, 21);
            this.toolStripMenuItem4.Text = "Help";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(40, 21);
            this.toolStripMenuItem5.Text = "Exit";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(963, 25);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(963, 630);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmSerialPort_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
